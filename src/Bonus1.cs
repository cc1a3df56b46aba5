using UnityEngine;

/// <summary>
/// The bonus that three or more bonus symbols on a payline start. It draws a prize and hands it to
/// the BigWinCounterBonus window, whose continue button pays it and ends the bonus. Its object
/// stays active until then, which holds the machine: no spin and no free spin while it is.
/// </summary>
public class Bonus1 : MonoBehaviour {

	public SlotMachine main_game_code;

	public void StartBonus(int nBet)
	{
		GameObject obj_window = main_game_code.obj_bigwincounterbonus;
		BigWinCounterBonus window_code = main_game_code.bigwincounterbonus_code;

		// The prize is the bet handed in (the line bet) times a whole multiplier from 25 to 100,
		// that is 1 to 4 times the total bet.
		int nPrize = nBet * Random.Range (25, 101);

		// Reopen the window, so that a count still running there (the free spins total) stops.
		obj_window.SetActive (false);
		obj_window.SetActive (true);
		window_code.ShowCountup (nPrize);
		window_code.bAwardGoldShown = true;
	}

	void Update()
	{
		// The window's continue has paid the prize.
		if (main_game_code.bBonus1Active == false) {
			gameObject.SetActive (false);
		}
	}
}
