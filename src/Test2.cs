/*
 * Debug buttons that initialise the IxrolorSDKMessage wrapper, show whether an ad is loaded for
 * the text in the input field, and call showToast on two Android Java classes.
 */
using UnityEngine;
using UnityEngine.UI;

public class Test2 : MonoBehaviour
{
    public InputField m_InputField;
    public IxrolorSDKMessage m_IxrolorSDKMessage;
    public Text textaa;


    public void Button1()
    {
       m_IxrolorSDKMessage.IxrolorAdInit();
    }


    public void Button2()
    {
    
        Debug.Log(m_InputField.text);
        textaa.text = m_IxrolorSDKMessage.IsADLoaded(m_InputField.text).ToString();
    }







    public void Button4()
    {
        var jarActivityObject = new AndroidJavaObject("com.message.lymessage.sdk.Message");

        jarActivityObject.Call("showToast", "unityim22");
        // Releases the Java-side object reference right after the call.
        jarActivityObject.Dispose();
    }



    public void Button5()
    {
        var jarActivityObject = new AndroidJavaObject("com.message.lymessage.CustomActivity");

        jarActivityObject.Call("showToast", "unityim22");
        jarActivityObject.Dispose();
    }


    void Ree(string text)
    {
        textaa.text = text;
    }


}
