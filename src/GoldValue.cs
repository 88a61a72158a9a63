/*
 * Keeps the player's gold total in CryptoPrefs under a key built per device; adding reads the
 * stored total, adds count and writes the sum back.
 */
using System.Security.Cryptography;
using UnityEngine;
public class GoldValue
{
    private const int kMaxPasswordLength = 32; 
    private const string kAESPasswordPadding = "PurseGold";

    private static string purseGold
    {
        get
        {
            // The key joins the padding text, SystemInfo.deviceUniqueIdentifier and a fixed
            // suffix, then is cut to 32 characters.
            string key = SystemInfo.deviceUniqueIdentifier;
            
            string newPassword =  kAESPasswordPadding + key + "PASSWORD_SALT_PLACEHOLDER";
            if (newPassword.Length > kMaxPasswordLength)
            {
                newPassword = newPassword.Substring(0, kMaxPasswordLength);
            }
            return newPassword;
        }
    }

    public static int GetGlodValue()
    {
        // Returns 0 when nothing is stored yet.
        return CryptoPrefs.GetInt(purseGold, 0);
    }
    public static void AddGlodToChache(int count)
    {
        int allCount = GetGlodValue() + count;
        CryptoPrefs.SetInt(purseGold, allCount);
        
    }
}
