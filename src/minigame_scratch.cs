/*
 * Runs a six-chest scratch game. OnEnable draws one prize from a weighted table and places it in
 * one slot of each of three chest pairs, with a fixed decoy amount in the other slot, then hides
 * all amounts. Each btn_scratch_N handler reveals its chest once, counts down the chests left and
 * counts a hit when the revealed amount equals the prize. Update polls the hit count and, at three
 * hits, swaps the chests for a single prize display with a win sound. CollectGold pays the prize
 * through the shop's game reference and closes the panel.
 */
using UnityEngine;

public class minigame_scratch : MonoBehaviour {

	public AudioSource obj_sfx3;
	public AudioSource obj_sfx4;
	public ShopSystem main_shop_code;
	public UILabel lbl_chest1;
	public UILabel lbl_chest2;
	public UILabel lbl_chest3;
	public UILabel lbl_chest4;
	public UILabel lbl_chest5;
	public UILabel lbl_chest6;
	public UILabel lbl_chest_title;
	public GameObject chest1;
	public GameObject chest2;
	public GameObject chest3;
	public GameObject chest4;
	public GameObject chest5;
	public GameObject chest6;
	public GameObject chest_final;
	public UILabel lbl_chest_final;
	/// <summary>
	/// Prize drawn in OnEnable; matched against chest labels and paid by CollectGold.
	/// </summary>
	public int nGoldEarned;
	/// <summary>
	/// Amounts shown on the six chests, paired as 1-2, 3-4 and 5-6; one slot of each pair holds
	/// nGoldEarned.
	/// </summary>
	public int nOption1;
	public int nOption2;
	public int nOption3;
	public int nOption4;
	public int nOption5;
	public int nOption6;
	public int nTotalChestsLeft;
	/// <summary>
	/// Count of revealed chests whose amount equals the prize; Update shows the win once it reaches
	/// 3.
	/// </summary>
	public int nTotalSuccessfulChestsChosen;
	/// <summary>
	/// Keeps Update's win display and sound to a single run per opening.
	/// </summary>
	public bool bShowWinOnce;

	private void OnEnable(){
		lbl_chest1.gameObject.SetActive (false);
		lbl_chest2.gameObject.SetActive (false);
		lbl_chest3.gameObject.SetActive (false);
		lbl_chest4.gameObject.SetActive (false);
		lbl_chest5.gameObject.SetActive (false);
		lbl_chest6.gameObject.SetActive (false);

		chest1.SetActive (true);
		chest2.SetActive (true);
		chest3.SetActive (true);
		chest4.SetActive (true);
		chest5.SetActive (true);
		chest6.SetActive (true);

		lbl_chest_title.gameObject.SetActive (true);
		lbl_chest_final.gameObject.SetActive (false);
		chest_final.gameObject.SetActive (false);


		nTotalChestsLeft = 6;

		// Reset before the draw so no value from a previous opening survives.
		nOption1 = 0;
		nOption2 = 0;
		nOption3 = 0;
		nOption4 = 0;
		nOption5 = 0;
		nOption6 = 0;

		nTotalSuccessfulChestsChosen = 0;
		bShowWinOnce = false;

		//Calculate chest amount awarded player
		int nChooser = UnityEngine.Random.Range (1, 101);

		//- 1000 >= 80%
		//- 10.000 >= 10%
		//- 25.000 >= 5%
		//- 75.000 >= 1%
		//- 100.000 >= 1%
		//- 250.000 >= 1%
		//- 500.000 >= 1%
		//- 1.000.000 >= 1%
		if (nChooser <= 80) {
			// Returns 1, 2 or 3, so the 80% band splits evenly between 1000, 2000 and 3000.
			int nLow = UnityEngine.Random.Range (1, 4);
			if (nLow == 1) {
				nGoldEarned = 1000;
			}
			if (nLow == 2) {
				nGoldEarned = 2000;
			}
			if (nLow == 3) {
				nGoldEarned = 3000;
			}
		}else if(nChooser <= 90){
			// Reached for nChooser 81 to 90; the later branches take 91 to 95 for 25000 and one
			// value each from 96 to 100.
			nGoldEarned = 10000;
		}else if(nChooser <= 95){
			nGoldEarned = 25000;
		}else if(nChooser <= 96){
			nGoldEarned = 75000;
		}else if(nChooser <= 97){
			nGoldEarned = 100000;
		}else if(nChooser <= 98){
			nGoldEarned = 250000;
		}else if(nChooser <= 99){
			nGoldEarned = 500000;
		}else if(nChooser <= 100){
			nGoldEarned = 1000000;
		}


		//Generate Random Numbers
		int nChancePerChest1 = UnityEngine.Random.Range (1, 10);//50% chance
		// Range(1, 10) returns 1 to 9, so each pair takes its first branch for 5 of the 9 values
		// and the second for 4; the second condition always holds.
		int nChancePerChest2 = UnityEngine.Random.Range (1, 10);//50% chance
		int nChancePerChest3 = UnityEngine.Random.Range (1, 10);//50% chance

		//Chest 1 result
		if (nChancePerChest1 <= 5) {
			// The prize goes in one slot of the pair and a fixed decoy in the other; e.g. a 10000
			// prize with a roll of 3 makes chest 1 show 10000 and chest 2 show 70000.
			nOption1 = nGoldEarned;
			nOption2 = 70000;
		} else if (nChancePerChest1 <= 10) {
			nOption2 = nGoldEarned;
			nOption1 = 130000;
		}

		//Chest 2 result
		if (nChancePerChest2 <= 5) {
			nOption3 = nGoldEarned;
			nOption4 = 6000;
		} else if (nChancePerChest2 <= 10) {
			nOption4 = nGoldEarned;
			nOption3 = 17000;
		}

		//Chest 3 result
		if (nChancePerChest3 <= 5) {
			nOption5 = nGoldEarned;
			nOption6 = 750000;
		} else if (nChancePerChest3 <= 10) {
			nOption6 = nGoldEarned;
			// A decoy can equal the prize: a 500000 draw with a roll above 5 puts 500000 on both
			// chest 5 and chest 6.
			nOption5 = 500000;
		}


		//Show results
		lbl_chest1.text = "" + nOption1;
		// Labels hold plain digits without separators, which the scratch handlers rely on when
		// they read them back with int.Parse.
		lbl_chest2.text = "" + nOption2;
		lbl_chest3.text = "" + nOption3;
		lbl_chest4.text = "" + nOption4;
		lbl_chest5.text = "" + nOption5;
		lbl_chest6.text = "" + nOption6;


	}

