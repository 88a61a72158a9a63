using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pop-ups drawn over the main screens: the gold animation, an unlocked skin, a short message and
/// a rising "+N". Each part shows for ShowTime seconds and hides again; showing it anew restarts it.
/// </summary>
public class AlertDialog : MonoBehaviour
{
    public static AlertDialog Instance;

    public GameObject GoldAnimation;
    public GameObject PanelSkin;
    public RawImage RawImageSkin;
    public Texture[] SkinTextures;
    public Text TextSkinName;
    public GameObject PanelSmallText;
    public Text TextSmall;
    public GameObject PanelUpText;
    public Text TextUp;
    public GameObject UpGoldIcon;

    public float ShowTime = 1.5f;
    public float UpHeight = 100f;

    private Vector3 upHome;
    private int showCount;
    // The newest show of each part; an older hide timer leaves the part alone.
    private readonly Dictionary<GameObject, int> shown = new Dictionary<GameObject, int>();

    void Awake()
    {
        Instance = this;
        upHome = PanelUpText.transform.localPosition;
        GoldAnimation.SetActive(false);
        PanelSkin.SetActive(false);
        PanelSmallText.SetActive(false);
        PanelUpText.SetActive(false);
    }

    public void ShowGoldAnimation()
    {
        Show(GoldAnimation, 0);
    }

    public void ShowSkinAnimation(int skin)
    {
        RawImageSkin.texture = SkinTextures[skin];
        TextSkinName.text = HeroPropertys.HeroPropertyStore[skin].GetHeroName();
        Show(PanelSkin, 0);
    }

    public void ShowSmallText(string text)
    {
        TextSmall.text = text;
        Show(PanelSmallText, 0);
    }

    public void ShowUpText(string text, bool withGoldIcon)
    {
        TextUp.text = text;
        UpGoldIcon.SetActive(withGoldIcon);
        PanelUpText.transform.localPosition = upHome;
        Show(PanelUpText, UpHeight);
    }

    private void Show(GameObject part, float rise)
    {
        part.SetActive(true);
        shown[part] = ++showCount;
        StartCoroutine(HideLater(part, showCount, rise));
    }

    /// <summary>
    /// Moves the part up by rise over ShowTime, then hides it unless it was shown again meanwhile.
    /// </summary>
    IEnumerator HideLater(GameObject part, int show, float rise)
    {
        Vector3 home = part.transform.localPosition;
        for (float t = 0; t < ShowTime; t += Time.deltaTime)
        {
            yield return null;
            if (shown[part] != show)
            {
                yield break;
            }
            part.transform.localPosition = home + new Vector3(0, rise * t / ShowTime, 0);
        }
        part.transform.localPosition = home;
        part.SetActive(false);
    }
}
