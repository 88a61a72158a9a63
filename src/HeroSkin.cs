/*
 * Applies the player's chosen hero skin and drives the hero and prop animations for each game
 * moment. The saved skin index comes from PlayerPrefs key "SelectSkin" (default 0) and is re-read
 * on every call. SetSkin sets the material, shows that skin's props and swaps the Animator
 * controller. The UpdateAnimator* methods then play clips that depend on the same index.
 * UpdateAnimatorDead hides one prop for skins 2, 4, 5 and 6, and RecoverProp shows those same
 * props again one frame-end later. GetSkin and PlaySlowMotionEffect branch on the saved index in
 * the same way.
 */
using UnityEngine;
using System.Collections;

public class HeroSkin : MonoBehaviour {

	
	#region Properties
	/// <summary>
	/// Private but serialized, so the materials are assigned in the Inspector. SetSkin and GetSkin
	/// both read from it.
	/// </summary>
	[SerializeField]private MaterialHeroSkin HeroSkins;
    //Hero皮肤道具
    public GameObject Skin1Prop;
    public GameObject Skin2Prop;
    public GameObject Skin3Prop;
    public GameObject Skin3Prop2;
    public GameObject Skin4Prop2;
    public GameObject Skin5Prop;
    public GameObject Skin5Prop2;
    public GameObject Skin6Prop;
    public GameObject Skin7Prop1;
    public GameObject Skin7Prop2;
    public GameObject Skin8Prop1;
    public GameObject Skin8Prop2;
    public GameObject Skin8Prop3;
    public GameObject Skin9Prop;
    public GameObject Skin10Prop1;
    public GameObject Skin10Prop2;
    public GameObject Skin11Prop;
    public GameObject Skin11Prop2;
    public GameObject Skin12Prop;
    public GameObject Skin13Prop;
    public GameObject Skin14Prop;
    public GameObject Skin15Prop;
    public GameObject Skin15Prop2;

    //动画
    public Animator AnimatorHeroSkin;
    /// <summary>
    /// Skins 2, 3, 4, 5, 6, 8, 10 and 12 have their own controllers. Every other skin runs on
    /// RAC_Default. The same eight skins are forced to the "idle0" state in UpdateAnimatorIdle.
    /// </summary>
    public RuntimeAnimatorController RAC_Default;
    public RuntimeAnimatorController RAC_Skin2;
    public RuntimeAnimatorController RAC_Skin3;
    public RuntimeAnimatorController RAC_Skin4;
    public RuntimeAnimatorController RAC_Skin5;
    public RuntimeAnimatorController RAC_Skin6;
    public RuntimeAnimatorController RAC_Skin8;
    public RuntimeAnimatorController RAC_Skin10;
    public RuntimeAnimatorController RAC_Skin12;
    
    //道具动画
    public Animator AnimatorSkin2Prop;
    public Animator AnimatorSkin4Prop;
    public Animator AnimatorSkin5Prop1;
    public Animator AnimatorSkin5Prop2;
    public Animator AnimatorHeroSkin6Prop;

    /// <summary>
    /// SetSkin and GetSkin choose the material this renderer uses.
    /// </summary>
    public Renderer HeroMeshRenderer;

    /// <summary>
    /// Started or stopped as a group by PlaySlowMotionDefaultEffect.
    /// </summary>
    public ParticleSystem[] SlowMotionDefaultEffect;
    /// <summary>
    /// Skin-specific slow-motion objects. PlaySlowMotionEffect switches them with SetActive instead
    /// of Play/Stop.
    /// </summary>
    public GameObject SlowMotionSkin2Effect;
    public GameObject SlowMotionSkin3Effect;
    public GameObject SlowMotionSkin4Effect;
    public GameObject SlowMotionSkin5Effect;
    public GameObject SlowMotionSkin6Effect;

    /// <summary>
    /// Turned on or off as a group by ResetDefaultEffect.
    /// </summary>
    public GameObject[] RunLineDefaultEffect;
    #endregion

