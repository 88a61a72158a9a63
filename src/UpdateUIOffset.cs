/*
 * Decides from the device model and OS strings whether the device is an iPhone that gets the UI
 * move.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;


public class UpdateUIOffset : MonoBehaviour
{

    public float UIMoveValus;
	private RectTransform RT;	
	void Awake () 
    {
	}


	//Iphone X Move UI for the screen
   public bool DeviceIOSAction() {

		string strDevice = UnityEngine.SystemInfo.deviceModel; 	
		string strOS = UnityEngine.SystemInfo.operatingSystem;	
		// For a model such as iPhone11,2, the part before the comma gives the name iPhone once
		// digits are removed, and iDev 11 once only digits and dots are kept.
		var strDeviceName = Regex.Replace(strDevice.Split(',')[0], @"[0-9]", "");
		int iDev = int.Parse(Regex.Replace(strDevice.Split(',')[0], @"[^\d.\d]", ""));
		int iosys = int.Parse(Regex.Replace(strOS, @"[^\d.\d]", "").Split('.')[0]);
		Debug.Log("iossys==" + iosys+ " strDevice  " + strDevice);
		// True for iOS 11 or later on an iPhone whose major model number is above 10, or on the
		// two listed 10,x models.
		if( iosys >= 11 && strDeviceName == "iPhone") {
			if( iDev > 10) {
				return true;
			} else if(strDevice.Equals("iPhone10,3") || strDevice.Equals("iPhone10,6")) { 

				return true;
            }           
        }
		return false;
	}
 
   private static bool IsIPhoneX(){
        string strDevice = UnityEngine.SystemInfo.deviceModel;
        // Matches exact model strings only, with no OS check.
        return strDevice.Equals("iPhone10,3") || strDevice.Equals("iPhone10,6")
            //iPhone11系列
            || strDevice.Equals("iPhone11,8") || strDevice.Equals("iPhone11,2") || strDevice.Equals("iPhone11,6");
    }
}
