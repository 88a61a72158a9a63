// Stand-in for CryptoPrefs, a third-party PlayerPrefs wrapper: values AES-encrypted with a key of this device.
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class CryptoPrefs
{
    const int Nonce = 12, Tag = 16;

    static byte[] Hash(string s) { return SHA256.HashData(Encoding.UTF8.GetBytes(s)); }
    static string StoredKey(string key) { return Convert.ToHexString(Hash("CryptoPrefs/" + key)); }
    static AesGcm Cipher() { return new AesGcm(Hash(SystemInfo.deviceUniqueIdentifier), Tag); }

    public static void SetString(string key, string value)
    {
        byte[] plain = Encoding.UTF8.GetBytes(value), box = new byte[Nonce + Tag + plain.Length];
        RandomNumberGenerator.Fill(box.AsSpan(0, Nonce));
        using (var aes = Cipher()) aes.Encrypt(box.AsSpan(0, Nonce), plain, box.AsSpan(Nonce + Tag), box.AsSpan(Nonce, Tag));
        PlayerPrefs.SetString(StoredKey(key), Convert.ToBase64String(box));
    }

    public static string GetString(string key, string defaultValue = "")
    {
        try
        {
            byte[] box = Convert.FromBase64String(PlayerPrefs.GetString(StoredKey(key), ""));
            if (box.Length < Nonce + Tag) return defaultValue;
            byte[] plain = new byte[box.Length - Nonce - Tag];
            using (var aes = Cipher()) aes.Decrypt(box.AsSpan(0, Nonce), box.AsSpan(Nonce + Tag), box.AsSpan(Nonce, Tag), plain);
            return Encoding.UTF8.GetString(plain);
        }
        catch (Exception e) when (e is CryptographicException || e is FormatException)
        {
            return defaultValue; // written on another device, or not by CryptoPrefs
        }
    }

    public static void SetInt(string key, int value) { SetString(key, value.ToString(CultureInfo.InvariantCulture)); }

    public static int GetInt(string key, int defaultValue = 0)
    {
        return int.TryParse(GetString(key, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? v : defaultValue;
    }
}