    #region Methods
    void Start() {

    }
    /// <summary>
    /// Not cached, so a new value saved under "SelectSkin" takes effect on the next call.
    /// UpdateHeroSkinTemp does not change what this returns.
    /// </summary>
    public int HeroSkinsIndex{
		get{
			return PlayerPrefs.GetInt("SelectSkin", 0);
		}
	}
	/// <summary>
	/// Shows a skin without saving it, for example as a preview. Methods that read HeroSkinsIndex
	/// still act on the saved skin.
	/// </summary>
	public void UpdateHeroSkinTemp(int skin)
	{
		SetSkin(skin);
	}

	/// <summary>
	/// Re-applies the saved skin, which undoes any earlier UpdateHeroSkinTemp.
	/// </summary>
	public void UpdateHeroSkin()
	{
		SetSkin(HeroSkinsIndex);
	}

	/// <summary>
	/// Values outside 0 to 15 leave the material unchanged but still hide all props and reset the
	/// controller.
	/// </summary>
	private void SetSkin(int skin)
    {
		// Resetting first keeps the props and controller of the previous skin from carrying over.
		// For example, going from skin 8 to skin 9 hides all three Skin8 props and restores
		// RAC_Default.
		AnimatorHeroSkin.runtimeAnimatorController = RAC_Default;
        Skin1Prop.SetActive(false);
        Skin2Prop.SetActive(false);
        Skin3Prop.SetActive(false);
        Skin3Prop2.SetActive(false);
        Skin4Prop2.SetActive(false);
        Skin5Prop.SetActive(false);
        Skin5Prop2.SetActive(false);
        Skin6Prop.SetActive(false);
        Skin7Prop1.SetActive(false);
        Skin7Prop2.SetActive(false);
        Skin8Prop1.SetActive(false);
        Skin8Prop2.SetActive(false);
        Skin8Prop3.SetActive(false);
        Skin9Prop.SetActive(false);
        Skin10Prop1.SetActive(false);
        Skin10Prop2.SetActive(false);
        Skin11Prop.SetActive(false);
        Skin11Prop2.SetActive(false);
        Skin12Prop.SetActive(false);
        Skin13Prop.SetActive(false);
        Skin14Prop.SetActive(false);
        Skin15Prop.SetActive(false);
        Skin15Prop2.SetActive(false);
        switch (skin)
		{
			case 0:
				// The scene type is cast to int and used as an index, so Skin0Color needs one
				// entry for each scene type value that can occur.
				HeroMeshRenderer.material = HeroSkins.Skin0Color[(int)SceneCreater.Instance.CurrentSceneType];
				break;
			case 1:
                Skin1Prop.SetActive(true);
                HeroMeshRenderer.material = HeroSkins.Skin1Watermelon;
				break;
			case 2:
				HeroMeshRenderer.material = HeroSkins.Skin2YM;
				Skin2Prop.SetActive(true);
                AnimatorHeroSkin.runtimeAnimatorController = RAC_Skin2;
                break;
			case 3:
				HeroMeshRenderer.material = HeroSkins.Skin3;
                Skin3Prop.SetActive(true);
                Skin3Prop2.SetActive(true);
                AnimatorHeroSkin.runtimeAnimatorController = RAC_Skin3;
                break;
			case 4:
                HeroMeshRenderer.material = HeroSkins.Skin4;
                Skin4Prop2.SetActive(true);
                AnimatorHeroSkin.runtimeAnimatorController = RAC_Skin4;
                break;
			case 5:
				HeroMeshRenderer.material = HeroSkins.Skin5;
                Skin5Prop.SetActive(true);
                Skin5Prop2.SetActive(true);
                AnimatorHeroSkin.runtimeAnimatorController = RAC_Skin5;
                break;
			case 6:
                HeroMeshRenderer.material = HeroSkins.Skin6;
                Skin6Prop.SetActive(true);
                AnimatorHeroSkin.runtimeAnimatorController = RAC_Skin6;
                break;
			case 7:
                HeroMeshRenderer.material = HeroSkins.Skin7;
                Skin7Prop1.SetActive(true);
                Skin7Prop2.SetActive(true);
                break;
			case 8:
				HeroMeshRenderer.material = HeroSkins.Skin8;
                Skin8Prop1.SetActive(true);
                Skin8Prop2.SetActive(true);
                Skin8Prop3.SetActive(true);
                AnimatorHeroSkin.runtimeAnimatorController = RAC_Skin8;
                break;
			case 9:
				HeroMeshRenderer.material = HeroSkins.Skin9;
                Skin9Prop.SetActive(true);
                break;
			case 10:
                HeroMeshRenderer.material = HeroSkins.Skin10;
                Skin10Prop1.SetActive(true);
                Skin10Prop2.SetActive(true);
                AnimatorHeroSkin.runtimeAnimatorController = RAC_Skin10;
                break;
			case 11:
                HeroMeshRenderer.material = HeroSkins.Skin11;
                Skin11Prop.SetActive(true);
                Skin11Prop2.SetActive(true);
                break;
			case 12:
                HeroMeshRenderer.material = HeroSkins.Skin12;
                AnimatorHeroSkin.runtimeAnimatorController = RAC_Skin12;
                Skin12Prop.SetActive(true);
                break;
			case 13:
                HeroMeshRenderer.material = HeroSkins.Skin13;
                Skin13Prop.SetActive(true);
                break;
			case 14:
                HeroMeshRenderer.material = HeroSkins.Skin14;
                Skin14Prop.SetActive(true);
                break;
			case 15:
                HeroMeshRenderer.material = HeroSkins.Skin15;
                Skin15Prop.SetActive(true);
                Skin15Prop2.SetActive(true);
                break;
		}
	}