	/// <summary>
	/// Pays nGoldEarned as drawn in OnEnable through the shop's reference to the slot machine, then
	/// hides the panel.
	/// </summary>
	public void CollectGold(){
		//Update player gold
		//play sound
		string sSoundToLoad2 = "Audio/Succes_Money_01";
		AudioClip soundToLoad2 = (AudioClip)Resources.Load (sSoundToLoad2);
		
		obj_sfx4.clip = soundToLoad2;
		obj_sfx4.loop = false;
		obj_sfx4.pitch = 1.0f;
		obj_sfx4.volume = 1f;
		obj_sfx4.Play ();

		main_shop_code.main_game_code.PlusMoney (nGoldEarned);

		//Close UI
		gameObject.SetActive (false);
	}

	//============= Update method ====================
	private void Update () {

		//Show player how many chests left
		lbl_chest_title.text = "" + nTotalChestsLeft;

		//Player successful chests chosen (do this check from within scratch methods)

		//Show win
		if (nTotalSuccessfulChestsChosen >= 3 && !bShowWinOnce) {
			// Shows the prize with grouping separators, e.g. 25000 as 25,000; the flag set below
			// stops this block from repeating on later frames.
			lbl_chest_final.text = "" + string.Format("{0:#,###0}", nGoldEarned);
			chest_final.SetActive (true);
			lbl_chest_final.gameObject.SetActive (true);
			bShowWinOnce = true;
			lbl_chest_title.gameObject.SetActive (false);
			//hide un picked chests


			chest1.SetActive (false);
			chest2.SetActive (false);
			chest3.SetActive (false);
			chest4.SetActive (false);
			chest5.SetActive (false);
			chest6.SetActive (false);

			//play sound

			string sSoundToLoad1 = "Audio/You_Win_Money_02";
			AudioClip soundToLoad1 = (AudioClip)Resources.Load (sSoundToLoad1);
			
			obj_sfx3.clip = soundToLoad1;
			obj_sfx3.loop = false;
			obj_sfx3.pitch = 1.0f;
			obj_sfx3.volume = 1f;
			obj_sfx3.Play ();



		}
	}

