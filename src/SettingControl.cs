using UnityEngine;

/// <summary>
/// Sound and vibration settings, kept in PlayerPrefs; both are on until switched off.
/// </summary>
public static class SettingControl {
    public static bool IsVoiceOnOff {
        get { return PlayerPrefs.GetInt("IsVoiceOnOff", 1) == 1; }
        set { PlayerPrefs.SetInt("IsVoiceOnOff", value ? 1 : 0); }
    }

    public static bool IsVibrationOnOff {
        get { return PlayerPrefs.GetInt("IsVibrationOnOff", 1) == 1; }
        set { PlayerPrefs.SetInt("IsVibrationOnOff", value ? 1 : 0); }
    }
}