    /// <summary>
    /// Random.Range(0, dead.Length) excludes its upper bound, so each death picks "DeadPoseA" or
    /// "DeadPoseB".
    /// </summary>
    string[] dead = new string[2]{"DeadPoseA", "DeadPoseB"};
    /// <summary>
    /// Also resets the hero Animator speed to 1, which undoes SetHeroAnimatorSpeed.
    /// </summary>
    public void UpdateAnimatorIdle()
    {
        int skin = HeroSkinsIndex;
        AnimatorHeroSkin.speed = 1;
        // The integer overload excludes the maximum, so i is 1 or 2. Skins with their own
        // controller then set i to 0.
        int i = Random.Range(1, 3);
        switch (skin)
		{
			case 2:
                AnimatorSkin2Prop.Play("idle", 0, 0);
                i = 0;
                break;
			case 3:
                i = 0;
                break;
			case 4:
                AnimatorSkin4Prop.Play("idle", 0, 0);
                i = 0;
                break;
			case 5:
                AnimatorSkin5Prop1.Play("idle", 0, 0);
                AnimatorSkin5Prop2.Play("idle", 0, 0);
                i = 0;
                break;
			case 6:
                AnimatorHeroSkin6Prop.Play("ding", 0, 0);
                i = 0;
                break;
			case 8:
                i = 0;
                break;
			case 10:
                i = 0;
                break;
			case 12:
                i = 0;
                break;
		}

        // Maps 0, 1 and 2 to "idle0", "idle1" and "idle2", each started from time 0 on layer 0.
        switch (i)
		{
            case 0:
                AnimatorHeroSkin.Play("idle0", 0, 0);    
                break;
			case 1:
                AnimatorHeroSkin.Play("idle1", 0, 0);    
                break;
			case 2:
                AnimatorHeroSkin.Play("idle2", 0, 0);    
                break;
		}
    }

    /// <summary>
    /// Of all skins, only skin 2 also runs a prop animation while running.
    /// </summary>
    public void UpdateAnimatorRunLine()
    {
        AnimatorHeroSkin.Play("Run", 0, 0);

        switch (HeroSkinsIndex)
        {
            case 2:
                AnimatorSkin2Prop.Play("Run", 0, 0);
                break;
        }

    }

    /// <summary>
    /// Indexed by UpdateAnimatorSlowMotion; jumpIndex must be 0 to 4 or the lookup throws.
    /// </summary>
    readonly string[] jumpAnimator = new string[5]{"JumpPoseA", "JumpPoseB", "JumpPoseC", "JumpPoseD", "JumpPoseE"};

