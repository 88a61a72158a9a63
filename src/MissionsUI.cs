/*
 * Draws five mission slots, A to E, from the static counters in MissionsData and handles their
 * claim buttons. UpdateValueUI() redraws every slot by calling UpdateValueUI(int) with 0 through
 * 4, and the switch maps each index to one letter's set of Inspector-assigned widgets. A claim
 * handler checks that the slot's complete count equals its need count, adds a fixed gold reward
 * through MainSceneUI.Instance, calls the MissionsData clear and loop methods, then redraws only
 * that slot. The component holds no mission state of its own, so every value shown is read back
 * from MissionsData on each redraw.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionsUI : MonoBehaviour
{
		/// <summary>
		/// These are slot A's widgets, and slots B to E repeat the same five fields. Each one must
		/// be assigned in the Inspector, or the matching case fails on its first access.
		/// </summary>
		public Text TextMissionsA_Count;	
		public Text TextMissionsA_Progress;
		public Image ImageMissionsA_Progress;
		public GameObject ImageMissionsA_ButtonState;
		/// <summary>
		/// The length of this array sets how many stars the loop below can show for slot A.
		/// </summary>
		public GameObject[] MissionsA_Star;

		public Text TextMissionsB_Count;		
		public Text TextMissionsB_Progress;
		public Image ImageMissionsB_Progress;
		public GameObject ImageMissionsB_ButtonState;
		public GameObject[] MissionsB_Star;

		public Text TextMissionsC_Count;	
		public Text TextMissionsC_Progress;
		public Image ImageMissionsC_Progress;
		public GameObject ImageMissionsC_ButtonState;
		public GameObject[] MissionsC_Star;

		public Text TextMissionsD_Count;	
		public Text TextMissionsD_Progress;
		public Image ImageMissionsD_Progress;
		public GameObject ImageMissionsD_ButtonState;
		public GameObject[] MissionsD_Star;

		public Text TextMissionsE_Count;	
		public Text TextMissionsE_Progress;
		public Image ImageMissionsE_Progress;
		public GameObject ImageMissionsE_ButtonState;
		public GameObject[] MissionsE_Star;

		void Start ()
		{

		}
	
		/// <summary>
		/// Redraws the slots in index order. Nothing in this component refreshes by itself, so call
		/// this after MissionsData changes anywhere other than the claim buttons.
		/// </summary>
		public void UpdateValueUI ()
		{
				UpdateValueUI (0);
				UpdateValueUI (1);
				UpdateValueUI (2);
				UpdateValueUI (3);
				UpdateValueUI (4);
		}

		/// <summary>
		/// Index 0 maps to slot A and 4 to slot E. Any other value matches no case and changes
		/// nothing.
		/// </summary>
		public void UpdateValueUI (int item)
		{
				switch (item) {
				case 0:

						TextMissionsA_Count.text = MissionsData.Missions_A_NeedCount.ToString ();
						TextMissionsA_Progress.text = MissionsData.Missions_A_CompleteCount.ToString () + "/" + MissionsData.Missions_A_NeedCount.ToString ();
						// Both counts are cast to float, so 3 of 10 gives a fill of 0.3 rather
						// than the 0 that integer division would give.
						ImageMissionsA_Progress.fillAmount = (float)MissionsData.Missions_A_CompleteCount / (float)MissionsData.Missions_A_NeedCount;	
						// The claim marker shows only on exact equality, the same test the claim
						// handlers use. A complete count above the need count leaves it hidden.
						if (MissionsData.Missions_A_CompleteCount == MissionsData.Missions_A_NeedCount)
								ImageMissionsA_ButtonState.SetActive (true);
						else
								ImageMissionsA_ButtonState.SetActive (false);

						// Lights the first Loop stars and hides the rest. With Loop 2 and five
						// stars, indexes 0 and 1 show and 2 to 4 hide. A Loop at or above the
						// array length lights every star, and zero lights none.
						for (int i = 0; i < MissionsA_Star.Length; i++) {
								if (i < MissionsData.Missions_A_Loop)
										MissionsA_Star [i].SetActive (true);		
								else
										MissionsA_Star [i].SetActive (false);		
						}		
						break;
				// Cases 1 to 4 repeat case 0 for slots B to E. A change to one case must be copied
				// to the others to keep the slots alike.
				case 1:

						TextMissionsB_Count.text = MissionsData.Missions_B_NeedCount.ToString ();
						TextMissionsB_Progress.text = MissionsData.Missions_B_CompleteCount.ToString () + "/" + MissionsData.Missions_B_NeedCount.ToString ();
						ImageMissionsB_Progress.fillAmount = (float)MissionsData.Missions_B_CompleteCount / (float)MissionsData.Missions_B_NeedCount;	
						if (MissionsData.Missions_B_CompleteCount == MissionsData.Missions_B_NeedCount)
								ImageMissionsB_ButtonState.SetActive (true);
						else
								ImageMissionsB_ButtonState.SetActive (false);

						for (int i = 0; i < MissionsB_Star.Length; i++) {
								if (i < MissionsData.Missions_B_Loop)
										MissionsB_Star [i].SetActive (true);		
								else
										MissionsB_Star [i].SetActive (false);		
						}		
						break;
				case 2:

						TextMissionsC_Count.text = MissionsData.Missions_C_NeedCount.ToString ();
						TextMissionsC_Progress.text = MissionsData.Missions_C_CompleteCount.ToString () + "/" + MissionsData.Missions_C_NeedCount.ToString ();
						ImageMissionsC_Progress.fillAmount = (float)MissionsData.Missions_C_CompleteCount / (float)MissionsData.Missions_C_NeedCount;	
						if (MissionsData.Missions_C_CompleteCount == MissionsData.Missions_C_NeedCount)
								ImageMissionsC_ButtonState.SetActive (true);
						else
								ImageMissionsC_ButtonState.SetActive (false);

						for (int i = 0; i < MissionsC_Star.Length; i++) {
								if (i < MissionsData.Missions_C_Loop)
										MissionsC_Star [i].SetActive (true);		
								else
										MissionsC_Star [i].SetActive (false);		
						}		
						break;
				case 3:

						TextMissionsD_Count.text = MissionsData.Missions_D_NeedCount.ToString ();
						TextMissionsD_Progress.text = MissionsData.Missions_D_CompleteCount.ToString () + "/" + MissionsData.Missions_D_NeedCount.ToString ();
						ImageMissionsD_Progress.fillAmount = (float)MissionsData.Missions_D_CompleteCount / (float)MissionsData.Missions_D_NeedCount;	
						if (MissionsData.Missions_D_CompleteCount == MissionsData.Missions_D_NeedCount)
								ImageMissionsD_ButtonState.SetActive (true);
						else
								ImageMissionsD_ButtonState.SetActive (false);

						for (int i = 0; i < MissionsD_Star.Length; i++) {
								if (i < MissionsData.Missions_D_Loop)
										MissionsD_Star [i].SetActive (true);		
								else
										MissionsD_Star [i].SetActive (false);		
						}		
						break;
				case 4:

						TextMissionsE_Count.text = MissionsData.Missions_E_NeedCount.ToString ();
						TextMissionsE_Progress.text = MissionsData.Missions_E_CompleteCount.ToString () + "/" + MissionsData.Missions_E_NeedCount.ToString ();
						ImageMissionsE_Progress.fillAmount = (float)MissionsData.Missions_E_CompleteCount / (float)MissionsData.Missions_E_NeedCount;	
						if (MissionsData.Missions_E_CompleteCount == MissionsData.Missions_E_NeedCount)
								ImageMissionsE_ButtonState.SetActive (true);
						else
								ImageMissionsE_ButtonState.SetActive (false);

						for (int i = 0; i < MissionsE_Star.Length; i++) {
								if (i < MissionsData.Missions_E_Loop)
										MissionsE_Star [i].SetActive (true);		
								else
										MissionsE_Star [i].SetActive (false);		
						}		
						break;
				}
	
		}

		/// <summary>
		/// Takes no arguments, so it can be bound to a button's click event. The equality guard
		/// makes a press on an unfinished mission do nothing at all.
		/// </summary>
		public void ButtonGetMission_A ()
		{
				if (MissionsData.Missions_A_CompleteCount == MissionsData.Missions_A_NeedCount) {
						// The reward is fixed at 100 gold for every slot, and it is passed to
						// MainSceneUI before the mission data changes.
						MainSceneUI.Instance.AddGoldToCache (100);
						ImageMissionsA_ButtonState.SetActive (false);
						// Clear and AddLoop both run before the redraw, so UpdateValueUI reads the
						// post-claim values for the bar and the stars.
						MissionsData.Missions_A_ClearCompleteCount ();
						MissionsData.Missions_A_AddLoop ();
						// Redraws only mission 0. Clearing the count drops the bar to 0, hides the
						// button and lights one more star. The button is also hidden directly
						// above.
						UpdateValueUI (0);
				}
		}

		/// <summary>
		/// Follows slot A's flow for slot B and redraws index 1. The C, D and E handlers below do
		/// the same with indexes 2, 3 and 4.
		/// </summary>
		public void ButtonGetMission_B ()
		{
				if (MissionsData.Missions_B_CompleteCount == MissionsData.Missions_B_NeedCount) {
						MainSceneUI.Instance.AddGoldToCache (100);
						ImageMissionsB_ButtonState.SetActive (false);
						MissionsData.Missions_B_ClearCompleteCount ();
						MissionsData.Missions_B_AddLoop ();
						UpdateValueUI (1);
				}
		}

		public void ButtonGetMission_C ()
		{
				if (MissionsData.Missions_C_CompleteCount == MissionsData.Missions_C_NeedCount) {
						MainSceneUI.Instance.AddGoldToCache (100);
						ImageMissionsC_ButtonState.SetActive (false);
						MissionsData.Missions_C_ClearCompleteCount ();
						MissionsData.Missions_C_AddLoop ();
						UpdateValueUI (2);
				}
		}

		public void ButtonGetMission_D ()
		{
				if (MissionsData.Missions_D_CompleteCount == MissionsData.Missions_D_NeedCount) {
						MainSceneUI.Instance.AddGoldToCache (100);
						ImageMissionsD_ButtonState.SetActive (false);
						MissionsData.Missions_D_ClearCompleteCount ();
						MissionsData.Missions_D_AddLoop ();
						UpdateValueUI (3);
				}
		}

		public void ButtonGetMission_E ()
		{
				if (MissionsData.Missions_E_CompleteCount == MissionsData.Missions_E_NeedCount) {
						MainSceneUI.Instance.AddGoldToCache (100);
						ImageMissionsE_ButtonState.SetActive (false);
						MissionsData.Missions_E_ClearCompleteCount ();
						MissionsData.Missions_E_AddLoop ();
						UpdateValueUI (4);
				}
		}

}
