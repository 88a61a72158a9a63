using UnityEngine;

public class SlowMotionEffect : MonoBehaviour
{
    public Material m_Material;


    private float timeClock;
    // Use this for initialization 
    void Start()
    {
        timeClock = 0;
    }

    // Update is called once per frame 
    void Update()
    {
        // The clock runs at double speed and wraps at 0.4, so one four-frame cycle takes 0.2 s
        // real time.
        timeClock += Time.deltaTime* 2;

        if (timeClock > 0.4f)
        {
            timeClock = 0;
        }

        // Each quarter shows one frame of the sheet. Values exactly on 0.1/0.2/0.3 match no
        // branch and keep the last offset.
        if (timeClock < 0.1f)
        {
            m_Material.SetTextureOffset("_MainTex", new Vector2(0, 0));
        }

        if (timeClock > 0.1f && timeClock < 0.2f)
        {
            m_Material.SetTextureOffset("_MainTex", new Vector2(0.5f, 0));
        }

        if (timeClock > 0.2f && timeClock < 0.3f)
        {
            m_Material.SetTextureOffset("_MainTex", new Vector2(0, 0.5f));
        }

        if (timeClock > 0.3f && timeClock < 0.4f)
        {
            m_Material.SetTextureOffset("_MainTex", new Vector2(0.5f, 0.5f));
        }
    }
}
