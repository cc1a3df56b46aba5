/*
 * Runs a big-win count-up panel. ShowCountup stores the win, starts a looping sound and drives a
 * label from zero toward the total in up to six speed stages, then shows the continue button. Two
 * coroutine chains advance the shared nCountStep that DoCountUp switches on. CountUpStep1 bumps it
 * when the counter passes a fraction of the total, and Delay bumps it once a second regardless.
 * Each stage change raises the loop's pitch and changes the step size, and at stage 5 DoCountUp
 * writes the exact total and stops all coroutines. btn_continue_close_window then pays out,
 * restores music and hides the panel, while OnEnable resets the display on each opening.
 */
using UnityEngine;
using System.Collections;

public class BigWinCounterBonus : MonoBehaviour {

	public SlotMachine main_game_code;
	public bool bAwardGoldShown;
	/// <summary>
	/// Amount saved by ShowCountup and paid by btn_continue_close_window; the count-up itself works
	/// from the nCountUpTo argument passed along the coroutines.
	/// </summary>
	private int nTotalGoldToAward;

	public AudioSource sound_fx;
	public AudioSource sound_loopingwin;
	
	public UILabel lbl_totalgold;
	public GameObject btn_continue;

	/// <summary>
	/// Running value shown while counting; CountUpStep1 advances it and compares it against the
	/// stage thresholds.
	/// </summary>
	private int nCounterValue;
	/// <summary>
	/// Increment per tick. Delay writes this field, while CountUpStep1 and DoCountUp have a
	/// parameter of the same name, so their assignments change only their own copy.
	/// </summary>
	private int nCountBy;
	/// <summary>
	/// Stage index that DoCountUp switches on; both Delay and CountUpStep1 increment it, so a stage
	/// ends on whichever comes first.
	/// </summary>
	private int nCountStep;
	private float fTotalTime;
	/// <summary>
	/// Gate checked by DoCountUp and Delay; cleared when counting finishes or the panel is
	/// re-enabled, which lets a pending Delay end without effect.
	/// </summary>
	private bool bRunning;

	//Called from UI
	public void btn_continue_close_window(){

		// Gold is paid only on this branch; OnEnable sets the flag false on every opening, so it
		// must be set true after opening for the award to happen.
		if (bAwardGoldShown) {
			//play sound
			string sSoundToLoad1 = "Audio/Succes_Money_01";
			AudioClip soundToLoad1 = (AudioClip)Resources.Load (sSoundToLoad1);
			
			main_game_code.obj_sfx3.clip = soundToLoad1;
			main_game_code.obj_sfx3.loop = false;
			main_game_code.obj_sfx3.pitch = 1.0f;
			main_game_code.obj_sfx3.volume = 1f;
			main_game_code.obj_sfx3.Play ();
			
			//Give player gold and back to game.
			main_game_code.PlusMoney (nTotalGoldToAward);

			//Set total score if on tourney
			if( main_game_code.bTournamentMode ){
				// Tournament score grows by the same amount just added to the player's money.
				main_game_code.nTotalScoreTournament += nTotalGoldToAward;
			}
			
			//Extra check, allows player to continue staying in bonus round.
			if (main_game_code.bBonusRound) {
				main_game_code.obj_bgmusic.clip = main_game_code.sBGMusicBonusRound;
				main_game_code.obj_bgmusic.loop = true;
				main_game_code.obj_bgmusic.pitch = 1.0f;
				main_game_code.obj_bgmusic.volume = 0.4f;
				main_game_code.obj_bgmusic.Play ();
				
				main_game_code.DoDelayedSpin ();
			}

		} else {
			// Without an award, the stopped-state music is restored instead of the bonus-round
			// track.
			main_game_code.obj_bgmusic.clip = main_game_code.sBGMusicStopped;
			main_game_code.obj_bgmusic.loop = true;
			main_game_code.obj_bgmusic.pitch = 1f;
			main_game_code.obj_bgmusic.volume = 0.4f;
			main_game_code.obj_bgmusic.Play ();
		}
		
		//Turn on ready to spin.
		//... close

		main_game_code.bBonus1Active = false;

		// Deactivating the object also stops its coroutines, and the next activation runs
		// OnEnable's reset.
		gameObject.SetActive (false);
	}
	
