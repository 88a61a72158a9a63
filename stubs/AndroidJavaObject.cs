// Stand-in for the engine's Android bridge object: there is no device, so it logs the class and each call.
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly string m_Class;

        public AndroidJavaObject(string className, params object[] args)
        {
            m_Class = className;
            Debug.Log("AndroidJavaObject " + className + "(" + string.Join(", ", args) + ")");
        }

        public void Call(string methodName, params object[] args)
        {
            Debug.Log("AndroidJavaObject " + m_Class + "." + methodName + "(" + string.Join(", ", args) + ")");
        }

        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return default(T);
        }

        public void Dispose() { }
    }
}