	public void UpdateAnimatorSlowMotion(int jumpIndex, bool indead)
	{
        // The array is read before indead is checked, so jumpIndex must be 0 to 4 even while
        // dying.
        string jumpName = jumpAnimator[jumpIndex];
        // While dying, JumpPoseE is used whatever jumpIndex is.
        if (indead)
        {
            jumpName = "JumpPoseE";
        }
        AnimatorHeroSkin.Play(jumpName, 0, 0);
    }

    /// <summary>
    /// Each prop hidden here is shown again by RecoverProp.
    /// </summary>
    public void UpdateAnimatorDead(bool BridgeDeadPose)
    {
        switch (HeroSkinsIndex)
        {
            case 2:
                Skin2Prop.SetActive(false);
                break;
            case 4:
                Skin4Prop2.SetActive(false);
                break;
            case 5:
                Skin5Prop2.SetActive(false);
                break;
            case 6:
                Skin6Prop.SetActive(false);
                break;
        }
        AnimatorHeroSkin.Play(dead[Random.Range(0, dead.Length)], 0, 0);
        if (BridgeDeadPose)
        {
            // Passes the hero mesh, offset (0, -10, 10), duration 1.5 and linear easing to
            // BTool.Move.
            BTool.Move(HeroControl.Instance.HeroMesh, new Vector3(0, -10, 10), 1.5f, false, BTween.EaseType.Linear);
        }
    }

    /// <summary>
    /// The coroutine is started by its string name, so renaming IRecoverProp stops this call from
    /// finding it.
    /// </summary>
    public void RecoverProp()
    {
        StartCoroutine("IRecoverProp");
    }