	//============= OnEnable method ====================
	private void OnEnable(){
		lbl_totalgold.text = "";
		btn_continue.SetActive (false);
		bRunning = false;
		bAwardGoldShown = false; //Set false at start
		
	}
	//============ ShowCountup method ==============
	public void ShowCountup(int nCountUpTo){

		nTotalGoldToAward = nCountUpTo;
		
		bRunning = true;
		nCounterValue = 0;
		nCountStep = 0;
		nCountBy = 2; //Use to ignore low value wins
		
		
		//sound play
		string sSoundToLoad2 = "Audio/SlotBop/Winner_Loop";
		AudioClip soundToLoad2 = (AudioClip)Resources.Load (sSoundToLoad2);
		
		sound_loopingwin.clip = soundToLoad2;
		sound_loopingwin.loop = true;
		sound_loopingwin.pitch = 1.0f;
		sound_loopingwin.volume = 1f;
		sound_loopingwin.Play ();
		
		// Starts the stage-0 tick chain at once, while the Delay below forces a stage change every
		// second; with a total of 1000, stage 0 ends at a count of 150 or after one second,
		// whichever comes first.
		DoCountUp (nCountUpTo, nCountBy);
		
		StartCoroutine (Delay (1f, nCountUpTo));
		
	}
	//============ DoCountUp method ==============
	private void DoCountUp(int nCountUpTo, int nCountBy){
		//Step 1
		if (bRunning) {
			// Each stage starts a tick chain with a shorter wait and a larger factor; the factor
			// scales a 15% threshold, so stages end at 15%, 30%, 45%, 60% and 90% of the total.
			if (nCountStep == 0) {
				//Based on tihs, not time, trigger next step function.
				StartCoroutine (CountUpStep1 (0.025f, nCountUpTo, nCountBy, 1));
			} else if (nCountStep == 1) {
				StartCoroutine (CountUpStep1 (0.001f, nCountUpTo, nCountBy, 2));
			} else if (nCountStep == 2) {
				StartCoroutine (CountUpStep1 (0.0005f, nCountUpTo, nCountBy, 3));
			} else if (nCountStep == 3) {
				StartCoroutine (CountUpStep1 (0.0001f, nCountUpTo, nCountBy, 4));
			} else if (nCountStep == 4) {	
				StartCoroutine (CountUpStep1 (0.00001f, nCountUpTo, nCountBy, 6));
			} else if (nCountStep >= 5) {
				// Stage 5 or beyond snaps the label to the exact total with thousands separators,
				// e.g. 12345 shows as 12,345, so the display ends on the win whatever the counter
				// reached.
				lbl_totalgold.text = "" + nCountUpTo.ToString ("#,##0");
				
				btn_continue.SetActive (true);
				bRunning = false;
				
				// Halts every tick chain and pending Delay on this component, ending the count.
				StopAllCoroutines ();
			}
			
		}
	}
	
	//========= Delay Coroutine =========
	IEnumerator Delay(float dTime, int nCountUpTo) {
		yield return new WaitForSeconds (dTime);
		
		if (bRunning) {
			fTotalTime = 0;
			// Advancing on a timer means a large total still finishes after about five seconds
			// even if the ticks never reach their thresholds; each stage sets a higher loop pitch,
			// 1.5 up to 2.1, and stage 5 swaps to a one-shot crowd clip.
			nCountStep += 1;

			//Add sound increments here
			if (nCountStep == 1) {
				string sSoundToLoad = "Audio/SlotBop/Winner_Loop";
				AudioClip Temp_Player_Audio = (AudioClip)Resources. Load(sSoundToLoad);
				sound_loopingwin.clip = Temp_Player_Audio;
				sound_loopingwin.loop = true;
				sound_loopingwin.pitch = 1.5f;
				sound_loopingwin.volume = 1f;
				sound_loopingwin.Play();
				nCountBy = 1;
			} else if (nCountStep == 2) {
				string sSoundToLoad = "Audio/SlotBop/Winner_Loop";
				AudioClip Temp_Player_Audio = (AudioClip)Resources. Load(sSoundToLoad);
				sound_loopingwin.clip = Temp_Player_Audio;
				sound_loopingwin.loop = true;
				sound_loopingwin.pitch = 1.7f;
				sound_loopingwin.volume = 1f;
				sound_loopingwin.Play();
				nCountBy = 1;
			} else if (nCountStep == 3) {
				string sSoundToLoad = "Audio/SlotBop/Winner_Loop";
				AudioClip Temp_Player_Audio = (AudioClip)Resources. Load(sSoundToLoad);
				sound_loopingwin.clip = Temp_Player_Audio;
				sound_loopingwin.loop = true;
				sound_loopingwin.pitch = 1.9f;
				sound_loopingwin.volume = 1f;
				sound_loopingwin.Play();
				nCountBy = 3;
			} else if (nCountStep == 4) {
				string sSoundToLoad = "Audio/SlotBop/Winner_Loop";
				AudioClip Temp_Player_Audio = (AudioClip)Resources. Load(sSoundToLoad);
				sound_loopingwin.clip = Temp_Player_Audio;
				sound_loopingwin.loop = true;
				sound_loopingwin.pitch = 2.1f;
				sound_loopingwin.volume = 1f;
				sound_loopingwin.Play();
				nCountBy = 2;
			} else if (nCountStep == 5) {
				string sSoundToLoad = "Audio/SlotBop/Winner_Succes_Crowd";
				AudioClip Temp_Player_Audio = (AudioClip)Resources. Load(sSoundToLoad);
				sound_loopingwin.clip = Temp_Player_Audio;
				sound_loopingwin.loop = false;
				sound_loopingwin.pitch = 1f;
				sound_loopingwin.volume = 1f;
				sound_loopingwin.Play();
				nCountBy = 5;
			}

			DoCountUp (nCountUpTo, nCountBy);
			// Reschedules itself; once DoCountUp has finished, bRunning is false and this last
			// Delay exits without changing anything.
			StartCoroutine (Delay (1f, nCountUpTo));
		}

				
	}
	
