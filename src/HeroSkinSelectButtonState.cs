/*
 * Controls one skin-shop button for the skin at SkinIndex. It shows or hides the unlock marker
 * from the shop's state code and sends clicks to the shop's temporary skin preview.
 */
using UnityEngine;

public class HeroSkinSelectButtonState : MonoBehaviour {

	#region Properties
	public int SkinIndex;
    public GameObject GameObjectSelect;
    public GameObject GameObjectUnlock;
    #endregion

    #region Methods
    public void UpdateButtonState()
    {
        int state = MainSceneUI.Instance.m_SkinShop.GetSkinState(SkinIndex);
        // States 0 and 1 hide the marker and 2 shows it. Any other value leaves it as it was.
        switch (state)
        {
            case 0:
            case 1:
                GameObjectUnlock.SetActive(false);
                break;
            case 2:
                GameObjectUnlock.SetActive(true);
                break;
        }
    }

    public void UpdateButtonStateSelect(bool b)
    {
        GameObjectSelect.SetActive(b);
    }

    public void ButtonClick()
    {
        MainSceneUI.Instance.m_SkinShop.SetHeroSkinTemp(SkinIndex);
    }
    #endregion
}