    IEnumerator IRecoverProp()
    {
        // The props come back only after the current frame has finished rendering.
        yield return new WaitForEndOfFrame();
        switch (HeroSkinsIndex)
        {
            case 2:
                Skin2Prop.SetActive(true);
                break;
            case 4:
                Skin4Prop2.SetActive(true);
                break;
            case 5:
                Skin5Prop2.SetActive(true);
                break;
            case 6:
                Skin6Prop.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Starts "Dance" first. Skins 2, 3 and 10 then replace it on the same layer with their own
    /// dance clip.
    /// </summary>
    public void UpdateAnimatorComplete()
    {
        AnimatorHeroSkin.Play("Dance", 0, 0);

        switch (HeroSkinsIndex)
        {
            case 2:
                Skin2Prop.SetActive(false);
                AnimatorHeroSkin.Play("Dance4", 0, 0);
                break;
            case 3:
                AnimatorHeroSkin.Play("Dance10", 0, 0);
                break;
            case 4:
                Skin4Prop2.SetActive(false);

                break;
            case 5:
                AnimatorSkin5Prop1.Play("idle", 0, 0);
                AnimatorSkin5Prop2.Play("idle", 0, 0);

                break;
            case 6:
                AnimatorHeroSkin6Prop.Play("ding", 0, 0);
                break;
            case 10:
                AnimatorHeroSkin.Play("Dance6", 0, 0);
                break;
        }
    }

    /// <summary>
    /// Indexes outside 0 to 15 do nothing.
    /// </summary>
    public void PlaySlowMotionEffect(bool b)
    {
        switch (HeroSkinsIndex)
        {
            case 0:
                PlaySlowMotionDefaultEffect(b);
                break;
            case 1:
                PlaySlowMotionDefaultEffect(b);
                break;
            case 2:
                // Skins 2, 4 and 6 only ever stop the default particles, never start them, so
                // their own effect object takes its place. Skins 3 and 5 run both.
                if (!b)
                    PlaySlowMotionDefaultEffect(b);
                SlowMotionSkin2Effect.SetActive(b);
                break;
            case 3:
                PlaySlowMotionDefaultEffect(b);
                SlowMotionSkin3Effect.SetActive(b);
                break;
            case 4:
                if (!b)
                    PlaySlowMotionDefaultEffect(b);
                SlowMotionSkin4Effect.SetActive(b);
                break;
            case 5:
                PlaySlowMotionDefaultEffect(b);
                SlowMotionSkin5Effect.SetActive(b);
                break;
            case 6:
                if (!b)
                    PlaySlowMotionDefaultEffect(b);
                SlowMotionSkin6Effect.SetActive(b);
                break;
            case 7:
                PlaySlowMotionDefaultEffect(b);
                break;
            case 8:
                PlaySlowMotionDefaultEffect(b);
                break;
            case 9:
                PlaySlowMotionDefaultEffect(b);
                break;
            case 10:
                PlaySlowMotionDefaultEffect(b);
                break;
            case 11:
                PlaySlowMotionDefaultEffect(b);
                break;
            case 12:
                PlaySlowMotionDefaultEffect(b);
                break;
            case 13:
                PlaySlowMotionDefaultEffect(b);
                break;
            case 14:
                PlaySlowMotionDefaultEffect(b);
                break;
            case 15:
                PlaySlowMotionDefaultEffect(b);
                break;
        }
        
    }

    /// <summary>
    /// Stays in effect until UpdateAnimatorIdle sets the speed back to 1.
    /// </summary>
    public void SetHeroAnimatorSpeed(float speed)
    {
        AnimatorHeroSkin.speed = speed;
    }

    /// <summary>
    /// Plays or stops every particle system in the array. An empty array does nothing.
    /// </summary>
    void PlaySlowMotionDefaultEffect(bool b)
    {
        for(int i = 0; i < SlowMotionDefaultEffect.Length; i ++)
        {
            if (b)
                SlowMotionDefaultEffect[i].Play();
            else
                SlowMotionDefaultEffect[i].Stop();
        }
    }

    /// <summary>
    /// Calls SetActive only on objects whose activeSelf differs from b.
    /// </summary>
    public void ResetDefaultEffect(bool b)
    {
        for (int i = 0; i < RunLineDefaultEffect.Length; i++)
        {
            if (RunLineDefaultEffect[i].activeSelf != b)
                RunLineDefaultEffect[i].SetActive(b);
        }
    }

    /// <summary>
    /// Marked Serializable so Unity can show and store it through the private HeroSkins field.
    /// </summary>
    [System.Serializable]
	private struct MaterialHeroSkin
	{
        /// <summary>
        /// Indexed by scene type, only for skin 0.
        /// </summary>
        public Material[] Skin0Color;

        public Material Skin1Watermelon;
		public Material Skin2YM;
		public Material Skin3;
		public Material Skin4;
		public Material Skin5;
		public Material Skin6;
		public Material Skin7;
		public Material Skin8;
		public Material Skin9;
		public Material Skin10;
		public Material Skin11;
        public Material Skin12;
        public Material Skin13;
        public Material Skin14;
        public Material Skin15;
	}


    /// <summary>
    /// Picks the same material as SetSkin, but for the saved index. After UpdateHeroSkinTemp the
    /// result can differ from the material currently shown.
    /// </summary>
    public Material GetSkin()
    {
        switch (HeroSkinsIndex)
        {
            case 0:
                return HeroSkins.Skin0Color[(int)SceneCreater.Instance.CurrentSceneType];
            case 1:
                return HeroSkins.Skin1Watermelon;
            case 2:
                return HeroSkins.Skin2YM;
            case 3:
                return HeroSkins.Skin3;
            case 4:
                return HeroSkins.Skin4;
            case 5:
                return HeroSkins.Skin5;
            case 6:
                return HeroSkins.Skin6;
            case 7:
                return HeroSkins.Skin7;
            case 8:
                return HeroSkins.Skin8;
            case 9:
                return HeroSkins.Skin9;
            case 10:
                return HeroSkins.Skin10;
            case 11:
                return HeroSkins.Skin11;
            case 12:
                return HeroSkins.Skin12;
            case 13:
                return HeroSkins.Skin13;
            case 14:
                return HeroSkins.Skin14;
            case 15:
                return HeroSkins.Skin15;
            // Any index outside 0 to 15 returns null.
            default:
                return null;
        }
    }
    #endregion
}