	public void btn_scratch_1(){
		// A hidden label marks an unscratched chest, so a second tap on the same chest does
		// nothing.
		if (lbl_chest1.gameObject.activeSelf == false) {
			
			//play sound
			string sSoundToLoad = "Audio/scratch";
			AudioClip soundToLoad = (AudioClip)Resources.Load (sSoundToLoad);
			
			obj_sfx3.clip = soundToLoad;
			obj_sfx3.loop = false;
			obj_sfx3.pitch = 1.0f;
			obj_sfx3.volume = 1f;
			obj_sfx3.Play ();



			// The title text in Update picks up the new count on the next frame.
			nTotalChestsLeft -= 1;
			// A hit is found by comparing the label's number with the prize, not by slot position,
			// so any chest showing the prize amount counts.
			if (int.Parse(lbl_chest1.text) == nGoldEarned) {
				nTotalSuccessfulChestsChosen += 1;
			}
			lbl_chest1.gameObject.SetActive (true);

		}
	}

	/// <summary>
	/// Same steps as btn_scratch_1, applied to chest 2.
	/// </summary>
	public void btn_scratch_2(){
		if (lbl_chest2.gameObject.activeSelf == false) {
			//play sound
			string sSoundToLoad = "Audio/scratch";
			AudioClip soundToLoad = (AudioClip)Resources.Load (sSoundToLoad);
			
			obj_sfx3.clip = soundToLoad;
			obj_sfx3.loop = false;
			obj_sfx3.pitch = 1.0f;
			obj_sfx3.volume = 1f;
			obj_sfx3.Play ();

			nTotalChestsLeft -= 1;
			if (int.Parse (lbl_chest2.text) == nGoldEarned) {
				nTotalSuccessfulChestsChosen += 1;
			}
			lbl_chest2.gameObject.SetActive (true);
		}
	}

	public void btn_scratch_3(){
		if (lbl_chest3.gameObject.activeSelf == false) {
			//play sound
			string sSoundToLoad = "Audio/scratch";
			AudioClip soundToLoad = (AudioClip)Resources.Load (sSoundToLoad);
			
			obj_sfx3.clip = soundToLoad;
			obj_sfx3.loop = false;
			obj_sfx3.pitch = 1.0f;
			obj_sfx3.volume = 1f;
			obj_sfx3.Play ();

			nTotalChestsLeft -= 1;
			if (int.Parse (lbl_chest3.text) == nGoldEarned) {
				nTotalSuccessfulChestsChosen += 1;
			}
			lbl_chest3.gameObject.SetActive (true);
		}
	}

	public void btn_scratch_4(){
		if (lbl_chest4.gameObject.activeSelf == false) {
			//play sound
			string sSoundToLoad = "Audio/scratch";
			AudioClip soundToLoad = (AudioClip)Resources.Load (sSoundToLoad);
			
			obj_sfx3.clip = soundToLoad;
			obj_sfx3.loop = false;
			obj_sfx3.pitch = 1.0f;
			obj_sfx3.volume = 1f;
			obj_sfx3.Play ();

			nTotalChestsLeft -= 1;
			if (int.Parse (lbl_chest4.text) == nGoldEarned) {
				nTotalSuccessfulChestsChosen += 1;
			}
			lbl_chest4.gameObject.SetActive (true);
		}
	}

	public void btn_scratch_5(){
		if (lbl_chest5.gameObject.activeSelf == false) {
			//play sound
			string sSoundToLoad = "Audio/scratch";
			AudioClip soundToLoad = (AudioClip)Resources.Load (sSoundToLoad);
			
			obj_sfx3.clip = soundToLoad;
			obj_sfx3.loop = false;
			obj_sfx3.pitch = 1.0f;
			obj_sfx3.volume = 1f;
			obj_sfx3.Play ();

			nTotalChestsLeft -= 1;
			if (int.Parse (lbl_chest5.text) == nGoldEarned) {
				nTotalSuccessfulChestsChosen += 1;
			}
			lbl_chest5.gameObject.SetActive (true);
		}
	}

	public void btn_scratch_6(){
		if (lbl_chest6.gameObject.activeSelf == false) {
			//play sound
			string sSoundToLoad = "Audio/scratch";
			AudioClip soundToLoad = (AudioClip)Resources.Load (sSoundToLoad);
			
			obj_sfx3.clip = soundToLoad;
			obj_sfx3.loop = false;
			obj_sfx3.pitch = 1.0f;
			obj_sfx3.volume = 1f;
			obj_sfx3.Play ();


			nTotalChestsLeft -= 1;
			if (int.Parse (lbl_chest6.text) == nGoldEarned) {
				nTotalSuccessfulChestsChosen += 1;
			}
			// Revealing the label last is what makes later taps on this chest no-ops.
			lbl_chest6.gameObject.SetActive (true);
		}
	}
}
