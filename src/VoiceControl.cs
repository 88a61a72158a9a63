using UnityEngine;

/// <summary>
/// Sound effects of the hero, played only while the voice setting is on.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class VoiceControl : MonoBehaviour
{
    private AudioSource m_AudioSource;

    void Awake()
    {
        m_AudioSource = GetComponent<AudioSource>();
        UpdateVoiceState();
    }

    //播放Resources中名为name的音效
    public void PlayOneClipShot(string name)
    {
        if (SettingControl.IsVoiceOnOff)
        {
            m_AudioSource.PlayOneShot(Resources.Load<AudioClip>(name));
        }
    }

    public void UpdateVoiceState()
    {
        m_AudioSource.mute = !SettingControl.IsVoiceOnOff;
    }
}
