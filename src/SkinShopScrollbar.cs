/*
 * While the first touch moves in the lower half of the screen, vertical drag shifts the scrollbar,
 * inverted and scaled by 0.02.
 */
using UnityEngine;
using UnityEngine.UI;
public class SkinShopScrollbar : MonoBehaviour
{
    public Scrollbar sll;

    private void Update()
    {
        //监听拖动
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                if (Input.GetTouch(0).position.y < Screen.height / 2)
                    sll.value -= Input.GetAxis("Mouse Y") * 0.02f;
            }
        }
    }
}