	/// <summary>
	/// One counter tick: waits dTime, adds nCountBy, then either ends the stage when the counter
	/// reaches 0.15 × nFactor of the total or updates the label and starts itself again with the
	/// same arguments. Waits shorter than a frame resume on a later frame, so late stages add about
	/// one step per frame.
	/// </summary>
	IEnumerator CountUpStep1(float dTime, int nCountUpTo, int nCountBy, int nFactor) {
		yield return new WaitForSeconds (dTime);
		
		nCounterValue += nCountBy;
		// The comparison is done in double; with a total of 0 the threshold is 0, so the first
		// tick ends each stage at once.
		if (nCounterValue >= (nCountUpTo * 0.15) * nFactor ) {
			nCountStep += 1;
			// Resets the local step size; the branch below picks the size for the new stage, which
			// is passed on through DoCountUp.
			nCountBy = 1;
			
			if (nCountStep == 1) {
				string sSoundToLoad = "Audio/SlotBop/Winner_Loop";
				AudioClip Temp_Player_Audio = (AudioClip)Resources. Load(sSoundToLoad);
				sound_loopingwin.clip = Temp_Player_Audio;
				sound_loopingwin.loop = true;
				sound_loopingwin.pitch = 1.5f;
				sound_loopingwin.volume = 1f;
				sound_loopingwin.Play();
				nCountBy = 1;
			} else if (nCountStep == 2) {
				string sSoundToLoad = "Audio/SlotBop/Winner_Loop";
				AudioClip Temp_Player_Audio = (AudioClip)Resources. Load(sSoundToLoad);
				sound_loopingwin.clip = Temp_Player_Audio;
				sound_loopingwin.loop = true;
				sound_loopingwin.pitch = 1.7f;
				sound_loopingwin.volume = 1f;
				sound_loopingwin.Play();
				nCountBy = 1;
			} else if (nCountStep == 3) {
				string sSoundToLoad = "Audio/SlotBop/Winner_Loop";
				AudioClip Temp_Player_Audio = (AudioClip)Resources. Load(sSoundToLoad);
				sound_loopingwin.clip = Temp_Player_Audio;
				sound_loopingwin.loop = true;
				sound_loopingwin.pitch = 1.9f;
				sound_loopingwin.volume = 1f;
				sound_loopingwin.Play();
				nCountBy = 3;
			} else if (nCountStep == 4) {
				string sSoundToLoad = "Audio/SlotBop/Winner_Loop";
				AudioClip Temp_Player_Audio = (AudioClip)Resources. Load(sSoundToLoad);
				sound_loopingwin.clip = Temp_Player_Audio;
				sound_loopingwin.loop = true;
				sound_loopingwin.pitch = 2.1f;
				sound_loopingwin.volume = 1f;
				sound_loopingwin.Play();
				nCountBy = 2;
			} else if (nCountStep == 5) {
				string sSoundToLoad = "Audio/SlotBop/Winner_Succes_Crowd";
				AudioClip Temp_Player_Audio = (AudioClip)Resources. Load(sSoundToLoad);
				sound_loopingwin.clip = Temp_Player_Audio;
				sound_loopingwin.loop = false;
				sound_loopingwin.pitch = 1.0f;
				sound_loopingwin.volume = 1f;
				sound_loopingwin.Play();
				nCountBy = 5;
			}

			DoCountUp(nCountUpTo, nCountBy);
		} else {
			// Below the threshold the label shows the running value with thousands separators
			// before the next tick.
			lbl_totalgold.text = "" + nCounterValue.ToString ("#,##0");
			StartCoroutine(CountUpStep1(dTime, nCountUpTo, nCountBy, nFactor));
		}
		
		
	}
	
}
