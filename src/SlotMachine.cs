/*
 * Runs both the casino lobby and a five-reel, 25-line slot level from one MonoBehaviour, and
 * bLobby chooses which. Start reads the FileIO save and repairs its string fields. It then fills
 * the rank table and monetization flags, and either sets up the lobby (jackpot labels, music, ads,
 * tournament lock) or builds the reels with InitArena and loads gold or a tournament record. A
 * spin runs Spin, then DoRoll, which staggers the reel stops through RepeatAction coroutines, then
 * FindMatch 2.2 seconds later. FindMatch charges the bet or uses a free spin, scores the paylines
 * from PayData, pays out, lights winning lines and may chain the next spin. These steps share
 * money, betIndex, the free-spin counters and the bonus flags in that order, and the save is
 * reloaded before most writes; tournament mode adds server polling every 15 seconds and ends when
 * pulls or funds run out.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;
using Holoville.HOTween.Core;

/// <summary>
/// Fields are mostly inspector references (sounds, labels, payline badges, highlight segments,
/// leaderboard places) plus runtime state for reels, betting, bonuses and tournaments; Start fills
/// the rank table and copies the symbol indices from PayData.
/// </summary>
public class SlotMachine : MonoBehaviour
{
	//detect if we should send first time experience
	public GameObject obj_firsttimeuserbonus;
	/// <summary>
	/// The first-time panels are opened by Start (rank below 1 in the lobby) and by
	/// ShowPlatinumPromo, and closed by the two close buttons.
	/// </summary>
	public GameObject obj_firsttimeuserexperience;
	/// <summary>
	/// Store list inside the shop HUD; it is hidden while a first-time or promo panel takes its
	/// place.
	/// </summary>
	public GameObject obj_storebase;

	//threshold for wins
	public float fSlotThreshold;

	//total number of spins
	public int nTotalSpins;
	/// <summary>
	/// nTotalSpins counts spins scored in this level and is sent by BtnLobby;
	/// nSpinCounterForThreshold counts up to 10 between ResetThreshold calls, which set
	/// fSlotThreshold above to a fraction such as 0.25 or to a positive server value.
	/// </summary>
	public int nSpinCounterForThreshold;

	//bonus code
	public GameObject bottom_window_center;
	/// <summary>
	/// Separate source for the scatter drumroll and the success stings, so they can overlap reel
	/// stop sounds; each roll start and each FindMatch stops it.
	/// </summary>
	public AudioSource obj_sfx_bonus;
	/// <summary>
	/// True from a bonus-symbol hit until the next FindMatch; DoRoll refuses to roll while it is
	/// set.
	/// </summary>
	public bool bBonus1Active;
	/// <summary>
	/// Bonus-game script, started by DelayBonus1 with the per-line bet.
	/// </summary>
	public Bonus1 obj_bonus1_code;
	public GameObject obj_bonus1;
	/// <summary>
	/// Monster-win count-up; while its object is active, Spin and the chained spin in FindMatch
	/// hold off.
	/// </summary>
	public MonsterWinCounter monsterwin_code;
	public BigWinCounterBonus bigwincounterbonus_code;
	public GameObject obj_bigwincounterbonus;

	/// <summary>
	/// Allows one bonus-game trigger per spin and suppresses the monster-win count-up on that spin;
	/// DoRoll clears it.
	/// </summary>
	public bool bBonus1Hit;
	public GameObject obj_progressivewin;

	//counters for simulating hit of bonus1 or bonus2 or progressive slot
	public int nProgressiveCounter;
	/// <summary>
	/// Per-spin counters cleared by DoRoll; nProgressiveCounter grows by at most one per reel as
	/// the reels stop.
	/// </summary>
	public int nBonus1Counter;
	public int nBonus2Counter;


	//sound files for slot spin hit
	public AudioClip sound_scatter_simplehit_1;
	public AudioClip sound_scatter_simplehit_2;
	public AudioClip sound_scatter_fullhit;
	public AudioClip sound_scatter_success_sound;
	public AudioClip sound_bonus1_simplehit_1;
	public AudioClip sound_bonus1_simplehit_2;
	public AudioClip sound_bonus1_fullhit;
	public AudioClip sound_bonus1_success_sound;
	public AudioClip sound_bonus2_simplehit_1;
	public AudioClip sound_bonus2_simplehit_2;
	public AudioClip sound_bonus2_fullhit;
	public AudioClip sound_bonus2_success_sound;
	public AudioClip sound_progressive_simplehit_1;
	public AudioClip sound_progressive_simplehit_2;
	public AudioClip sound_progressive_simplehit_3;
	public AudioClip sound_progressive_simplehit_4;
	public AudioClip sound_progressive_success_sound;


	public AudioClip sBGMusicStopped;
	public AudioClip sBGMusicWhileRolling;
	public AudioClip sBGMusicBonusRound;
	public AudioClip sBGSFXDrumrollForBonus;
	public AudioClip sBGSFXForFindingBonusItem1;
	public AudioClip sBGSFXForFindingBonusItem2;
	public AudioClip sBGSFXForFindingBonusItem3;
	public AudioClip sBGSFXForFindingBonusAlmostSuccess_1;
	public AudioClip sBGSFXForFindingBonusAlmostSuccess;
	public AudioClip sBGSFXAfterFindingThreeBonusItems;
	public AudioClip sBGSFXStartingSpin;
	public AudioClip sBGSFXEndOfBonusRound;
	public AudioClip sBGSFXBigWin;
	public AudioClip sBGSFXMonsterWin;

	public UILabel lbl_progressive_text_1;
	public UILabel lbl_progressive_text_2;
	public UILabel lbl_progressive_text_3;
	public UILabel lbl_progressive_text_4;
	public UILabel lbl_progressive_text_5;
	public UILabel lbl_progressive_text_6;
	//core variables for app
	public int nLevelID;
	/// <summary>
	/// Jackpot label for this level, counted up by DelayActionShowProgressive; nLevelID above picks
	/// which stored amount it shows, 1-based in a level and 0 in the lobby.
	/// </summary>
	public UILabel lbl_progressive_text;
	/// <summary>
	/// Set to 6 in Start; the progressive store in sVar51 is kept at exactly this many id~amount
	/// pairs.
	/// </summary>
	public int nTotalGameLevels;

	public GameObject obj_paytable;

	public GameObject btn_maxbet;
	public GameObject btn_bet;

	public GameObject btn_autospin_true;
	public GameObject btn_autospin_false;

	/// <summary>
	/// Payline badges 1 to 25; payline 1 has a second badge, _b, and both pulse together.
	/// </summary>
	public GameObject payline_num1;
	public GameObject payline_num1_b;
	public GameObject payline_num2;
	public GameObject payline_num3;
	public GameObject payline_num4;
	public GameObject payline_num5;
	public GameObject payline_num6;
	public GameObject payline_num7;
	public GameObject payline_num8;
	public GameObject payline_num9;
	public GameObject payline_num10;
	public GameObject payline_num11;
	public GameObject payline_num12;
	public GameObject payline_num13;
	public GameObject payline_num14;
	public GameObject payline_num15;
	public GameObject payline_num16;
	public GameObject payline_num17;
	public GameObject payline_num18;
	public GameObject payline_num19;
	public GameObject payline_num20;
	public GameObject payline_num21;
	public GameObject payline_num22;
	public GameObject payline_num23;
	public GameObject payline_num24;
	public GameObject payline_num25;

	//lines
	public GameObject line_02;
	/// <summary>
	/// Highlight segments named line_ plus two digits, some with a direction suffix; FindMatch
	/// turns on a fixed set per winning payline and ResetGridAndLines hides them all.
	/// </summary>
	public GameObject line_02_R2;
	public GameObject line_02_D2;
	public GameObject line_02_indicator;
	public GameObject line_12;
	public GameObject line_12_R2;
	public GameObject line_12_D2;
	public GameObject line_12_U1;
	public GameObject line_12_R1;
	public GameObject line_12_indicator;
	public GameObject line_22;
	public GameObject line_22_R2;
	public GameObject line_22_D2;
	public GameObject line_22_U1;
	public GameObject line_22_R1;
	public GameObject line_22_indicator;
	public GameObject line_32;
	public GameObject line_32_R2;
	public GameObject line_32_D2;
	public GameObject line_32_U1;
	public GameObject line_32_R1;
	public GameObject line_32_indicator;
	public GameObject line_42;
	public GameObject line_42_U1;
	public GameObject line_42_R1;
	public GameObject line_42_indicator;
	public GameObject line_01;
	public GameObject line_01_U2;
	public GameObject line_01_R2;
	public GameObject line_01_D2;
	public GameObject line_01_indicator;
	public GameObject line_11;
	public GameObject line_11_D1;
	public GameObject line_11_U2;
	public GameObject line_11_R2;
	public GameObject line_11_D2;
	public GameObject line_11_U1;
	public GameObject line_11_R1;
	public GameObject line_11_indicator;
	public GameObject line_21;
	public GameObject line_21_D1;
	public GameObject line_21_U2;
	public GameObject line_21_R2;
	public GameObject line_21_D2;
	public GameObject line_21_U1;
	public GameObject line_21_R1;
	public GameObject line_21_indicator;
	public GameObject line_31;
	public GameObject line_31_D1;
	public GameObject line_31_U2;
	public GameObject line_31_R2;
	public GameObject line_31_D2;
	public GameObject line_31_U1;
	public GameObject line_31_R1;
	public GameObject line_31_indicator;
	public GameObject line_41;
	public GameObject line_41_D1;
	public GameObject line_41_U1;
	public GameObject line_41_R1;
	public GameObject line_41_indicator;
	public GameObject line_00;
	public GameObject line_00_U2;
	public GameObject line_00_R2;
	public GameObject line_00_indicator;
	public GameObject line_10;
	public GameObject line_10_D1;
	public GameObject line_10_U2;
	public GameObject line_10_R2;
	public GameObject line_10_R1;
	public GameObject line_10_indicator;
	public GameObject line_20;
	public GameObject line_20_D1;
	public GameObject line_20_U2;
	public GameObject line_20_R2;
	public GameObject line_20_R1;
	public GameObject line_20_indicator;
	public GameObject line_30;
	public GameObject line_30_D1;
	public GameObject line_30_U2;
	public GameObject line_30_R2;
	public GameObject line_30_R1;
	public GameObject line_30_indicator;
	public GameObject line_40;
	public GameObject line_40_D1;
	public GameObject line_40_R1;
	public GameObject line_40_indicator;

	//	for tournament positions page
	public UITexture texture_players_card;

	public GameObject obj_messages_button;
	public GameObject obj_lock_tournament;
	public UILabel lbl_tournament_button_text;
	public GameObject obj_messages_indicator;

	//bonus multiplier for bonus round
	public int nBonusMultiplier;
	/// <summary>
	/// Free-spin win multiplier is 2 at the start of a round, rises by 1 per scatter retrigger and
	/// returns to 2 when the round ends; bBonusMusicPlaying makes the bonus music start only once
	/// per round.
	/// </summary>
	public bool bBonusMusicPlaying;
	/// <summary>
	/// Set when a rank reward is claimed so the bet cap is applied again once the reels are idle.
	/// </summary>
	public bool bRankIncreased;


	//	for removing ads and unlocking other games this iap product
	public GameObject obj_restore_purchases;
	/// <summary>
	/// Read by the shop after BtnOpenShopAndBuyPromoRESTORE sets it.
	/// </summary>
	public bool bRestorePurchases;


	//players scores
	public int nScorePlayer1;
	/// <summary>
	/// Scores of the other players from the last leaderboard reply, parsed with a default of 0.
	/// </summary>
	public int nScorePlayer2;
	public int nScorePlayer3;
	public int nScorePlayer4;
	public int nScorePlayer5;
	public int nScorePlayer6;
	public int nScorePlayer7;
	public int nScorePlayer8;
	/// <summary>
	/// Gate for SetPositions: true when a new 15-second poll may be scheduled.
	/// </summary>
	public bool bGetPositions;

	//var for score
	public UILabel lbl_tournament_score;
	/// <summary>
	/// Sum of all payouts in this tournament session, free spins included; shown on screen, posted
	/// to the server and used for the player's own row.
	/// </summary>
	public int nTotalScoreTournament;


	public GameObject btn_buy_object;
	public GameObject obj_main_message_tournament;
	public UILabel lbl_main_message_tournament;
	/// <summary>
	/// Word used for tournament turns in labels and the final message, set to "PULLS" in Start.
	/// </summary>
	public string sNameOfTurns;

	//tournament place objects
	public GameObject tournament_object;
	/// <summary>
	/// Turn counter background and label, hidden while the reels spin.
	/// </summary>
	public GameObject obj_base_tournament_data_bg;
	public UILabel lbl_base_tournament_data;
	public GameObject place_1;
	public GameObject place_2;
	public GameObject place_3;
	public GameObject place_4;
	public GameObject place_5;
	public GameObject place_6;
	public GameObject place_7;
	public UISprite place_1_background;
	public UILabel place_1_username;
	public UITexture place_1_avatar;
	public UILabel place_1_score;
	public UISprite place_2_background;
	public UILabel place_2_username;
	public UITexture place_2_avatar;
	public UILabel place_2_score;
	public UISprite place_3_background;
	public UILabel place_3_username;
	public UITexture place_3_avatar;
	public UILabel place_3_score;
	public UISprite place_4_background;
	public UILabel place_4_username;
	public UITexture place_4_avatar;
	public UILabel place_4_score;
	public UISprite place_5_background;
	public UILabel place_5_username;
	public UITexture place_5_avatar;
	public UILabel place_5_score;
	public UISprite place_6_background;
	public UILabel place_6_username;
	public UITexture place_6_avatar;
	public UILabel place_6_score;
	public UISprite place_7_background;
	public UILabel place_7_username;
	public UITexture place_7_avatar;
	public UILabel place_7_score;
	public UILabel place_7_position_text;
	/// <summary>
	/// Copied from sVar34 at level start and written into the saved result by TournamentCompleted.
	/// </summary>
	public string sTournamentID;

	//var for tournament mode
	public bool bTournamentMode;
	/// <summary>
	/// Stake and remaining pulls parsed from the level~turns~gold record; bTournamentMode above is
	/// true when the level opened with sVar33 "true", and in that mode money is not written to
	/// TotalGold.
	/// </summary>
	public int nTournamentGold;
	public int nTournamentTurns;

	public InterstitialSystem main_interstitial_system;

	//backdrop location
	public bool bLobby;
	/// <summary>
	/// With bLobby true (an inspector flag), Update moves this backdrop in step with the level
	/// scroll view.
	/// </summary>
	public GameObject obj_backdrop;
	public UIScrollView scrollview_levels;


	//bools to check state of app
	public bool bLevelUnlocked;
	public LobbySystem main_lobby_system;
	public GameObject window_exit_confirmation;

	//main object for shop in level
	public ShopSystem main_shop_script;
	public GameObject obj_main_ngui_hud;
	public GameObject obj_shop_hud;
	public GameObject upgrade_fx;

	//ranks for player and gold amounts
	//ranks and bet increase levels
	public int nTotalRanks;
	/// <summary>
	/// Gold paid per rank when a rank-up is claimed: rank 6 gives 600.
	/// </summary>
	public int nRankBonusMultiplier;
	/// <summary>
	/// Rank thresholds and reward gold, filled in Start: reaching rank nRank_k raises the bet-index
	/// cap to k + 1 (at most 13), and the rank-up panel shows nRankGold_k.
	/// </summary>
	public int nRank_1;
	public int nRankGold_1;
	public int nRank_2;
	public int nRankGold_2;
	public int nRank_3;
	public int nRankGold_3;
	public int nRank_4;
	public int nRankGold_4;
	public int nRank_5;
	public int nRankGold_5;
	public int nRank_6;
	public int nRankGold_6;
	public int nRank_7;
	public int nRankGold_7;
	public int nRank_8;
	public int nRankGold_8;
	public int nRank_9;
	public int nRankGold_9;
	public int nRank_10;
	public int nRankGold_10;
	public int nRank_11;
	public int nRankGold_11;
	public int nRank_12;
	public int nRankGold_12;
	public int nRank_13;
	public int nRankGold_13;
	public GameObject obj_rankincrease;
	public UILabel lbl_rankincrease_collectupgrade_title;
	public UILabel lbl_rankincrease_maxbetvalue;
	public UILabel lbl_rankincrease_gold;
	public UILabel lbl_rankincrease_amount;

	//alert counters
	public int nTotalSlotBarrelsStopped;
	/// <summary>
	/// The stop callback takes its reel index from this count: the k-th stop is treated as reel k -
	/// 1, so reels must stop left to right.
	/// </summary>
	public int nBaseXCounter;
	/// <summary>
	/// Reels showing a scatter this spin, at most one per reel; nTotalSlotBarrelsStopped above
	/// counts reels stopped so far for the near-miss sounds.
	/// </summary>
	public int nTotalScatterFound;
	public int nTotalScatterFoundReset;

	//indicator gefx
	public GameObject fx_bonuswin;
	public GameObject icon_gold;
	public GameObject fx_basicwin;
	public GameObject fx_bigwin;
	/// <summary>
	/// Gold from free-spin wins, held for the count-up shown when the round ends.
	/// </summary>
	public int nTotalGoldBonusRound;

	//alert messagebox
	public UILabel lbl_messagebox;

	//spin status
	public GameObject fx_freespins;
	public GameObject fx_win;
	public GameObject icon_rank;
	public GameObject fx_rank;
	public GameObject btn_spin;
	/// <summary>
	/// True from DoRoll until FindMatch; Spin's music and rank block and the autospin button check
	/// it.
	/// </summary>
	public bool bIsSpinning;

	//ranking
	public int nRank;
	/// <summary>
	/// Rank display; nRank above holds the rank loaded at scene start.
	/// </summary>
	public UILabel lbl_nRank;
	public UIProgressBar prg_nRank;
	public UILabel lbl_nRankMessage;

	//single slot machine annoucement
	public FileIO file;

	/// <summary>
	/// Free-spin state: the bet is not charged or checked, wins are multiplied and the buttons stay
	/// hidden.
	/// </summary>
	public bool bBonusRound;

	//audios
	public AudioSource obj_sfx3;
	/// <summary>
	/// Three effect sources plus music; obj_sfx3 plays scatter hits and rank sounds, obj_sfx plays
	/// progressive hits and win stings.
	/// </summary>
	public AudioSource obj_sfx2;
	public AudioSource obj_sfx;
	public AudioSource obj_bgmusic;
	public UILabel moneyLabel;
	public UILabel betLabel;

	public GameObject cellItemPrefab;
	public GameObject payItemPrefab;

	/// <summary>
	/// Reel transforms left to right, built by InitArena; each receives the RollCells messages
	/// during a roll.
	/// </summary>
	Transform[] lines;
	/// <summary>
	/// Every Tile component under the machine, gathered once after the reels are built.
	/// </summary>
	public Tile[] items;

	/// <summary>
	/// While true, FindMatch schedules the next spin after the win display.
	/// </summary>
	public bool isAuto;

	public AudioSource spinSound;
	public AudioSource stopSound;
	public AudioSource cashSound;

	public HighlightLine highlightLine;

	/// <summary>
	/// Line scripts per reel: lineList[x].items[y] is reel x, tile y, and tiles 2 to 4 form the
	/// scored 3x5 window.
	/// </summary>
	Line[] lineList;

	/// <summary>
	/// Index into PayData.betting; the rank rules clamp it or wrap it back to 0.
	/// </summary>
	int betIndex = 0;
	/// <summary>
	/// Balance shown and spent in this scene; outside tournaments SetMoney also writes it to
	/// TotalGold.
	/// </summary>
	public double money = 0;
	public double tweenMoney = 0;
	public GameObject fxTitleObject;

	PayTable payTable;

	/// <summary>
	/// Symbol indices copied from PayData in Start, so tile types can be compared in FindMatch and
	/// the stop callbacks.
	/// </summary>
	int totalSymbols;
	int scatterIndex;
	int wildIndex;
	int progressiveIndex;
	int bonus1Index;
	int bonus2Index;
	/// <summary>
	/// Free spins still owed; above 0, the next FindMatch is a free spin rather than a paid one.
	/// </summary>
	int totalFreeSpins;

	/// <summary>
	/// x is the spacing between reels and y the spacing between tiles along z.
	/// </summary>
	public Vector3 cellSize = new Vector3(1.6f, 1.4f, 1f);
	public Vector3 cellScale = new Vector3(1.4f, 1f, 1.4f);
	/// <summary>
	/// Five reels of seven tiles and 25 paylines; bet and totalBet are the per-line and total
	/// stake, 1 and 25 until SetBet runs.
	/// </summary>
	int totalLine = 5;
	int totalCell = 7;
	int lanes = 25;
	int bet = 1;
	int totalBet = 25;

	/// <summary>
	/// False during the 2.2 seconds between DoRoll and FindMatch; Spin and ToggleAuto do not roll
	/// while it is false.
	/// </summary>
	bool isInput = true;

	public string sGameName;
	public string sGameNameForServer;

	/// <summary>
	/// Names under Audio/ loaded through Resources for the rank-up, reward and out-of-gold sounds.
	/// </summary>
	public string sBGSFXPlayerRankIncrease = "Succes_Classic_00";
	public string sBGSFXPlayerRankIncreaseRewardGold = "Event_Money_01";
	public string sBGSFXOutOfGoldError = "error_main";

	/// <summary>
	/// Chosen in Start; one of iap_ads, iap_noads, noiap_ads or noiap_noads decides the IAP and ad
	/// flags.
	/// </summary>
	public string sMonetizationType;
	public bool bShowAd;
	public bool bShowIAP;
	public ELANNotification notification_object;

	/// <summary>
	/// Parallel lists for one spin's winning lines: payline index, symbol type, and number of
	/// symbols matched.
	/// </summary>
	List<int> bingoList;
	List<int> typeList;
	List<int> countList;
	/// <summary>
	/// Which winning line DisplayHighlight shows next; ClearHighlight sets it back to 0.
	/// </summary>
	int highlightCounter;
	bool isHighlight;

	/// <summary>
	/// Fills the six lobby jackpot labels from the '~'-separated store in file.sVar51, where level
	/// n's amount sits at index 2n - 1: with "1~100000~2~100250", level 2 reads index 3 and shows
	/// 100,250. nLevelID is used as a cursor here, which is why Start sets it to 0 right after this
	/// call. Start pads the store to six pairs before this runs; level 6 still falls back to
	/// 100,000 when fewer than six pairs are found.
	/// </summary>
	void UpdateLobbyProgressives()
	{
		if(bLobby == true)
		{
//			load the file
			file.LoadGameData();

//			separate the values between markers
			string sItem = file.sVar51;
			string[] sResult = null;
			char[] SplitChar = new char[] {
				'~'
			};
			sResult = sItem.Split (SplitChar);
//			update the displays
			nLevelID = 1;
			lbl_progressive_text_1.text = int.Parse (sResult [nLevelID * 2 - 1]).ToString ("#,##0");
			nLevelID = 2;
			lbl_progressive_text_2.text = int.Parse (sResult [nLevelID * 2 - 1]).ToString ("#,##0");
			nLevelID = 3;
			lbl_progressive_text_3.text = int.Parse (sResult [nLevelID * 2 - 1]).ToString ("#,##0");
			nLevelID = 4;
			lbl_progressive_text_4.text = int.Parse (sResult [nLevelID * 2 - 1]).ToString ("#,##0");
			nLevelID = 5;
			lbl_progressive_text_5.text = int.Parse (sResult [nLevelID * 2 - 1]).ToString ("#,##0");
			// Length / 2 is the number of id~amount pairs; integer division drops an unpaired
			// trailing field.
			if ((sResult.Length / 2) >= 6) {
				nLevelID = 6;
				lbl_progressive_text_6.text = int.Parse (sResult [nLevelID * 2 - 1]).ToString ("#,##0");
			} else {
				int nDefaultAmount = 100000;
				lbl_progressive_text_6.text = nDefaultAmount.ToString ("#,##0");
			}
		}
	}

	/// <summary>
	/// Raises the current level's jackpot by one twenty-fifth of the total bet and writes the whole
	/// store back, renumbering the ids 1..n in order. With nTotalBet 250 and a stored 100000, the
	/// new amount is 100010. The level's label then counts up to it one unit per second.
	/// </summary>
	public void AddToProgressiveAndShow(int nTotalBet)
	{
		//		load the file
		file.LoadGameData();

		//		separate the values between markers
		string sItem = file.sVar51;
		string[] sResult = null;
		char[] SplitChar = new char[] {
			'~'
		};
		sResult = sItem.Split (SplitChar);

		int nFinalValue = 100000;
		if ((sResult.Length / 2) >= nLevelID) {
			nFinalValue = int.Parse (sResult [nLevelID * 2 - 1]);
		}
		// Integer division: a total bet below 25 adds nothing, and 250 adds 10.
		int nFinalValueWithBet = nFinalValue + (nTotalBet / 25);

		string sFinalResult = string.Empty;
		// Rebuilds the string pair by pair; the pair at nLevelID - 1 gets the new amount, the
		// others keep theirs, and the first pair opens the string without a leading '~'.
		for (int nParseData = 0; nParseData < (sResult.Length / 2); nParseData++) {
			{
				if (nParseData == nLevelID - 1) {
					if (nParseData == 0) {
						sFinalResult = (1) + "~" + nFinalValueWithBet;
					} else {
						// The left operand is already a string, so the char '~' and the numbers
						// are appended as text, not added.
						sFinalResult = sFinalResult + '~' + nLevelID + '~' + nFinalValueWithBet;
					}
				} else {
					if (nParseData == 0) {
						sFinalResult = (1) + "~" + sResult [nParseData * 2 + 1];
					} else {
						sFinalResult = sFinalResult + '~' + (nParseData+1) + '~' + sResult [nParseData * 2 + 1];
					}
				}
			}
		}
		file.sVar51 = sFinalResult;
		file.SaveGameData ();

		// The label count-up starts after one second and goes on from whatever the label shows
		// now.
		StartCoroutine(DelayActionShowProgressive(1, nFinalValueWithBet));
	}

	/// <summary>
	/// After dTime seconds, opens the bonus game and gives it its starting value (FindMatch passes
	/// the per-line bet), then shows bottom_window_center again, which FindMatch hid when the bonus
	/// was hit.
	/// </summary>
	IEnumerator DelayBonus1(float dTime, int nTotalScoreIn)
	{
		yield return new WaitForSeconds (dTime);
		obj_bonus1.SetActive (true);
		obj_bonus1_code.StartBonus (nTotalScoreIn);
		bottom_window_center.SetActive (true);
	}

	/// <summary>
	/// Shows the jackpot window after the delay unless it is already open, and restores the bottom
	/// panel that FindMatch hid.
	/// </summary>
	IEnumerator DelayProgressive(float dTime)
	{
		yield return new WaitForSeconds (dTime);
		if (obj_progressivewin.activeSelf == false) {
			obj_progressivewin.SetActive (true);
		}
		bottom_window_center.SetActive (true);
	}

	//repeat action callback function call
	IEnumerator DelayActionShowProgressive (float dTime, int nEndNumber)
	{
		// Raises the jackpot label by exactly 1 per step, one second apart, until it reaches
		// nEndNumber, so a rise of 10 takes about 10 seconds. Each step starts a new coroutine,
		// and every spin starts another chain that stops when the label reaches its own target.
		yield return new WaitForSeconds (dTime);
		// AllowThousands accepts the group separators written by the "#,##0" format, in the
		// current culture.
		int nCurrentValue = int.Parse (lbl_progressive_text.text, System.Globalization.NumberStyles.AllowThousands);
		if (nCurrentValue < nEndNumber) {
			int nNewValue = nCurrentValue + 1;
			lbl_progressive_text.text = nNewValue.ToString("#,##0");
			StartCoroutine(DelayActionShowProgressive(1f, nEndNumber));
		}
	}

	/// <summary>
	/// Loads the current level's jackpot from file.sVar51 into the level label; nLevelID 3 reads
	/// index 5. When the level is beyond both the stored pairs and level 5, it shows 100,000.
	/// </summary>
	public void ShowProgressive()
	{
		//		load the file

		file.LoadGameData();

		//		separate the values between markers
		string sItem = file.sVar51;
		string[] sResult = null;
		char[] SplitChar = new char[] {
			'~'
		};
		sResult = sItem.Split (SplitChar);
		//		update the displays

		if ((sResult.Length / 2) >= nLevelID) {
			int nFinalValue = int.Parse (sResult [nLevelID * 2 - 1]);
			lbl_progressive_text.text = nFinalValue.ToString ("#,##0");
		} else if (((sResult.Length / 2) <= 5) && (nLevelID <= 5)) {
			int nFinalValue = int.Parse (sResult [nLevelID * 2 - 1]);
			lbl_progressive_text.text = nFinalValue.ToString ("#,##0");
		} else {
			int nDefaultAmount = 100000;
			lbl_progressive_text.text = nDefaultAmount.ToString ("#,##0");
		}
	}

	void HideAllPayLineNumbers()
	{
		payline_num1.transform.localScale.Set(1f, 1f, 1f);
		payline_num1_b.transform.localScale.Set(1f, 1f, 1f);
		payline_num2.transform.localScale.Set(1f, 1f, 1f);
		payline_num3.transform.localScale.Set(1f, 1f, 1f);
		payline_num4.transform.localScale.Set(1f, 1f, 1f);
		payline_num5.transform.localScale.Set(1f, 1f, 1f);
		payline_num6.transform.localScale.Set(1f, 1f, 1f);
		payline_num7.transform.localScale.Set(1f, 1f, 1f);
		payline_num8.transform.localScale.Set(1f, 1f, 1f);
		payline_num9.transform.localScale.Set(1f, 1f, 1f);
		payline_num10.transform.localScale.Set(1f, 1f, 1f);
		payline_num11.transform.localScale.Set(1f, 1f, 1f);
		payline_num12.transform.localScale.Set(1f, 1f, 1f);
		payline_num13.transform.localScale.Set(1f, 1f, 1f);
		payline_num14.transform.localScale.Set(1f, 1f, 1f);
		payline_num15.transform.localScale.Set(1f, 1f, 1f);
		payline_num16.transform.localScale.Set(1f, 1f, 1f);
		payline_num17.transform.localScale.Set(1f, 1f, 1f);
		payline_num18.transform.localScale.Set(1f, 1f, 1f);
		payline_num19.transform.localScale.Set(1f, 1f, 1f);
		payline_num20.transform.localScale.Set(1f, 1f, 1f);
		payline_num21.transform.localScale.Set(1f, 1f, 1f);
		payline_num22.transform.localScale.Set(1f, 1f, 1f);
		payline_num23.transform.localScale.Set(1f, 1f, 1f);
		payline_num24.transform.localScale.Set(1f, 1f, 1f);
		payline_num25.transform.localScale.Set(1f, 1f, 1f);
	}
	/// <summary>
	/// Stops the looping punch-scale tweens that ShowPayLineNumber left on the 26 badges, then sets
	/// each to unit scale and makes it visible. DoRoll calls this at the start of every spin; the
	/// tweens are stopped first because a running punch tween keeps writing the scale.
	/// </summary>
	void ShowAllPayLineNumbers()
	{
		iTween.Stop(payline_num1);
		iTween.Stop(payline_num1_b);
		iTween.Stop(payline_num2);
		iTween.Stop(payline_num3);
		iTween.Stop(payline_num4);
		iTween.Stop(payline_num5);
		iTween.Stop(payline_num6);
		iTween.Stop(payline_num7);
		iTween.Stop(payline_num8);
		iTween.Stop(payline_num9);
		iTween.Stop(payline_num10);
		iTween.Stop(payline_num11);
		iTween.Stop(payline_num12);
		iTween.Stop(payline_num13);
		iTween.Stop(payline_num14);
		iTween.Stop(payline_num15);
		iTween.Stop(payline_num16);
		iTween.Stop(payline_num17);
		iTween.Stop(payline_num18);
		iTween.Stop(payline_num19);
		iTween.Stop(payline_num20);
		iTween.Stop(payline_num21);
		iTween.Stop(payline_num22);
		iTween.Stop(payline_num23);
		iTween.Stop(payline_num24);
		iTween.Stop(payline_num25);

		payline_num1.transform.localScale = new Vector3(1f, 1f, 1f);
		payline_num1_b.transform.localScale = new Vector3(1f, 1f, 1f);
		payline_num2.transform.localScale = new Vector3(1f, 1f, 1f);
		payline_num3.transform.localScale = new Vector3(1f, 1f, 1f);
		payline_num4.transform.localScale = new Vector3(1f, 1f, 1f);
		payline_num5.transform.localScale = new Vector3(1f, 1f, 1f);
		payline_num6.transform.localScale = new Vector3(1f, 1f, 1f);
		payline_num7.transform.localScale = new Vector3(1f, 1f, 1f);
		payline_num8.transform.localScale = new Vector3(1f, 1f, 1f);
		payline_num9.transform.localScale = new Vector3(1f, 1f, 1f);
		payline_num10.transform.localScale = new Vector3(1f, 1f, 1f);
		payline_num11.transform.localScale = new Vector3(1f, 1f, 1f);
		payline_num12.transform.localScale = new Vector3(1f, 1f, 1f);
		payline_num13.transform.localScale = new Vector3(1f, 1f, 1f);
		payline_num14.transform.localScale = new Vector3(1f, 1f, 1f);
		payline_num15.transform.localScale = new Vector3(1f, 1f, 1f);
		payline_num16.transform.localScale = new Vector3(1f, 1f, 1f);
		payline_num17.transform.localScale = new Vector3(1f, 1f, 1f);
		payline_num18.transform.localScale = new Vector3(1f, 1f, 1f);
		payline_num19.transform.localScale = new Vector3(1f, 1f, 1f);
		payline_num20.transform.localScale = new Vector3(1f, 1f, 1f);
		payline_num21.transform.localScale = new Vector3(1f, 1f, 1f);
		payline_num22.transform.localScale = new Vector3(1f, 1f, 1f);
		payline_num23.transform.localScale = new Vector3(1f, 1f, 1f);
		payline_num24.transform.localScale = new Vector3(1f, 1f, 1f);
		payline_num25.transform.localScale = new Vector3(1f, 1f, 1f);
		payline_num1.SetActive (true);
		payline_num1_b.SetActive (true);
		payline_num2.SetActive (true);
		payline_num3.SetActive (true);
		payline_num4.SetActive (true);
		payline_num5.SetActive (true);
		payline_num6.SetActive (true);
		payline_num7.SetActive (true);
		payline_num8.SetActive (true);
		payline_num9.SetActive (true);
		payline_num10.SetActive (true);
		payline_num11.SetActive (true);
		payline_num12.SetActive (true);
		payline_num13.SetActive (true);
		payline_num14.SetActive (true);
		payline_num15.SetActive (true);
		payline_num16.SetActive (true);
		payline_num17.SetActive (true);
		payline_num18.SetActive (true);
		payline_num19.SetActive (true);
		payline_num20.SetActive (true);
		payline_num21.SetActive (true);
		payline_num22.SetActive (true);
		payline_num23.SetActive (true);
		payline_num24.SetActive (true);
		payline_num25.SetActive (true);
	}
	/// <summary>
	/// Starts an endless 0.5-second punch-scale pulse on the badge for the 1-based payline number;
	/// payline 1 pulses both its badges, and numbers outside 1 to 25 do nothing.
	/// ShowAllPayLineNumbers stops these on the next spin.
	/// </summary>
	void ShowPayLineNumber(int nPayline)
	{
		if(nPayline == 1)
		{
			iTween.PunchScale(payline_num1,iTween.Hash("amount",new Vector3(2f,2f),"time",0.5f,"looptype","loop"));
			iTween.PunchScale(payline_num1_b,iTween.Hash("amount",new Vector3(2f,2f),"time",0.5f,"looptype","loop"));
		}
		if(nPayline == 2)
		{
			iTween.PunchScale(payline_num2,iTween.Hash("amount",new Vector3(2f,2f),"time",0.5f,"looptype","loop"));
		}
		if(nPayline == 3)
		{
			iTween.PunchScale(payline_num3,iTween.Hash("amount",new Vector3(2f,2f),"time",0.5f,"looptype","loop"));
		}
		if(nPayline == 4)
		{
			iTween.PunchScale(payline_num4,iTween.Hash("amount",new Vector3(2f,2f),"time",0.5f,"looptype","loop"));
		}
		if(nPayline == 5)
		{
			iTween.PunchScale(payline_num5,iTween.Hash("amount",new Vector3(2f,2f),"time",0.5f,"looptype","loop"));
		}
		if(nPayline == 6)
		{
			iTween.PunchScale(payline_num6,iTween.Hash("amount",new Vector3(2f,2f),"time",0.5f,"looptype","loop"));
		}
		if(nPayline == 7)
		{
			iTween.PunchScale(payline_num7,iTween.Hash("amount",new Vector3(2f,2f),"time",0.5f,"looptype","loop"));
		}
		if(nPayline == 8)
		{
			iTween.PunchScale(payline_num8,iTween.Hash("amount",new Vector3(2f,2f),"time",0.5f,"looptype","loop"));
		}
		if(nPayline == 9)
		{
			iTween.PunchScale(payline_num9,iTween.Hash("amount",new Vector3(2f,2f),"time",0.5f,"looptype","loop"));
		}
		if(nPayline == 10)
		{
			iTween.PunchScale(payline_num10,iTween.Hash("amount",new Vector3(2f,2f),"time",0.5f,"looptype","loop"));
		}
		if(nPayline == 11)
		{
			iTween.PunchScale(payline_num11,iTween.Hash("amount",new Vector3(2f,2f),"time",0.5f,"looptype","loop"));
		}
		if(nPayline == 12)
		{
			iTween.PunchScale(payline_num12,iTween.Hash("amount",new Vector3(2f,2f),"time",0.5f,"looptype","loop"));
		}
		if(nPayline == 13)
		{
			iTween.PunchScale(payline_num13,iTween.Hash("amount",new Vector3(2f,2f),"time",0.5f,"looptype","loop"));
		}
		if(nPayline == 14)
		{
			iTween.PunchScale(payline_num14,iTween.Hash("amount",new Vector3(2f,2f),"time",0.5f,"looptype","loop"));
		}
		if(nPayline == 15)
		{
			iTween.PunchScale(payline_num15,iTween.Hash("amount",new Vector3(2f,2f),"time",0.5f,"looptype","loop"));
		}
		if(nPayline == 16)
		{
			iTween.PunchScale(payline_num16,iTween.Hash("amount",new Vector3(2f,2f),"time",0.5f,"looptype","loop"));
		}
		if(nPayline == 17)
		{
			iTween.PunchScale(payline_num17,iTween.Hash("amount",new Vector3(2f,2f),"time",0.5f,"looptype","loop"));
		}
		if(nPayline == 18)
		{
			iTween.PunchScale(payline_num18,iTween.Hash("amount",new Vector3(2f,2f),"time",0.5f,"looptype","loop"));
		}
		if(nPayline == 19)
		{
			iTween.PunchScale(payline_num19,iTween.Hash("amount",new Vector3(2f,2f),"time",0.5f,"looptype","loop"));
		}
		if(nPayline == 20)
		{
			iTween.PunchScale(payline_num20,iTween.Hash("amount",new Vector3(2f,2f),"time",0.5f,"looptype","loop"));
		}
		if(nPayline == 21)
		{
			iTween.PunchScale(payline_num21,iTween.Hash("amount",new Vector3(2f,2f),"time",0.5f,"looptype","loop"));
		}
		if(nPayline == 22)
		{
			iTween.PunchScale(payline_num22,iTween.Hash("amount",new Vector3(2f,2f),"time",0.5f,"looptype","loop"));
		}
		if(nPayline == 23)
		{
			iTween.PunchScale(payline_num23,iTween.Hash("amount",new Vector3(2f,2f),"time",0.5f,"looptype","loop"));
		}
		if(nPayline == 24)
		{
			iTween.PunchScale(payline_num24,iTween.Hash("amount",new Vector3(2f,2f),"time",0.5f,"looptype","loop"));
		}
		if(nPayline == 25)
		{
			iTween.PunchScale(payline_num25,iTween.Hash("amount",new Vector3(2f,2f),"time",0.5f,"looptype","loop"));
		}
	}

	/// <summary>
	/// Runs only when a notification object is assigned. On any OS name other than "ios" it cancels
	/// all pending local notifications, including up to four ids saved in sVar44 to sVar47, and
	/// schedules one reminder at 15:00. The new id is saved in sVar44 so the next Start or quit can
	/// cancel it; the iOS branch does nothing.
	/// </summary>
	void OnApplicationQuit()
	{
		if(notification_object != null)
		{
//			load the file
			file.LoadGameData();

			//cancel any notification if app is running
			//is android
			if (file.sOSName != "ios") {
				ELANManager.CancelAllNotifications ();
				ELANManager.CancelRepeatingNotification ();

				// Missing ids become "0" so int.Parse below does not throw; 0 means there is
				// nothing to cancel.
				if (file.sVar44 == null || file.sVar44 == string.Empty) {
					file.sVar44 = "0";
				}
				if (file.sVar45 == null || file.sVar45 == string.Empty) {
					file.sVar45 = "0";
				}
				if (file.sVar46 == null || file.sVar46 == string.Empty) {
					file.sVar46 = "0";
				}
				if (file.sVar47 == null || file.sVar47 == string.Empty) {
					file.sVar47 = "0";
				}

				if (int.Parse (file.sVar44) > 0) {
					ELANManager.CancelLocalNotification (int.Parse (file.sVar44));
				}
				if (int.Parse (file.sVar45) > 0) {
					ELANManager.CancelLocalNotification (int.Parse (file.sVar45));
				}
				if (int.Parse (file.sVar46) > 0) {
					ELANManager.CancelLocalNotification (int.Parse (file.sVar46));
				}
				if (int.Parse (file.sVar47) > 0) {
					ELANManager.CancelLocalNotification (int.Parse (file.sVar47));
				}

				// Every weekday branch below sets the same hour, 15.
				int nPushNotificationHour = 15;
				if ((System.DateTime.Now.DayOfWeek == System.DayOfWeek.Monday) && (System.DateTime.Now.Hour < 15)) {
					nPushNotificationHour = 15;
				} else if ((System.DateTime.Now.DayOfWeek == System.DayOfWeek.Monday) && (System.DateTime.Now.Hour >= 15)) {
					nPushNotificationHour = 15;
				}
				if ((System.DateTime.Now.DayOfWeek == System.DayOfWeek.Tuesday) && (System.DateTime.Now.Hour < 15)) {
					nPushNotificationHour = 15;
				} else if ((System.DateTime.Now.DayOfWeek == System.DayOfWeek.Tuesday) && (System.DateTime.Now.Hour >= 15)) {
					nPushNotificationHour = 15;
				}
				if ((System.DateTime.Now.DayOfWeek == System.DayOfWeek.Wednesday) && (System.DateTime.Now.Hour < 15)) {
					nPushNotificationHour = 15;
				} else if ((System.DateTime.Now.DayOfWeek == System.DayOfWeek.Wednesday) && (System.DateTime.Now.Hour >= 15)) {
					nPushNotificationHour = 15;
				}
				if ((System.DateTime.Now.DayOfWeek == System.DayOfWeek.Thursday) && (System.DateTime.Now.Hour < 15)) {
					nPushNotificationHour = 15;
				} else if ((System.DateTime.Now.DayOfWeek == System.DayOfWeek.Thursday) && (System.DateTime.Now.Hour >= 15)) {
					nPushNotificationHour = 15;
				}
				if ((System.DateTime.Now.DayOfWeek == System.DayOfWeek.Friday) && (System.DateTime.Now.Hour < 15)) {
					nPushNotificationHour = 15;
				} else if ((System.DateTime.Now.DayOfWeek == System.DayOfWeek.Friday) && (System.DateTime.Now.Hour >= 15)) {
					nPushNotificationHour = 15;
				}
				if ((System.DateTime.Now.DayOfWeek == System.DayOfWeek.Saturday) && (System.DateTime.Now.Hour < 15)) {
					nPushNotificationHour = 15;
				} else if ((System.DateTime.Now.DayOfWeek == System.DayOfWeek.Saturday) && (System.DateTime.Now.Hour >= 15)) {
					nPushNotificationHour = 15;
				}
				if ((System.DateTime.Now.DayOfWeek == System.DayOfWeek.Sunday) && (System.DateTime.Now.Hour < 15)) {
					nPushNotificationHour = 15;
				} else if ((System.DateTime.Now.DayOfWeek == System.DayOfWeek.Sunday) && (System.DateTime.Now.Hour >= 15)) {
					nPushNotificationHour = 15;
				}

				// The reminder moves to the next day when 15:00 is less than five hours away or
				// already past: at 9:00, 15 < 14 is false, so today at 15:00; at 11:00, 15 < 16,
				// so tomorrow.
				int nAddDay = System.DateTime.Now.Day;
				if (nPushNotificationHour < System.DateTime.Now.Hour + 5) {
					nAddDay = nAddDay + 1;
				}

				notification_object = new ELANNotification();
				// The extra day is added with AddDays instead of building a date with Day + 1, so
				// the last day of a month rolls into the next month.
				DateTime t = new DateTime (System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, nPushNotificationHour, 0, 0).AddDays (nAddDay - System.DateTime.Now.Day);
					
				// The integer Random.Range excludes its upper bound, giving 1 to 499; each block
				// of 100 picks one title and message pair, and 401 to 499 picks the last.
				int nRandomNotifications = UnityEngine.Random.Range (1, 500);
				if (nRandomNotifications <= (100)) {
					notification_object.title = "FREE GOLD!";
					notification_object.message = "Claim your free bonus gold NOW!";
				} else if (nRandomNotifications <= (200)) {
					notification_object.title = "ENDING SOON!";
					notification_object.message = "Your bonus gold awaits!";
				} else if (nRandomNotifications <= (300)) {
					notification_object.title = "DEAL!";
					notification_object.message = "Free gold LIMITED TIME!";
				} else if (nRandomNotifications <= (400)) {
					notification_object.title = "SUPER GOLD PACK!";
					notification_object.message = "Ends SOON!!";
				} else if (nRandomNotifications <= (500)) {
					notification_object.title = "BONUS OFFER!";
					notification_object.message = "Get free bonus gold NOW!";
				} else {
					notification_object.title = "FREE GOLD!";
					notification_object.message = "Claim your free bonus gold NOW!";
				}
			// Delay and repetition are set to zero, so the timing comes from the fire date t set
			// below.
			notification_object.delay = 0;
			notification_object.delayTypeTime = EnumTimeType.EnumTimeType_Second;
			notification_object.repetition   = 0;
			notification_object.repetitionTypeTime = EnumTimeType.EnumTimeType_Hour;
			notification_object.useSound   = false;
			notification_object.soundName  = "bing";
			notification_object.useVibration   = true;
			notification_object.setFireDate   (t);
			notification_object.send   ();

				// The id is saved so later Start or quit calls can cancel this reminder on its
				// own.
				file.sVar44 = notification_object.ID.ToString ();
				file.SaveGameData ();
			}
//		device is ios
			else if (file.sOSName == "ios") {
			}
		}
	}

	/// <summary>
	/// Autospin button: toggles isAuto and swaps which button state is visible. Turning it on
	/// starts a spin at once unless the reels are moving; later spins are chained by FindMatch
	/// while isAuto stays true.
	/// </summary>
	public void btn_set_autospin()
	{
		if (isAuto == false)
		{
			lbl_messagebox.text = "AUTOSPIN: ENABLED";
			btn_autospin_false.SetActive (false);
			btn_autospin_true.SetActive (true);
			isAuto = true;
			if (bIsSpinning == false) 
			{
				Spin ();
			}
		} else if (isAuto == true) 
		{
			lbl_messagebox.text = "AUTOSPIN: DISABLED";
			btn_autospin_false.SetActive (true);
			btn_autospin_true.SetActive (false);
			isAuto = false;
		}
	}

	/// <summary>
	/// Opens the pay table panel; it is closed elsewhere.
	/// </summary>
	public void btn_open_paytable()
	{
		obj_paytable.SetActive (true);
	}

	void OnApplicationPause(bool pauseStatus)
	{
		//resuming
		if (pauseStatus == false) {
		}
		//Pausing
		else if (pauseStatus == true) {
			int nCurrentDay = System.DateTime.Now.Day;
			int nCurrentMonth = System.DateTime.Now.Month;
			int nCurrentYear = System.DateTime.Now.Year;
			//			for 24 hour clock
			int nCurrentHour = System.DateTime.Now.Hour;
			int nCurrentMinute = System.DateTime.Now.Minute;
			int nCurrentSecond = System.DateTime.Now.Second;

			string sMessageTitle = string.Empty;
			string sMessageBody = string.Empty;
			int nRandomNotifications = UnityEngine.Random.Range (1, 500);
			if (nRandomNotifications <= (100)) {
				sMessageTitle = "FREE GOLD!";
				sMessageBody = "Claim your free bonus gold NOW!";
			} else if (nRandomNotifications <= (200)) {
				sMessageTitle = "ENDING SOON!";
				sMessageBody = "Your bonus gold awaits!";
			} else if (nRandomNotifications <= (300)) {
				sMessageTitle = "DEAL!";
				sMessageBody = "Free gold LIMITED TIME!";
			} else if (nRandomNotifications <= (400)) {
				sMessageTitle = "SUPER GOLD PACK!";
				sMessageBody = "Ends SOON!!";
			} else if (nRandomNotifications <= (500)) {
				sMessageTitle = "BONUS OFFER!";
				sMessageBody = "Get free bonus gold NOW!";
			} else {
				sMessageTitle = "FREE GOLD!";
				sMessageBody = "Claim your free bonus gold NOW!";
			}

			int nFinalHour = 86400;
			int nTimeDifference = 15 - nCurrentHour;

			if (nTimeDifference == 0) {
			} else if (nTimeDifference < 0) {
				nFinalHour = nFinalHour - ((3600 * nTimeDifference));
				nFinalHour = nFinalHour - (nCurrentMinute * 60);
			} else if (nTimeDifference > 0) {
				nFinalHour = nFinalHour + ((3600 * nTimeDifference));
				nFinalHour = nFinalHour - (nCurrentMinute * 60);
			}
		}
	}
	/// <summary>
	/// Waits for the threshold reply and replaces fSlotThreshold only with a positive number.
	/// Network errors (prefixed "ERROR"), any text containing "500", and text that does not parse
	/// all leave the value ResetThreshold picked in place.
	/// </summary>
	IEnumerator get_new_threshold(WWW w)
	{
		string message = string.Empty;
		yield return w;
		if (w.error == null) {
			message = message + w.text;
		} else {
			message = message + "ERROR: " + w.error + "\n";
		}

		if ((!message.Contains ("500")) && (!message.Contains ("ERROR"))) {
			float fNewThreshold = 0f;
			if ((float.TryParse (message, out fNewThreshold)) && (float.Parse (message) > 0f)) {
				fSlotThreshold = float.Parse (message);
			}
		}

	}

	/// <summary>
	/// Picks a win threshold locally, then asks the server for one that may replace it when the
	/// reply arrives. For the first five game opens it is fixed at 0.25. After that,
	/// Random.Range(1, 100) gives 1 to 99, and 90 of those 99 values choose the weekday's fixed
	/// value (0.10 on Sunday and Monday, 0.20 on Wednesday, 0.24 on Thursday, 0.25 on the other
	/// days); the other nine pick a random 5 to 29 percent.
	/// </summary>
	void ResetThreshold()
	{
		//		load the file
		file.LoadGameData ();

		// TotalGameOpens comes from the save loaded just above.
		if (file.TotalGameOpens < 5) {
//			override because first 5 times the game is opened will have a static number, so set the threshold
			fSlotThreshold = (float)25 / (float)100;
		} else {
			if (System.DateTime.Now.DayOfWeek == System.DayOfWeek.Sunday) {
				int nRandomThresholdProgression = UnityEngine.Random.Range (1, 100);
				if (nRandomThresholdProgression >= 10) {
					fSlotThreshold = (float)10 / (float)100;
				} else {
					int nRandomThreshold = UnityEngine.Random.Range (5, 30);
					// The upper bound 30 is excluded, so this gives 0.05 to 0.29.
					fSlotThreshold = (float)nRandomThreshold / (float)100;
				}
			} else if (System.DateTime.Now.DayOfWeek == System.DayOfWeek.Monday) {
				int nRandomThresholdProgression = UnityEngine.Random.Range (1, 100);
				if (nRandomThresholdProgression >= 10) {
					fSlotThreshold = (float)10 / (float)100;
				} else {
					int nRandomThreshold = UnityEngine.Random.Range (5, 30);
					fSlotThreshold = (float)nRandomThreshold / (float)100;
				}
			} else if (System.DateTime.Now.DayOfWeek == System.DayOfWeek.Tuesday) {
				int nRandomThresholdProgression = UnityEngine.Random.Range (1, 100);
				if (nRandomThresholdProgression >= 10) {
					fSlotThreshold = (float)25 / (float)100;
				} else {
					int nRandomThreshold = UnityEngine.Random.Range (5, 30);
					fSlotThreshold = (float)nRandomThreshold / (float)100;
				}
			} else if (System.DateTime.Now.DayOfWeek == System.DayOfWeek.Wednesday) {
				int nRandomThresholdProgression = UnityEngine.Random.Range (1, 100);
				if (nRandomThresholdProgression >= 10) {
					fSlotThreshold = (float)20 / (float)100;
				} else {
					int nRandomThreshold = UnityEngine.Random.Range (5, 30);
					fSlotThreshold = (float)nRandomThreshold / (float)100;
				}
			} else if (System.DateTime.Now.DayOfWeek == System.DayOfWeek.Thursday) {
				int nRandomThresholdProgression = UnityEngine.Random.Range (1, 100);
				if (nRandomThresholdProgression >= 10) {
					fSlotThreshold = (float)24 / (float)100;
				} else {
					int nRandomThreshold = UnityEngine.Random.Range (5, 30);
					fSlotThreshold = (float)nRandomThreshold / (float)100;
				}
			} else if (System.DateTime.Now.DayOfWeek == System.DayOfWeek.Friday) {
				int nRandomThresholdProgression = UnityEngine.Random.Range (1, 100);
				if (nRandomThresholdProgression >= 10) {
					fSlotThreshold = (float)25 / (float)100;
				} else {
					int nRandomThreshold = UnityEngine.Random.Range (5, 30);
					fSlotThreshold = (float)nRandomThreshold / (float)100;
				}
			} else if (System.DateTime.Now.DayOfWeek == System.DayOfWeek.Saturday) {
				int nRandomThresholdProgression = UnityEngine.Random.Range (1, 100);
				if (nRandomThresholdProgression >= 10) {
					fSlotThreshold = (float)25 / (float)100;
				} else {
					int nRandomThreshold = UnityEngine.Random.Range (5, 30);
					fSlotThreshold = (float)nRandomThreshold / (float)100;
				}
			}
		}

		//datalayer for request of threshold if connected
		WWWForm form = new WWWForm();
		// The reply is handled by get_new_threshold; until it arrives, the local value above is
		// the one in effect.
		form.AddField("action","send");
		WWW result = new WWW ("http://slots-api.example/get_threshold.php", form);
		StartCoroutine(get_new_threshold(result));
	}

	/// <summary>
	/// Closes the first-time panel: hides both first-time panels, puts the store list back and
	/// hides the shop HUD, undoing what Start set up for new players.
	/// </summary>
	public void btn_close_firsttimeuserexperience()
	{
		obj_firsttimeuserbonus.SetActive (false);
		obj_firsttimeuserexperience.SetActive (false);
		obj_storebase.SetActive (true);
		obj_shop_hud.SetActive (false);
	}
	/// <summary>
	/// Same steps as the first-time close button, used for the promo panel that ShowPlatinumPromo
	/// opens.
	/// </summary>
	public void btn_close_firsttimeuserbonus()
	{
		obj_firsttimeuserbonus.SetActive (false);
		obj_firsttimeuserexperience.SetActive (false);
		obj_storebase.SetActive (true);
		obj_shop_hud.SetActive (false);
	}

	/// <summary>
	/// Runs once per scene, and its order matters. The save is loaded before the threshold,
	/// first-time shop and notification cleanup read it. The progressive store is repaired before
	/// UpdateLobbyProgressives or ShowProgressive index into it, and the rank table is set before
	/// anything applies bet caps. In a level, the saved flag sVar33 decides whether money comes
	/// from TotalGold or from the tournament record, and InitLabels and InitArena then reset the
	/// spin state and build the reels that FindMatch indexes.
	/// </summary>
	void Start()
	{
		nTotalSpins = 0;
		nSpinCounterForThreshold = 0;
		//reset threshold when in a slot level
		file.LoadGameData ();
		if (bLobby == false) {
			ResetThreshold();
		}

		//first time user, show the shop first
		if ((bLobby == true) && (file.PlayerRank < 1)) {
			obj_shop_hud.SetActive (true);
			obj_storebase.SetActive (false);
			obj_firsttimeuserexperience.SetActive (true);
		}


		// A platinum starter kit swaps in the platinum player card; otherwise any rank of 0 or
		// more gets the basic card.
		if(file.bStarterkitPlatinum == true)
		{
			texture_players_card.mainTexture = (Texture2D)Resources.Load("players_card_platinum", typeof(Texture2D));
		} else if(file.PlayerRank >= 0) {
			texture_players_card.mainTexture = (Texture2D)Resources.Load("players_card_basic", typeof(Texture2D));
		}

		//cancel any notification if app is running
		//is android
		if (file.sOSName != "ios") {
			// Same cancellation as OnApplicationQuit, so a reminder scheduled on quit does not
			// fire while the game is open.
			ELANManager.CancelAllNotifications ();
			ELANManager.CancelRepeatingNotification ();

			if (file.sVar44 == null || file.sVar44 == string.Empty) {
				file.sVar44 = "0";
			}
			if (file.sVar45 == null || file.sVar45 == string.Empty) {
				file.sVar45 = "0";
			}
			if (file.sVar46 == null || file.sVar46 == string.Empty) {
				file.sVar46 = "0";
			}
			if (file.sVar47 == null || file.sVar47 == string.Empty) {
				file.sVar47 = "0";
			}

			if (int.Parse (file.sVar44) > 0) {
				ELANManager.CancelLocalNotification (int.Parse (file.sVar44));
			}
			if (int.Parse (file.sVar45) > 0) {
				ELANManager.CancelLocalNotification (int.Parse (file.sVar45));
			}
			if (int.Parse (file.sVar46) > 0) {
				ELANManager.CancelLocalNotification (int.Parse (file.sVar46));
			}
			if (int.Parse (file.sVar47) > 0) {
				ELANManager.CancelLocalNotification (int.Parse (file.sVar47));
			}
		}
//		device is ios
		else if (file.sOSName == "ios") {
		}

		//on strat always reset the bonus music playing
		bBonusMusicPlaying = false;

		//bRankIncreased, to make sure when player ranks up, they don't change the bet to a higher level before starting next spin
		bRankIncreased = false;

		//two times bonus awards during bonus round
		nBonusMultiplier = 2;

		//type of monetization for this game
		sMonetizationType = "iap_ads";

		//game name identifier
		sGameName = "Slot Bop";
		sGameNameForServer = "slot_bop";

		bLevelUnlocked = false;
		//restore purchases btn
		bRestorePurchases = false;

		// Six levels; the store below is padded or rebuilt to exactly this many id~amount pairs.
		nTotalGameLevels = 6;

		// Players of rank 1 or more without platinum get the promo two seconds after the lobby
		// opens; with sMonetizationType set to "iap_ads" just above, the inner test holds.
		if ((bLobby == true) && (file.PlayerRank >= 1) && (file.bStarterkitPlatinum == false)) {
			if ((sMonetizationType == "iap_ads") || (sMonetizationType == "iap_noads")) {
				StartCoroutine (ShowPlatinumPromo (2f));
			}
		}

		//get stats for progressive system updated
		//update / initilalize file.sVar51
		//progressive values stored for each slot in my file.svar51 customized database hosting solution
		//is the var containing null?
		if ((file.sVar51 == string.Empty) || (file.sVar51 == null) || (!file.sVar51.Contains ("~"))) {
			//			create a list of the games and incremental values
			string sTemp = string.Empty;
			// Builds "1~100000~2~100000~...~6~100000", so every level starts at 100,000.
			for (int nInitGames = 0; nInitGames < nTotalGameLevels; nInitGames++) {
				int nCount = nInitGames + 1;
				if (nInitGames == 0) {
					// nCount + "~" makes the expression a string, so the 100000 that follows is
					// appended, not added.
					sTemp = nCount + "~" + 100000;
				} else if (nInitGames > 0) {
					sTemp = sTemp + '~' + nCount + '~' + 100000;
				}
			}
			file.sVar51 = sTemp;
			file.SaveGameData ();
		}
		//is the var containing information for all games?
		//does the array contain the right set of game levels, I am checking if it is odd which means that there will be a key to data mismatch; or if we have added a game level
		else if ((file.sVar51 != null) && (file.sVar51 != string.Empty) && (file.sVar51.Contains ("~"))) {
			string sItem = file.sVar51;
			string[] sResult = null;
			char[] SplitChar = new char[] {
				'~'
			};
			sResult = sItem.Split (SplitChar);
			// An odd field count means an id without an amount, and more than 12 fields means more
			// levels than the game has; in both cases every jackpot resets to 100,000.
			if ((sResult.Length % 2 != 0) || (sResult.Length > nTotalGameLevels * 2)) {
				string sTemp = string.Empty;
				for (int nRepopulateGames = 0; nRepopulateGames < nTotalGameLevels; nRepopulateGames++) {
					int nCount = nRepopulateGames + 1;
					if (nRepopulateGames == 0) {
						sTemp = nCount + "~" + 100000;
					} else if (nRepopulateGames > 0) {
						sTemp = sTemp + '~' + nCount + '~' + 100000;
					}
				}
				file.sVar51 = sTemp;
				file.SaveGameData ();
			} else {
				// Fewer pairs than levels: stored amounts are kept and new ids continue the count,
				// so four stored pairs gain "~5~100000~6~100000".
				int nAppendMoreLevels = sResult.Length / 2;
				if (nAppendMoreLevels < nTotalGameLevels) {
					int nDifference = nTotalGameLevels - nAppendMoreLevels;
					int nIncrementingCount = nAppendMoreLevels;
					for (int nRepopulateMoreGames = 0; nRepopulateMoreGames < nDifference; nRepopulateMoreGames++) {
						nIncrementingCount++;
						sItem = sItem + '~' + nIncrementingCount + '~' + 100000;
					}
					file.sVar51 = sItem;
					file.SaveGameData ();
				}
			}
		}

		//// rank data
		nTotalRanks = 13;
		// Rank table: the thresholds feed SetBetIncrease and the two push-button caps, and the
		// gold values are shown on the rank-up panel.
		nRankBonusMultiplier = 100;
		nRank_1 = 1;
		nRankGold_1 = 100;
		nRank_2 = 3;
		nRankGold_2 = 200;
		nRank_3 = 5;
		nRankGold_3 = 500;
		nRank_4 = 7;
		nRankGold_4 = 1000;
		nRank_5 = 10;
		nRankGold_5 = 5000;
		nRank_6 = 15;
		nRankGold_6 = 10000;
		nRank_7 = 20;
		nRankGold_7 = 25000;
		nRank_8 = 25;
		nRankGold_8 = 50000;
		nRank_9 = 35;
		nRankGold_9 = 100000;
		nRank_10 = 50;
		nRankGold_10 = 200000;
		nRank_11 = 70;
		nRankGold_11 = 500000;
		nRank_12 = 100;
		nRankGold_12 = 1000000;
		nRank_13 = 105;
		nRankGold_13 = 1000000;

//		check to ensure that values are present as null values break down database save file correctly
		//			load the file
		file.LoadGameData ();

		//setup flag for ads removed
		bShowAd = false;
		bShowIAP = false;

		// Missing flags default to "false" so the string checks below see a known value; the
		// defaults are written by the next SaveGameData.
		if ((file.sVar40 == null) || (file.sVar40 == string.Empty)) {
			file.sVar40 = "false";
		}

		if ((file.sVar42 == null) || (file.sVar42 == string.Empty)) {
			file.sVar42 = "false";
		}

		if (bLobby == true) {
			UpdateLobbyProgressives ();
			// UpdateLobbyProgressives left nLevelID at 5 or 6; 0 marks the lobby.
			nLevelID = 0;
			main_lobby_system.gameObject.SetActive (true);

			//setup lobby / show new messages indicator if any new messages are available
			if (file.sVar40.ToString () == "true") {
				// sVar40 is a one-shot new-messages flag: "true" lights the indicator and is
				// cleared here.
				file.sVar40 = "false";
				obj_messages_indicator.SetActive (true);
				bShowAd = true;
			} else if (file.sVar40.ToString () == "false") {
				file.sVar40 = "false";
				obj_messages_indicator.SetActive (false);
			}

			// GoMenu sets sVar42 to "true" when a level is left; the lobby clears it here and asks
			// for an ad.
			if (file.sVar42.ToString () == "true") {
				file.sVar42 = "false";
				bShowAd = true;
			}
		}

		//monetization rules
		if (sMonetizationType == "iap_ads") {
			// These rules replace the ad flags set above; with "iap_ads" both IAP and ads end up
			// on.
			bShowIAP = true;
			bShowAd = true;
		} else if (sMonetizationType == "iap_noads") {
			bShowIAP = true;
			bShowAd = false;
		} else if (sMonetizationType == "noiap_ads") {
			bShowIAP = false;
			bShowAd = true;
		} else if (sMonetizationType == "noiap_noads") {
			bShowIAP = false;
			bShowAd = false;
			file.bStarterkitPlatinum = true;
		}

		// Platinum owners get no ads under any monetization type.
		if (file.bStarterkitPlatinum == true) {
			bShowAd = false;
		}

		//show interstitial ads actually
		if ((bShowAd == true) && (file.PlayerRank >= 1)) {
			// The ad library is started, and both ad kinds fetched, only for players of rank 1 or
			// more; the lobby below and Update then show whichever is ready.
			HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
			HZVideoAd.fetch("default");
			HZInterstitialAd.fetch("default");
		}

		if (bShowIAP == false) {
			btn_buy_object.SetActive (false);
		}

		if (bLobby == true) {
			bTournamentMode = false;

			//restore purchase option
			if (bShowIAP == false) {
				obj_restore_purchases.SetActive (false);
			} else if (bShowIAP == true) {
				obj_restore_purchases.SetActive (true);
			}

			//play lobby ambience and bgmusic
			string sFileCasinoAmbience = "Audio/CasinoAmbience";
			AudioClip clipSFXAmbience = (AudioClip)Resources.Load(sFileCasinoAmbience);
			obj_sfx.clip = clipSFXAmbience;
			obj_sfx.loop = true;
			obj_sfx.pitch = 1f;
			obj_sfx.volume = 1f;
			obj_sfx.Play ();

			string sFileJazzBand = "Audio/JazzBand";
			AudioClip clipSFXJazzBand = (AudioClip)Resources.Load(sFileJazzBand);
			obj_bgmusic.clip = clipSFXJazzBand;
			obj_bgmusic.loop = true;
			obj_bgmusic.pitch = 1f;
			obj_bgmusic.volume = 5f/10;
			obj_bgmusic.Play();

			//			load the file
			file.LoadGameData ();
			// Entering the lobby clears the tournament flag in memory, so the next level opens in
			// normal mode unless the tournament flow sets it again; the save further down writes
			// it.
			file.sVar33 = "false";
			//
			if (bShowAd == true) {
				// An interstitial that is already loaded wins over a video; showing either clears
				// bShowAd, otherwise Update keeps checking every frame until one is ready.
				if (HZInterstitialAd.isAvailable ("default")) 
				{
					bShowAd = false;
					HZInterstitialAd.show ("default");
				}
				else if (HZVideoAd.isAvailable ("default")) 
				{
					bShowAd = false;
					HZVideoAd.show ("default");
				}
				file.sVar42 = "false";
			}

			//optional tournament gold
			int nTournamentCheck = file.PlayerRank;
			// Tournaments unlock at rank 5; below that the button is locked and its text is drawn
			// at half alpha.
			if (nTournamentCheck >= 5) {
				obj_lock_tournament.SetActive (false);
				obj_messages_button.SetActive (true);
				lbl_tournament_button_text.color = new Color (0.125f, 0.125f, 0.125f, 1f);
			} else {
				obj_lock_tournament.SetActive (true);
				obj_messages_button.SetActive (false);
				lbl_tournament_button_text.color = new Color (0.125f, 0.125f, 0.125f, 0.5f);
			}
			//

			//hide iap btn
			if (bShowIAP == false) {
				btn_buy_object.SetActive (false);
			} else if (bShowIAP == true) {
				btn_buy_object.SetActive (true);
			}
			
			//save segments of sVar


			if(file.sVar1 == string.Empty || file.sVar1 == null)
			{
				file.sVar1 = "0";
			}
			if(file.sVar2 == string.Empty || file.sVar2 == null)
			{
				file.sVar2 = "0";
			}
			if(file.sVar3 == string.Empty || file.sVar3 == null)
			{
				file.sVar3 = "0";
			}
			if(file.sVar4 == string.Empty || file.sVar4 == null)
			{
				file.sVar4 = "0";
			}
			if(file.sVar5 == string.Empty || file.sVar5 == null)
			{
				file.sVar5 = "0";
			}

			//safers check for file variables
			if (file.sVar1 == null) {
				file.sVar1 = "0";
				file.SaveGameData ();
			}
			if (file.sVar2 == null) {
				file.sVar2 = "0";
				file.SaveGameData ();
			}
			if (file.sVar3 == null) {
				file.sVar3 = "0";
				file.SaveGameData ();
			}
			if (file.sVar4 == null) {
				file.sVar4 = "0";
				file.SaveGameData ();
			}
			if (file.sVar5 == null) {
				file.sVar5 = "0";
				file.SaveGameData ();
			}
			// A requirement of 0 means it was never set. Rank 0 needs 360 points; higher ranks use
			// (rank + 1) * 360 * (rank + 1) / 4, so rank 3 needs 4 * 360 * 1.0 = 1440.
			if (file.nPointsRequiredForNextLevel == 0) {
				if (file.PlayerRank == 0) {
					file.nPointsRequiredForNextLevel = (360);
				} else {
					file.nPointsRequiredForNextLevel = (int)((((file.PlayerRank + 1) * 360))*(((float)file.PlayerRank + 1f)/4f));
				}
				file.SaveGameData();
			}

			// The bar shows the fraction of the points needed for the next rank.
			prg_nRank.value = ((float)file.nCurrentLevelPoints / (float)file.nPointsRequiredForNextLevel);
			lbl_nRankMessage.text = file.nCurrentLevelPoints + " / " + file.nPointsRequiredForNextLevel;
			lbl_nRank.text = string.Empty + file.PlayerRank;
			//
			file.SaveGameData ();
			//
			SetMoney (file.TotalGold);
			// SetMoney above has just written the same TotalGold back to the save and the label.
			nRank = file.PlayerRank;
			moneyLabel.text = file.TotalGold.ToString ("#,##0");
		} else if (bLobby == false) {
			// Level scene: every highlight segment starts hidden.
			ResetGridAndLines ();
			bTournamentMode = false;
			//			load the file
			file.LoadGameData ();
			// sVar33 "true" means the player entered this level from a tournament.
			if (file.sVar33 == "true") {

				ShowProgressive ();
				//
				bTournamentMode = true;
				// Zero delays make the first score post and leaderboard fetch run at once; after
				// that, SetPositions paces them 15 seconds apart.
				StartCoroutine(SetPlayerPositionDB(0));
				StartCoroutine(GetPositionsCall(0f));
				sNameOfTurns = "PULLS";
				bGetPositions = true;

				tournament_object.SetActive(true);

				sTournamentID = file.sVar34;

				nTotalScoreTournament = 0;

				lbl_tournament_score.text = string.Empty + nTotalScoreTournament;
				lbl_tournament_score.gameObject.SetActive(true);

				btn_buy_object.SetActive (false);

				//
				//load turn and coins for user
				string sDataValue = file.sVar27;
				//starting at the first level
				if(file.sVar41 == "1")
				{
					// sVar41 names the level the tournament started on and picks which of sVar27
					// to sVar31 holds its record; any other value keeps sVar27.
					sDataValue = file.sVar27;
				}  
				//starting at the second level
				if(file.sVar41 == "2")
				{
					sDataValue = file.sVar28;
				}
				//starting at the third level
				if(file.sVar41 == "3")
				{
					sDataValue = file.sVar29;
				}
				//starting at the fourth level
				if(file.sVar41 == "4")
				{
					sDataValue = file.sVar30;
				}
				//starting at the fifth level
				if(file.sVar41 == "5")
				{
					sDataValue = file.sVar31;
				}

				//turn (ownlevel~gameturns~gamecoins)
				string[] sData = null;
				char[] SplitChar = new char[] { '~' };
				// The record is level~turns~gold, so index 1 is turns and index 2 is gold; fewer
				// than three fields throws here.
				sData = sDataValue.Split(SplitChar);

				//////// trigger for game data turns and gold for player

				nTournamentTurns = int.Parse (sData [1]);
				// Tournament gold becomes the in-scene balance through InitLabels, which reads
				// nTournamentGold instead of TotalGold.
				nTournamentGold = int.Parse (sData [2]);
				//
				lbl_base_tournament_data.text = sNameOfTurns + ": " + nTournamentTurns;
				//

				if (file.sVar1 == string.Empty || file.sVar1 == null) {
					file.sVar1 = "0";
				}
				if (file.sVar2 == string.Empty || file.sVar2 == null) {
					file.sVar2 = "0";
				}
				if (file.sVar3 == string.Empty || file.sVar3 == null) {
					file.sVar3 = "0";
				}
				if (file.sVar4 == string.Empty || file.sVar4 == null) {
					file.sVar4 = "0";
				}
				if (file.sVar5 == string.Empty || file.sVar5 == null) {
					file.sVar5 = "0";
				}
				file.SaveGameData ();
				//
				nRank = file.PlayerRank;
				// Shown unformatted here; InitLabels rewrites the label through SetMoney with
				// grouping.
				moneyLabel.text = nTournamentGold.ToString ();
				//////////////////////////////////////////////////////


				totalSymbols = PayData.totalSymbols;
				scatterIndex = PayData.scatterIndex;
				wildIndex = PayData.wildIndex;
				progressiveIndex = PayData.progressiveIndex;
				bonus1Index = PayData.bonus1Index;
				bonus2Index = PayData.bonus2Index;
//
				totalFreeSpins = 0;
				InitLabels ();
				InitArena ();
				isInput = true;
			} else if(file.sVar33 == "false") {
				//it is not in tournament mode

				ShowProgressive ();
				tournament_object.SetActive (false);

				//hide iap btn
				if (bShowIAP == false) {
					btn_buy_object.SetActive (false);
				} else if (bShowIAP == true) {
					btn_buy_object.SetActive (true);
				}
				
				lbl_tournament_score.gameObject.SetActive(false);

				if (file.sVar1 == string.Empty || file.sVar1 == null) {
					file.sVar1 = "0";
				}
				if (file.sVar2 == string.Empty || file.sVar2 == null) {
					file.sVar2 = "0";
				}
				if (file.sVar3 == string.Empty || file.sVar3 == null) {
					file.sVar3 = "0";
				}
				if (file.sVar4 == string.Empty || file.sVar4 == null) {
					file.sVar4 = "0";
				}
				if (file.sVar5 == string.Empty || file.sVar5 == null) {
					file.sVar5 = "0";
				}
				file.SaveGameData ();
				//
				nRank = file.PlayerRank;
				SetMoney (file.TotalGold);
				totalSymbols = PayData.totalSymbols;
				scatterIndex = PayData.scatterIndex;
				wildIndex = PayData.wildIndex;
				progressiveIndex = PayData.progressiveIndex;
				bonus1Index = PayData.bonus1Index;
				bonus2Index = PayData.bonus2Index;
				totalFreeSpins = 0;
				InitLabels ();
				InitArena ();
				isInput = true;
			}
		}
	}

	/// <summary>
	/// Hides every payline segment and reel indicator. DoRoll calls it before each spin, so the
	/// last win's lines are gone before FindMatch lights new ones.
	/// </summary>
	void ResetGridAndLines()
	{
		//remove hightlight lines
		line_02.SetActive (false);
		line_02_R2.SetActive (false);
		line_02_D2.SetActive (false);
		line_02_indicator.SetActive (false);
		line_12.SetActive (false);
		line_12_R2.SetActive (false);
		line_12_D2.SetActive (false);
		line_12_U1.SetActive (false);
		line_12_R1.SetActive (false);
		line_12_indicator.SetActive (false);
		line_22.SetActive (false);
		line_22_R2.SetActive (false);
		line_22_D2.SetActive (false);
		line_22_U1.SetActive (false);
		line_22_R1.SetActive (false);
		line_22_indicator.SetActive (false);
		line_32.SetActive (false);
		line_32_R2.SetActive (false);
		line_32_D2.SetActive (false);
		line_32_U1.SetActive (false);
		line_32_R1.SetActive (false);
		line_32_indicator.SetActive (false);
		line_42.SetActive (false);
		line_42_U1.SetActive (false);
		line_42_R1.SetActive (false);
		line_42_indicator.SetActive (false);
		line_01.SetActive (false);
		line_01_U2.SetActive (false);
		line_01_R2.SetActive (false);
		line_01_D2.SetActive (false);
		line_01_indicator.SetActive (false);
		line_11.SetActive (false);
		line_11_D1.SetActive (false);
		line_11_U2.SetActive (false);
		line_11_R2.SetActive (false);
		line_11_D2.SetActive (false);
		line_11_U1.SetActive (false);
		line_11_R1.SetActive (false);
		line_11_indicator.SetActive (false);
		line_21.SetActive (false);
		line_21_D1.SetActive (false);
		line_21_U2.SetActive (false);
		line_21_R2.SetActive (false);
		line_21_D2.SetActive (false);
		line_21_U1.SetActive (false);
		line_21_R1.SetActive (false);
		line_21_indicator.SetActive (false);
		line_31.SetActive (false);
		line_31_D1.SetActive (false);
		line_31_U2.SetActive (false);
		line_31_R2.SetActive (false);
		line_31_D2.SetActive (false);
		line_31_U1.SetActive (false);
		line_31_R1.SetActive (false);
		line_31_indicator.SetActive (false);
		line_41.SetActive (false);
		line_41_D1.SetActive (false);
		line_41_U1.SetActive (false);
		line_41_R1.SetActive (false);
		line_41_indicator.SetActive (false);
		line_00.SetActive (false);
		line_00_U2.SetActive (false);
		line_00_R2.SetActive (false);
		line_00_indicator.SetActive (false);
		line_10.SetActive (false);
		line_10_D1.SetActive (false);
		line_10_U2.SetActive (false);
		line_10_R2.SetActive (false);
		line_10_R1.SetActive (false);
		line_10_indicator.SetActive (false);
		line_20.SetActive (false);
		line_20_D1.SetActive (false);
		line_20_U2.SetActive (false);
		line_20_R2.SetActive (false);
		line_20_R1.SetActive (false);
		line_20_indicator.SetActive (false);
		line_30.SetActive (false);
		line_30_D1.SetActive (false);
		line_30_U2.SetActive (false);
		line_30_R2.SetActive (false);
		line_30_R1.SetActive (false);
		line_30_indicator.SetActive (false);
		line_40.SetActive (false);
		line_40_D1.SetActive (false);
		line_40_R1.SetActive (false);
		line_40_indicator.SetActive (false);
	}

	/// <summary>
	/// Lowers betIndex to the highest tier the rank allows and leaves it alone otherwise: rank 0
	/// caps at 1, ranks 1-2 at 2, ranks 3-4 at 3, ranks 70-99 at 12, and 13 from rank 100 up. Only
	/// betIndex changes; totalBet and the label follow on the next SetBet.
	/// </summary>
	public void SetBetIncrease()
	{
		if (file.PlayerRank <= (nRank_1 - 1)) {
			if (betIndex >= 1) {
				betIndex = 1;
			}
		} else if (file.PlayerRank <= (nRank_2 - 1)) {
			if (betIndex >= 2) {
				betIndex = 2;
			}
		} else if (file.PlayerRank <= (nRank_3 - 1)) {
			if (betIndex >= 3) {
				betIndex = 3;
			}
		} else if (file.PlayerRank <= (nRank_4 - 1)) {
			if (betIndex >= 4) {
				betIndex = 4;
			}
		} else if (file.PlayerRank <= (nRank_5 - 1)) {
			if (betIndex >= 5) {
				betIndex = 5;
			}
		} else if (file.PlayerRank <= (nRank_6 - 1)) {
			if (betIndex >= 6) {
				betIndex = 6;
			}
		} else if (file.PlayerRank <= (nRank_7 - 1)) {
			if (betIndex >= 7) {
				betIndex = 7;
			}
		} else if (file.PlayerRank <= (nRank_8 - 1)) {
			if (betIndex >= 8) {
				betIndex = 8;
			}
		} else if (file.PlayerRank <= (nRank_9 - 1)) {
			if (betIndex >= 9) {
				betIndex = 9;
			}
		} else if (file.PlayerRank <= (nRank_10 - 1)) {
			if (betIndex >= 10) {
				betIndex = 10;
			}
		} else if (file.PlayerRank <= (nRank_11 - 1)) {
			if (betIndex >= 11) {
				betIndex = 11;
			}
		} else if (file.PlayerRank <= (nRank_12 - 1)) {
			if (betIndex >= 12) {
				betIndex = 12;
			}
		} else if (file.PlayerRank <= (nRank_13 - 1)) {
			if (betIndex >= 13) {
				betIndex = 13;
			}
		} else if (file.PlayerRank > (nRank_13 - 1)) {
			if (betIndex >= 13) {
				betIndex = 13;
			}
		}
	}

	public void SetLowestBet()
	{
		// 0 modulo a non-empty table length is 0, so this picks the first tier, and
		// SetBetIncreasePushButton then refreshes totalBet and the label.
		betIndex = 0 % PayData.betting.Length;

		SetBetIncreasePushButton ();
	}

	public void PlusBet()
	{
		// Bet button: moves up one tier, wrapping at the end of PayData.betting, and
		// SetBetIncreasePushButton sends it back to 0 once it passes the rank cap, so a rank 1
		// player cycles 0, 1, 2, 0.
		betIndex = (betIndex + 1) % PayData.betting.Length;
		SetBetIncreasePushButton ();
	}

	//set full bet
	public void MaxBet()
	{
		// Jumps to the last tier, then SetMAXBetIncreasePushButton lowers it to the rank cap, so
		// rank 4 ends at tier 3.
		betIndex = PayData.betting.Length - 1;
		SetMAXBetIncreasePushButton ();
	}

	/// <summary>
	/// Same rank bands and clamping as SetBetIncrease, followed by SetBet so totalBet and the label
	/// show the clamped tier.
	/// </summary>
	public void SetMAXBetIncreasePushButton()
	{
		if (file.PlayerRank <= (nRank_1 - 1)) {
			if (betIndex >= 1) {
				betIndex = 1;
			}
		} else if (file.PlayerRank <= (nRank_2 - 1)) {
			if (betIndex >= 2) {
				betIndex = 2;
			}
		} else if (file.PlayerRank <= (nRank_3 - 1)) {
			if (betIndex >= 3) {
				betIndex = 3;
			}
		} else if (file.PlayerRank <= (nRank_4 - 1)) {
			if (betIndex >= 4) {
				betIndex = 4;
			}
		} else if (file.PlayerRank <= (nRank_5 - 1)) {
			if (betIndex >= 5) {
				betIndex = 5;
			}
		} else if (file.PlayerRank <= (nRank_6 - 1)) {
			if (betIndex >= 6) {
				betIndex = 6;
			}
		} else if (file.PlayerRank <= (nRank_7 - 1)) {
			if (betIndex >= 7) {
				betIndex = 7;
			}
		} else if (file.PlayerRank <= (nRank_8 - 1)) {
			if (betIndex >= 8) {
				betIndex = 8;
			}
		} else if (file.PlayerRank <= (nRank_9 - 1)) {
			if (betIndex >= 9) {
				betIndex = 9;
			}
		} else if (file.PlayerRank <= (nRank_10 - 1)) {
			if (betIndex >= 10) {
				betIndex = 10;
			}
		} else if (file.PlayerRank <= (nRank_11 - 1)) {
			if (betIndex >= 11) {
				betIndex = 11;
			}
		} else if (file.PlayerRank <= (nRank_12 - 1)) {
			if (betIndex >= 12) {
				betIndex = 12;
			}
		} else if (file.PlayerRank <= (nRank_13 - 1)) {
			if (betIndex >= 13) {
				betIndex = 13;
			}
		} else if (file.PlayerRank > (nRank_13 - 1)) {
			if (betIndex >= 13) {
				betIndex = 13;
			}
		}
		SetBet ();
	}

	/// <summary>
	/// Unlike the clamping versions, passing the rank cap wraps the index to 0, which gives the bet
	/// button its cycle. Ranks of 105 and above match no band here, so for them only the
	/// table-length wrap in PlusBet applies.
	/// </summary>
	public void SetBetIncreasePushButton()
	{
		if (file.PlayerRank <= (nRank_1 - 1)) {
			if (betIndex > 1) {
				betIndex = 0;
			}
		} else if (file.PlayerRank <= (nRank_2 - 1)) {
			if (betIndex > 2) {
				betIndex = 0;
			}
		} else if (file.PlayerRank <= (nRank_3 - 1)) {
			if (betIndex > 3) {
				betIndex = 0;
			}
		} else if (file.PlayerRank <= (nRank_4 - 1)) {
			if (betIndex > 4) {
				betIndex = 0;
			}
		} else if (file.PlayerRank <= (nRank_5 - 1)) {
			if (betIndex > 5) {
				betIndex = 0;
			}
		} else if (file.PlayerRank <= (nRank_6 - 1)) {
			if (betIndex > 6) {
				betIndex = 0;
			}
		} else if (file.PlayerRank <= (nRank_7 - 1)) {
			if (betIndex > 7) {
				betIndex = 0;
			}
		} else if (file.PlayerRank <= (nRank_8 - 1)) {
			if (betIndex > 8) {
				betIndex = 0;
			}
		} else if (file.PlayerRank <= (nRank_9 - 1)) {
			if (betIndex > 9) {
				betIndex = 0;
			}
		} else if (file.PlayerRank <= (nRank_10 - 1)) {
			if (betIndex > 10) {
				betIndex = 0;
			}
		} else if (file.PlayerRank <= (nRank_11 - 1)) {
			if (betIndex > 11) {
				betIndex = 0;
			}
		} else if (file.PlayerRank <= (nRank_12 - 1)) {
			if (betIndex > 12) {
				betIndex = 0;
			}
		} else if (file.PlayerRank <= (nRank_13 - 1)) {
			if (betIndex > 13) {
				betIndex = 0;
			}
		}
		SetBet ();
	}

	/// <summary>
	/// totalBet is the tier amount across all 25 lines, and bet is the per-line stake that scales
	/// every payout; with integer division, 250 gives 10 per line and 30 gives 1.
	/// </summary>
	void SetBet()
	{
		totalBet = PayData.betting [betIndex];
		bet = totalBet / lanes;
		betLabel.text = totalBet.ToString ("#,##0");
	}

	/// <summary>
	/// Sets the balance in one step. tweenMoney holds the old value only until TweenMoney
	/// overwrites it, so the label jumps straight to the new amount, and outside tournaments the
	/// amount is saved as TotalGold.
	/// </summary>
	public void SetMoney(double val)
	{
		tweenMoney = money;
		money = val;
		TweenMoney (money, EaseType.EaseOutQuad);
	}

	/// <summary>
	/// Writes tweenMoney to the money label with thousands grouping.
	/// </summary>
	void TweenMoneyUpdate()
	{
		moneyLabel.text = tweenMoney.ToString("#,##0");
	}

	/// <summary>
	/// Outside tournaments, reloads the save and stores val as TotalGold, so tournament gold does
	/// not change the real balance; then updates the label.
	/// </summary>
	void TweenMoney(double val, EaseType easeType)
	{
		if(bTournamentMode == false)
		{
//			load the file
			file.LoadGameData();
			file.TotalGold = val;
			file.SaveGameData();
		}

		tweenMoney = val;
		TweenMoneyUpdate();
	}

	//player rank incrementing function call
	public void PlusMoneyRank (int val)
	{
		//		load the file
		file.LoadGameData();
		// Adds rank-up gold directly to the saved TotalGold without changing money or the label;
		// AwardGoldAndContinue uses this in tournaments so the reward goes to the real balance,
		// not the tournament stake.
		file.TotalGold = file.TotalGold + val;
		file.SaveGameData();
	}

	/// <summary>
	/// A negative balance counts as 0 before the addition, so a payout does not start from below
	/// zero.
	/// </summary>
	public void PlusMoney(double val)
	{
		if (money <= 0) {
			money = 0;
		}
		SetMoney(money + val);
	}

	/// <summary>
	/// Stops the balance at 0 instead of going negative: 20 minus 25 gives 0.
	/// </summary>
	public void MinusMoney(int val)
	{
		if (money - val <= 0) {
			SetMoney (0);		
		} else {
			SetMoney (money - val);
		}

	}

	/// <summary>
	/// Only a positive win replaces the message box text; zero leaves the tip chosen by DoRoll on
	/// screen.
	/// </summary>
	void SetWin(double val)
	{
		if(val > 0)
		{
			lbl_messagebox.text = "You won " + val.ToString("#,##0") + " gold!";
		}
	}

	void SetFreeSpins(int val)
	{
	}

	void DisplayFreeSpins(bool isON)
	{
	}

	/// <summary>
	/// Shows or hides the free-spin title banner; FindMatch shows it when free spins start and
	/// hides it 2 seconds later.
	/// </summary>
	void DisplayFxTitle(bool isON)
	{
		fxTitleObject.SetActive(isON);
	}

	/// <summary>
	/// Prepares the level HUD. It fills in a missing points requirement with the same rule as the
	/// lobby and draws rank progress. It resets the spin state to not spinning, tier 0 and no bonus
	/// gold, then loads money from TotalGold or, in tournaments, from nTournamentGold, which Start
	/// parsed before this call.
	/// </summary>
	void InitLabels()
	{

		//ranking
//		load the file
		file.LoadGameData ();
		if (file.nPointsRequiredForNextLevel == 0) {
			if (file.PlayerRank == 0) {
				file.nPointsRequiredForNextLevel = (360);
			} else {
				file.nPointsRequiredForNextLevel = (int)((((file.PlayerRank + 1) * 360))*(((float)file.PlayerRank + 1f)/4f));
			}
			file.SaveGameData();
		}
		//
		prg_nRank.value = ((float)file.nCurrentLevelPoints / (float)file.nPointsRequiredForNextLevel);
		lbl_nRankMessage.text = file.nCurrentLevelPoints + " / " + file.nPointsRequiredForNextLevel;
		lbl_nRank.text = string.Empty + file.PlayerRank;

		bIsSpinning = false;
		betIndex = 0;
		nTotalGoldBonusRound = 0;
		SetFreeSpins (0);
		DisplayFreeSpins (false);
		DisplayFxTitle(false);
		SetBet ();
		if (bTournamentMode == false) {
			SetMoney (file.TotalGold);
		} else if (bTournamentMode == true) {
			SetMoney (nTournamentGold);
		}
		SetWin (0);
	}

	/// <summary>
	/// Another autospin toggle: it starts a spin at once only while input is accepted, so not
	/// during the 2.2-second roll window, and it leaves both autospin button objects as they are.
	/// </summary>
	public void ToggleAuto()
	{
		isAuto = !isAuto;
		if (isAuto && isInput) {
			Spin ();
		}
	}

	/// <summary>
	/// Builds the reels at runtime: totalLine (5) reels, each a Base object holding a Line with
	/// totalCell (7) Tile instances of cellItemPrefab, each tile set to a random symbol. Reel i
	/// sits at x = (i - 4.55) * 1.6, so reel 0 is at -7.28 and reel 4 at -0.88, and tile j at z = j
	/// * 1.4. lineList keeps the Line scripts in reel order, which DoRoll and FindMatch rely on.
	/// </summary>
	void InitArena()
	{
		//bg music
		obj_bgmusic.clip = sBGMusicStopped;
		obj_bgmusic.loop = true;
		obj_bgmusic.pitch = 1f;
		obj_bgmusic.volume = 0.25f;
		obj_bgmusic.Play();

		//
		lines = new Transform[totalLine];
		lineList = new Line[totalLine];
		for (int i = 0; i < totalLine; i ++) 
		{
			GameObject baseObject = new GameObject();
			baseObject.name = "Base" + (i + 1).ToString("000");
			baseObject.transform.parent = transform;
			GameObject lineObject = new GameObject();
			lineObject.transform.parent = baseObject.transform;
			Line lineScript = lineObject.AddComponent<Line>();
			lineScript.idx = i;

			Transform line = lineObject.transform;
			lines[i] = line;
			line.parent = baseObject.transform;
			line.localPosition = (i - 4.55f) * Vector3.right * cellSize.x  + Vector3.forward * cellSize.y;
			line.localScale = Vector3.one;

			lineObject.name = "Line" + (i + 1).ToString("000");
			lineScript.items = new Tile[totalCell];
			for (int j = 0; j < totalCell; j ++) 
			{
				GameObject cellItemObject = GameObject.Instantiate(cellItemPrefab) as GameObject;
				cellItemObject.name = "Tile" + (j + 1).ToString("000");
				Transform cellItemTransform = cellItemObject.transform;

				Tile tileScript = cellItemObject.GetComponent<Tile>();
				tileScript.height = cellSize.y;
				tileScript.slotMachine = this;
				// Random.Range(0, totalSymbols) already lies in 0 to totalSymbols - 1, so every
				// tile gets a valid symbol index.
				tileScript.SetTileType(UnityEngine.Random.Range(0, totalSymbols) % totalSymbols);
				tileScript.lineScript = lineScript;
				lineScript.items[j] = tileScript;
				tileScript.idx = j;

				cellItemTransform.parent = line;
				cellItemTransform.localPosition = Vector3.forward * (float)j * cellSize.y;
				cellItemTransform.localScale = cellScale;
				cellItemTransform.localRotation = Quaternion.identity;
			}
			lineScript.idx = i;
			lineList[i] = lineScript;
		}		
		// The whole machine is moved back along z once, after all reels exist.
		transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z - .25708f);

		// Collects every Tile component under this object now that the reels are built.
		items = GetComponentsInChildren<Tile>();
		// Starts the level with no highlight and no marked tiles.
		ClearChoice();
	}

	/// <summary>
	/// Runs callback once after dTime seconds; DoRoll and FindMatch use it to time the result, the
	/// next spin, the win effects and the free-spin banner.
	/// </summary>
	IEnumerator DelayAction (float dTime, Action callback)
	{
		yield return new WaitForSeconds (dTime);
		callback();
	}

	//show promo
	IEnumerator ShowPlatinumPromo(float dTime)
	{
		// After the delay, opens the shop HUD on the promo panel instead of the store list.
		yield return new WaitForSeconds (dTime);
		obj_shop_hud.SetActive (true);
		obj_storebase.SetActive (false);
		obj_firsttimeuserbonus.SetActive (true);
	}

	//allow promo purchase
	public void btn_DoPromotionPurchase()
	{
		// Opens the shop on its store view, hides both first-time panels, and starts the promoted
		// purchase one second later, once the shop is active.
		BtnOpenShop ();
		obj_storebase.SetActive (true);
		obj_firsttimeuserbonus.SetActive (false);
		obj_firsttimeuserexperience.SetActive (false);
		StartCoroutine(DelayPromotionPurchase(1f));
	}
	//allow promo purchase callback
	IEnumerator DelayPromotionPurchase(float dTime)
	{
		yield return new WaitForSeconds (dTime);
		main_shop_script.DoPromotionPurchase();
	}

	//lobby to ng hud negative toggle delay
	IEnumerator DelayAction2 (float dTime)
	{
		yield return new WaitForSeconds (dTime);
	}

	//repeat action callback function call
	IEnumerator RepeatAction (float dTime, int count, Action callback1, Action callback2, Action callback3)
	{
		// Counts count steps down, dTime apart. While count is above 1 it runs callback1, when the
		// count reaches 1 it runs callback2 at once, and the last step runs callback3. A reel
		// started with 8 gets seven rolls at 0 to 0.6 s, a stop at 0.6 s and a release at 0.7 s.
		// Each step starts a new coroutine, and a count of 1 or less runs only callback3.
		if (count > 1) {
			callback1 ();
		} else {
			callback3 ();
		}
		if (--count > 0) {
			if (count == 1) {
				callback2();
			}
			yield return new WaitForSeconds (dTime);
			StartCoroutine (RepeatAction (dTime, count, callback1, callback2, callback3));
		}
	}

	/// <summary>
	/// Starts the animation for one spin and resets per-spin state. It returns early while a bonus
	/// game is pending. It hides the buttons, zeroes the counters and shows a tip, then gives reel
	/// i a RepeatAction of 8 + 3i steps at 0.1 s, so the reels stop in order at about 0.6, 0.9,
	/// 1.2, 1.5 and 1.8 s. Input is blocked for 2.2 s, after which FindMatch scores the grid the
	/// reels left.
	/// </summary>
	void DoRoll ()
	{
		//bonus 1 sfx stop
		obj_sfx_bonus.Stop ();
		obj_sfx_bonus.volume = 1f;

		//is doing bonus round 1? don't allow to simulate other bonus items
		if (bBonus1Active == true) {
			// A pending bonus game blocks the roll before any state is touched, so the buttons and
			// counters stay as FindMatch left them.
			return;
		}

		//
		bBonus1Hit = false;
		// Stops the badge pulses from the previous win before the new spin.
		ShowAllPayLineNumbers ();

		//hide ranksection
		ResetGridAndLines ();

		//start spinning
		bIsSpinning = true;

		//rank increased?
		bRankIncreased = false;

		//default bonus hit values
		fx_bigwin.SetActive (false);
		fx_basicwin.SetActive (false);
		fx_bonuswin.SetActive (false);
		nBonus1Counter = 0;
		nBonus2Counter = 0;
		nProgressiveCounter = 0;
		nTotalScatterFound = 0;
		nTotalScatterFoundReset = 0;

		//zeroing counters
		nBaseXCounter = 0;
		nTotalSlotBarrelsStopped = 0;

		// Random.Range(0, 10) gives 0 to 9 and picks a tip message; during free spins the
		// remaining count is shown instead.
		int nGenRandomThresholdMessage = UnityEngine.Random.Range (0, 10);
		//alert messagebox
		if (bBonusRound == false) {
			if (bTournamentMode == false) {
				if (nGenRandomThresholdMessage == 0) {
					lbl_messagebox.text = "GOOD LUCK!";
				} else if (nGenRandomThresholdMessage == 1) {
					lbl_messagebox.text = "MATCH FIVE PROGRESSIVES FOR JACKPOT!";
				} else if (nGenRandomThresholdMessage == 2) {
					lbl_messagebox.text = "ALL WINNINGS DOUBLED IN FREE SPIN BONUS!";
				} else if (nGenRandomThresholdMessage == 3) {
					lbl_messagebox.text = "LUCKY SPIN!";
				} else if (nGenRandomThresholdMessage == 4) {
					lbl_messagebox.text = "INCREDIBLE SPIN!";
				} else if (nGenRandomThresholdMessage == 5) {
					lbl_messagebox.text = "BET MAXIMUM FOR THE HIGHEST PAYOUTS!";
				} else if (nGenRandomThresholdMessage == 6) {
					lbl_messagebox.text = "USE THE AUTOSPIN FEATURE TO KEEP SPINNING!";
				} else if (nGenRandomThresholdMessage == 7) {
					lbl_messagebox.text = "INCREASE YOUR RANK TO BET MORE!";
				} else if (nGenRandomThresholdMessage == 8) {
					lbl_messagebox.text = "THREE SCATTER OR MORE INITIATES FREE SPINS!";
				} else if (nGenRandomThresholdMessage == 9) {
					lbl_messagebox.text = "PLAY AGAINST OTHERS IN TOURNAMENT MODE!";
				} else if (nGenRandomThresholdMessage == 10) {
					lbl_messagebox.text = "SPIN BIG WIN BIG!";
				} 
			} else if (bTournamentMode == true) {
				if (nGenRandomThresholdMessage == 0) {
					lbl_messagebox.text = "GOOD LUCK!";
				} else if (nGenRandomThresholdMessage == 1) {
					lbl_messagebox.text = "KEEP ON SPINNING!";
				} else if (nGenRandomThresholdMessage == 2) {
					lbl_messagebox.text = "ALL WINNINGS DOUBLED IN FREE SPIN BONUS!";
				} else if (nGenRandomThresholdMessage == 3) {
					lbl_messagebox.text = "LUCKY SPIN!";
				} else if (nGenRandomThresholdMessage == 4) {
					lbl_messagebox.text = "YOU'RE STILL IN THE RACE! SPIN AGAIN!";
				} else if (nGenRandomThresholdMessage == 5) {
					lbl_messagebox.text = "YOU'RE ON A WINNING STREAK!";
				} else if (nGenRandomThresholdMessage == 6) {
					lbl_messagebox.text = "PLAY MAXIMUM BET FOR HIGHER PAYOUTS!";
				} else if (nGenRandomThresholdMessage == 7) {
					lbl_messagebox.text = "INCREASE YOUR RANK TO BET MORE!";
				} else if (nGenRandomThresholdMessage == 8) {
					lbl_messagebox.text = "THREE BONUS OR MORE INITIATES FREE SPINS!";
				} else if (nGenRandomThresholdMessage == 9) {
					lbl_messagebox.text = "ONLY THE TOP PLAYERS WILL WIN BIG!";
				} else if (nGenRandomThresholdMessage == 10) {
					lbl_messagebox.text = "SPIN BIG WIN BIG!";
				} 
			}
		} else if (bBonusRound == true) {
			// totalFreeSpins still counts this spin here, since FindMatch takes it off only after
			// the roll, hence the - 1.
			lbl_messagebox.text = (totalFreeSpins - 1) + " FREE SPINS LEFT!";
		}
		fx_win.SetActive (false);

		//rank indicator
		if (bBonusRound == false) {
			// The rank icon pulses at the start of paid spins only, matching the level points
			// added in Spin.
			fx_rank.SetActive (true);
			iTween.PunchScale (icon_rank, new Vector3 (2f, 2f), 1f);
		}

		//btns off during spins
		btn_maxbet.SetActive (false);
		btn_bet.SetActive (false);
		btn_spin.SetActive (false);

		//hide tournament hud
		if (bTournamentMode == true) {
			lbl_base_tournament_data.gameObject.SetActive (false);
			obj_base_tournament_data_bg.SetActive (false);
		}

		// Stop times must follow reel order, because the stop callback takes the reel index from
		// nBaseXCounter, which only counts stops.
		for (int i = 0; i < totalLine; i ++) 
		{
			Transform line = lines[i];

			//callback functions order as following;
			//start - doRoll - stoppedCell - selectTiles - releaseTiles
			StartCoroutine (
				RepeatAction (
					0.1f,
					(8 + i * 3),
					() => {
						// Roll step: tells the reel to move its cells; receivers that are missing
						// are ignored.
						line.SendMessage ("RollCells", true, SendMessageOptions.DontRequireReceiver);
					},
					() => {
						// Stop step: plays the stop sound, takes this reel's index from the number
						// of stops so far, and checks its tiles for the near-miss sounds.
						stopSound.Play ();
						nBaseXCounter++;
						int nBaseX = nBaseXCounter - 1;
						int nBaseY = 2;

						bingoList = new List<int> ();
						typeList = new List<int> ();
						countList = new List<int> ();
						nTotalSlotBarrelsStopped++;
					
						//play random sfx sounds
						bool nSimpleHit1 = false;
						// Each reel counts at most one progressive and one scatter, however many
						// it shows.
						bool nSimpleHit4 = false;
						for (int nCheckingSymbols = 0; nCheckingSymbols < 3; nCheckingSymbols++) {
							// Reads tiles 3, 4 and 5 of this reel (items is 0-based and nBaseY is
							// 2).
							Tile targetTile = lineList [nBaseX].items [nBaseY + nCheckingSymbols + 1];
							int nTileType = targetTile.GetTileType ();
							//	progressive
							if ((nTileType == progressiveIndex) && (nSimpleHit1 == false)) {
								nSimpleHit1 = true;
								nProgressiveCounter++;
								// The stop count is never below the progressive count, so counter
								// == k with fewer than k + 1 stops means every reel so far showed
								// a progressive; the sound rises only for an unbroken run from
								// reel 1.
								if ((nProgressiveCounter == 1) && (nTotalSlotBarrelsStopped < 2)) {
									obj_sfx.clip = sound_progressive_simplehit_1;
									obj_sfx.Stop ();
									obj_sfx.loop = false;
									obj_sfx.pitch = 1f;
									obj_sfx.volume = 1f;
									obj_sfx.Play ();
								} else if ((nProgressiveCounter == 2) && (nTotalSlotBarrelsStopped < 3)) {
									obj_sfx.clip = sound_progressive_simplehit_2;
									obj_sfx.Stop ();
									obj_sfx.loop = false;
									obj_sfx.pitch = 1f;
									obj_sfx.volume = 1f;
									obj_sfx.Play ();
								} else if ((nProgressiveCounter == 3) && (nTotalSlotBarrelsStopped < 4)) {
									obj_sfx.clip = sound_progressive_simplehit_3;
									obj_sfx.Stop ();
									obj_sfx.loop = false;
									obj_sfx.pitch = 1f;
									obj_sfx.volume = 1f;
									obj_sfx.Play ();
								} else if ((nProgressiveCounter == 4) && (nTotalSlotBarrelsStopped < 5)) {
									obj_sfx.clip = sound_progressive_simplehit_4;
									obj_sfx.Stop ();
									obj_sfx.loop = false;
									obj_sfx.pitch = 1f;
									obj_sfx.volume = 1f;
									obj_sfx.Play ();
								} 
							}
							if ((nTileType == scatterIndex) && (nSimpleHit4 == false)) {
								nSimpleHit4 = true;
								nTotalScatterFound++;

								// The first scatter starts a looping drumroll on the bonus source;
								// the third scatter or the checks below stop it.
								if (nTotalScatterFound == 1) {
									obj_sfx_bonus.clip = sBGSFXDrumrollForBonus;
									obj_sfx_bonus.loop = true;
									obj_sfx_bonus.pitch = 1f;
									obj_sfx_bonus.volume = 0.3f;
									obj_sfx_bonus.Play ();

									obj_sfx3.clip = sound_scatter_simplehit_1;
									obj_sfx3.Stop ();
									obj_sfx3.loop = false;
									obj_sfx3.pitch = 1f;
									obj_sfx3.volume = 1f;
									obj_sfx3.Play ();
								} else if (nTotalScatterFound == 2) {
									obj_sfx3.clip = sound_scatter_simplehit_2;
									obj_sfx3.Stop ();
									obj_sfx3.loop = false;
									obj_sfx3.pitch = 1f;
									obj_sfx3.volume = 1f;
									obj_sfx3.Play ();
								} else if (nTotalScatterFound == 3) {
									//show fxbg
									obj_sfx3.clip = sound_scatter_fullhit;
									obj_sfx3.Stop ();
									obj_sfx3.loop = false;
									obj_sfx3.pitch = 1f;
									obj_sfx3.volume = 1f;
									obj_sfx3.Play ();
									//bonus 1 sfx stop
									obj_sfx_bonus.Stop ();
									obj_sfx_bonus.volume = 1f;
								} 
							}
						}

						// After four reels with fewer than two scatters, three are out of reach,
						// so the suspense sounds stop; after the fifth reel they stop regardless.
						if ((nTotalSlotBarrelsStopped == 4) && (nTotalScatterFound < 2)) {
							//bonus 1 sfx stop
							obj_sfx2.Stop ();
							obj_sfx_bonus.Stop ();
							obj_sfx_bonus.volume = 1f;
						} else if (nTotalSlotBarrelsStopped >= 5) {
							//bonus 1 sfx stop
							obj_sfx2.Stop ();
							obj_sfx_bonus.Stop ();
							obj_sfx_bonus.volume = 1f;
						}
					},
					() => {
						// Release step: ends this reel's roll.
						line.SendMessage ("RollCells", false, SendMessageOptions.DontRequireReceiver);
					}
				)
			);

		}
		// isInput stays false until the reels have stopped and the result is in, which keeps Spin
		// and ToggleAuto from starting another roll.
		isInput = false;
		StartCoroutine (DelayAction (2.2f, () => {
			isInput = true;
			FindMatch(0, 2);
		}));
	}

	/// <summary>
	/// Scores the visible 3x5 window (rows baseY to baseY + 2 of each reel) after the reels stop.
	/// In order it refreshes the threshold, uses a tournament pull, resets the music and counts
	/// scatters. It then scores all 25 paylines, charges the bet or uses a free spin, applies the
	/// multiplier and pays totalScore * bet. Last it checks for tournament end, bonus and jackpot
	/// hits, lights lines, chains the next spin and restores the buttons. On a paid spin the
	/// balance moves by the win minus the total bet.
	/// </summary>
	void FindMatch (int baseX, int baseY)
	{
		bBonus1Active = false;
		//rigging threshold
		//refresh threshold
		nTotalSpins++;
		nSpinCounterForThreshold++;
		// A new threshold is chosen on every tenth scored spin: 10, 20, 30 and so on.
		if (nSpinCounterForThreshold >= 10) {
			ResetThreshold ();
			nSpinCounterForThreshold = 0;
		}

		//autospin
		if (isAuto == true) {
			btn_autospin_false.SetActive (false);
			btn_autospin_true.SetActive (true);
		} else if (isAuto == false) {
			btn_autospin_false.SetActive (true);
			btn_autospin_true.SetActive (false);
		}

		HideAllPayLineNumbers ();

		bIsSpinning = false;

		//bonus 1 sfx stop
		obj_sfx_bonus.Stop ();
		obj_sfx_bonus.volume = 1f;

		// Taken before the free-spin handling changes bBonusRound, so the tournament-end check
		// below counts only paid pulls.
		bool bTurnPull = (bBonusRound == false);
		if (bTournamentMode == true) {
			if (bBonusRound == false) {
				// Free spins do not use up tournament pulls.
				nTournamentTurns--;
			}
		}

		//
		nTotalSlotBarrelsStopped = 0;

		//rank
		fx_rank.SetActive(false);

		//bonus 2 sfx
		obj_sfx2.Stop ();

		//regular music
		if ((obj_bgmusic.isPlaying == true) && (bBonusRound == false)) {
			obj_bgmusic.Stop ();
		}


		if (bBonusRound == false) {
			obj_bgmusic.clip = sBGMusicStopped;
			obj_bgmusic.loop = true;
			obj_bgmusic.pitch = 1f;
			obj_bgmusic.volume = 0.25f;
			obj_bgmusic.Play();
		}

		bingoList = new List<int>();
		typeList = new List<int>();
		countList = new List<int>();


		int totalScore = 0;

		// Scatters count anywhere in the 3x5 window, not only on paylines; more than two start
		// free spins further down.
		int scatterCount = 0;
		for (int i = 0; i < 3; i ++) 
		{
			for (int j = 0; j < 5; j ++) {
				Tile tile = lineList [baseX + j].items [baseY + i];
				int type = tile.GetTileType ();
				if (type == scatterIndex) {
					scatterCount++;
				}
			}
		}

		// PayData.line[i, j] is the row offset of payline i on reel j within the window.
		for (int i = 0; i < lanes; i ++) 
		{
			int count = 0;
			int type = -1;
			bool isWildHit = false;

			// The line's symbol is its first non-wild tile from the left, so a line of only wilds
			// pays as wild.
			for (int j = 0; j < 5; j ++) 
			{
				int temp = PayData.line [i, j];
				Tile tile = lineList [baseX + j].items [baseY + temp];
				int tileType = tile.GetTileType ();

				if(tileType != wildIndex) 
				{
					type = tileType;
					break; 
				} 
				else 
				{
					isWildHit = true;
				}
			}
			if(type < 0 && isWildHit) {
				type = wildIndex;
			}

			// Counts matches from reel 2 on, accepting the line symbol or a wild and stopping at a
			// scatter or any other symbol. Wild, A, A, B gives type A and count 2: the table is
			// read at [A, 2] and countList stores 3 symbols.
			for (int j = 1; j < 5; j ++) 
			{
				int temp = PayData.line [i, j];
				Tile tile = lineList [baseX + j].items [baseY + temp];
				int tileType = tile.GetTileType ();
				if(tileType == scatterIndex) break;
				if(type != tileType && wildIndex != tileType) break; 
				count ++;
			}

			// A single first-reel symbol (count 0) does not pay, and a zero table entry is not
			// recorded as a win.
			if(count > 0) 
			{
				int score = PayData.table[type, count];
				if(score > 0) {
					totalScore += score;
					bingoList.Add(i);
					typeList.Add(type);
					countList.Add(count + 1);
				}
			}
		}

		// No free spins left: this was a paid spin, so the total bet is taken now, before the win
		// is added.
		if (totalFreeSpins < 1) {
			
			//set to false, because only way is to win it via bonus1 situation
			bBonusRound = false;

			obj_bgmusic.Stop ();
			obj_bgmusic.clip = sBGMusicStopped;
			obj_bgmusic.loop = true;
			obj_bgmusic.pitch = 1f;
			obj_bgmusic.volume = 0.25f;
			obj_bgmusic.Play();

			SetMoney (money - totalBet);
		} else if ((totalFreeSpins > 0) && (obj_bonus1.activeSelf == false)) {
			//doing free spin here

			bBonusRound = true;
			// A free spin is used only while the bonus-game window is closed.
			totalFreeSpins--;

			SetFreeSpins (totalFreeSpins);

			//check if ending of bonus round and whether or not to play bonus end music sfx
			if (totalFreeSpins < 1) {
				// On the last free spin the multiplier goes back to 2, and the round's saved gold
				// is shown through the bonus count-up.
				nBonusMultiplier = 2;
				//bonus round complete
				bBonusRound = false;
				bBonusMusicPlaying = false;
				obj_bgmusic.Stop ();
				obj_bgmusic.clip = sBGMusicStopped;
				obj_bgmusic.loop = true;
				obj_bgmusic.pitch = 1f;
				obj_bgmusic.volume = 0.25f;
				obj_bgmusic.Play();

				//turn off freespins
				DisplayFreeSpins (false);

				if (fx_freespins.activeSelf == true) {
					fx_freespins.SetActive (false);
				}
				//
				//bonus indicator
				fx_bonuswin.SetActive (true);

				bottom_window_center.SetActive(true);

				//super activation
				if (isAuto == true) {
					btn_autospin_true.SetActive (true);
					btn_autospin_false.SetActive (false);
				} else if (isAuto == false) {
					btn_autospin_true.SetActive (false);
					btn_autospin_false.SetActive (true);
				}
				//it was a win here, award the win amount x 2 for bonus round
				nTotalGoldBonusRound = nTotalGoldBonusRound + (totalScore * bet);
				// The label shows half the total times two, so 1,000 saved reads "500 x 2 =
				// 1,000".
				lbl_messagebox.text = "YOU WON " + (nTotalGoldBonusRound/2).ToString ("#,##0") + " x 2 = " + nTotalGoldBonusRound.ToString ("#,##0") + " IN BONUS! LUCKY STREAK!";

				obj_bigwincounterbonus.SetActive (true);
				bigwincounterbonus_code.bAwardGoldShown = false;
				bigwincounterbonus_code.ShowCountup (nTotalGoldBonusRound);
				// Cleared so the next bonus round starts from zero.
				nTotalGoldBonusRound = 0;
			} 
		} 

		if (bBonusRound == true) {
			// During free spins each spin's line total is multiplied, from 2 up by 1 per
			// retrigger; bBonusRound is already false here on the last free spin.
			totalScore *= nBonusMultiplier;
		}

		//final win
		int multiplyMoney = 1;
		totalScore *= multiplyMoney;
		// The gold won is score times the per-line bet: a score of 40 at 10 per line pays 400.
		SetWin ((totalScore * bet));
		PlusMoney ((totalScore * bet));

		//tournament score operations
		if (bTournamentMode == true) {
			// Tournament score is the running sum of payouts, free spins included.
			nTotalScoreTournament = nTotalScoreTournament + (totalScore * bet);
			lbl_tournament_score.text = string.Empty + nTotalScoreTournament.ToString ("#,##0");
			// Turns reach -1 after the pull shown as "LAST!", and that ends the tournament.
			if (bTurnPull && nTournamentTurns < 0) {
				TournamentCompleted ("TOURNAMENT COMPLETED!\n==============\n\n" + sNameOfTurns + " Depleted\nFINAL SCORE: " + nTotalScoreTournament.ToString ("#,##0"));
			}
		}

		int isRepeatCount = -1;
		int isRepeatType = -1;
		// For each winning line: check for the bonus game or the jackpot, then light its segments
		// and badge.
		for (int i = 0; i < bingoList.Count; i ++) 
		{
			//high light line
			int temp = bingoList [i];
			int type = typeList [i];
			int tempCount = countList [i];

			// Three or more bonus symbols on a line start the bonus game once per spin; autospin
			// is switched off and the window opens after 4 seconds, seeded with the per-line bet.
			if (type == bonus1Index && tempCount >= 3 && obj_bonus1.activeSelf == false && bBonus1Hit == false) {
				//bonus wins!! show the bonus 1 module
				bBonus1Hit = true;
				bottom_window_center.SetActive (false);

				obj_sfx_bonus.clip = sound_bonus1_success_sound;
				obj_sfx_bonus.Stop ();
				obj_sfx_bonus.loop = false;
				obj_sfx_bonus.pitch = 1f;
				obj_sfx_bonus.volume = 1f;
				obj_sfx_bonus.Play ();

				isAuto = false;
				btn_autospin_false.SetActive (true);
				btn_autospin_true.SetActive (false);

				bBonus1Active = true;

				StartCoroutine (DelayBonus1 (4f, bet));
			}
			// Five progressive symbols on one line switch off autospin and show the jackpot window
			// after 4 seconds.
			if (type == progressiveIndex && tempCount == 5) {
				//progressive jackpot!! show the jackpot module
				bottom_window_center.SetActive (false);
				obj_sfx_bonus.clip = sound_progressive_success_sound;
				obj_sfx_bonus.Stop ();
				obj_sfx_bonus.loop = false;
				obj_sfx_bonus.pitch = 1f;
				obj_sfx_bonus.volume = 1f;
				obj_sfx_bonus.Play ();

				isAuto = false;
				btn_autospin_false.SetActive (true);
				btn_autospin_true.SetActive (false);

				StartCoroutine (DelayProgressive (4f));
			}
			string sReportDetails = type + " : " + tempCount + " = ";
			for (int j = 0; j < tempCount; j++) {
				int lineY = PayData.line [temp, j];

				sReportDetails = sReportDetails + "(" + j + "," + lineY + "), ";

				// Each payline index maps to a fixed set of segment objects whose first digit runs
				// 0 to 4 across the reels. The whole line is lit even for a three-symbol win, and
				// the badge number is the index plus one.
				if (temp == 0) {
					line_01.SetActive (true);
					line_01_R2.SetActive (true);

					line_11.SetActive (true);
					line_11_R1.SetActive (true);
					line_11_R2.SetActive (true);

					line_21.SetActive (true);
					line_21_R1.SetActive (true);
					line_21_R2.SetActive (true);

					line_31.SetActive (true);
					line_31_R1.SetActive (true);
					line_31_R2.SetActive (true);

					line_41.SetActive (true);
					line_41_R1.SetActive (true);
					ShowPayLineNumber (1);
				} else if (temp == 1) {
					line_00.SetActive (true);
					line_00_R2.SetActive (true);

					line_10.SetActive (true);
					line_10_R1.SetActive (true);
					line_10_R2.SetActive (true);

					line_20.SetActive (true);
					line_20_R1.SetActive (true);
					line_20_R2.SetActive (true);

					line_30.SetActive (true);
					line_30_R1.SetActive (true);
					line_30_R2.SetActive (true);

					line_40.SetActive (true);
					line_40_R1.SetActive (true);
					ShowPayLineNumber (2);
				} else if (temp == 2) {
					line_02.SetActive (true);
					line_02_R2.SetActive (true);

					line_12.SetActive (true);
					line_12_R1.SetActive (true);
					line_12_R2.SetActive (true);

					line_22.SetActive (true);
					line_22_R1.SetActive (true);
					line_22_R2.SetActive (true);

					line_32.SetActive (true);
					line_32_R1.SetActive (true);
					line_32_R2.SetActive (true);

					line_42.SetActive (true);
					line_42_R1.SetActive (true);
					ShowPayLineNumber (3);
				} else if (temp == 3) {
					line_00.SetActive (true);
					line_00_U2.SetActive (true);

					line_11.SetActive (true);
					line_11_U1.SetActive (true);
					line_11_U2.SetActive (true);

					line_22.SetActive (true);
					line_22_U1.SetActive (true);
					line_22_D2.SetActive (true);

					line_31.SetActive (true);
					line_31_D1.SetActive (true);
					line_31_D2.SetActive (true);

					line_40.SetActive (true);
					line_40_D1.SetActive (true);
					ShowPayLineNumber (4);
				} else if (temp == 4) {
					line_02.SetActive (true);
					line_02_D2.SetActive (true);

					line_11.SetActive (true);
					line_11_D1.SetActive (true);
					line_11_D2.SetActive (true);

					line_20.SetActive (true);
					line_20_D1.SetActive (true);
					line_20_U2.SetActive (true);

					line_31.SetActive (true);
					line_31_U1.SetActive (true);
					line_31_U2.SetActive (true);

					line_42.SetActive (true);
					line_42_U1.SetActive (true);
					ShowPayLineNumber (5);
				} else if (temp == 5) {
					line_00.SetActive (true);
					line_00_R2.SetActive (true);

					line_10.SetActive (true);
					line_10_R1.SetActive (true);
					line_10_U2.SetActive (true);

					line_21.SetActive (true);
					line_21_U1.SetActive (true);
					line_21_U2.SetActive (true);

					line_32.SetActive (true);
					line_32_U1.SetActive (true);
					line_32_R2.SetActive (true);

					line_42.SetActive (true);
					line_42_R1.SetActive (true);
					ShowPayLineNumber (6);
				} else if (temp == 6) {
					line_02.SetActive (true);
					line_02_R2.SetActive (true);

					line_12.SetActive (true);
					line_12_R1.SetActive (true);
					line_12_D2.SetActive (true);

					line_21.SetActive (true);
					line_21_D1.SetActive (true);
					line_21_D2.SetActive (true);

					line_30.SetActive (true);
					line_30_D1.SetActive (true);
					line_30_R2.SetActive (true);

					line_40.SetActive (true);
					line_40_R1.SetActive (true);
					ShowPayLineNumber (7);
				} else if (temp == 7) {
					line_01.SetActive (true);
					line_01_R2.SetActive (true);

					line_11.SetActive (true);
					line_11_R1.SetActive (true);
					line_11_D2.SetActive (true);

					line_20.SetActive (true);
					line_20_D1.SetActive (true);
					line_20_U2.SetActive (true);

					line_31.SetActive (true);
					line_31_U1.SetActive (true);
					line_31_R2.SetActive (true);

					line_41.SetActive (true);
					line_41_R1.SetActive (true);
					ShowPayLineNumber (8);
				} else if (temp == 8) {
					line_01.SetActive (true);
					line_01_R2.SetActive (true);

					line_11.SetActive (true);
					line_11_R1.SetActive (true);
					line_11_U2.SetActive (true);

					line_22.SetActive (true);
					line_22_U1.SetActive (true);
					line_22_D2.SetActive (true);

					line_31.SetActive (true);
					line_31_D1.SetActive (true);
					line_31_R2.SetActive (true);

					line_41.SetActive (true);
					line_41_R1.SetActive (true);
					ShowPayLineNumber (9);
				} else if (temp == 9) {
					line_00.SetActive (true);
					line_00_U2.SetActive (true);

					line_11.SetActive (true);
					line_11_U1.SetActive (true);
					line_11_D2.SetActive (true);

					line_20.SetActive (true);
					line_20_D1.SetActive (true);
					line_20_U2.SetActive (true);

					line_31.SetActive (true);
					line_31_U1.SetActive (true);
					line_31_D2.SetActive (true);

					line_40.SetActive (true);
					line_40_D1.SetActive (true);
					ShowPayLineNumber (10);
				} else if (temp == 10) {
					line_02.SetActive (true);
					line_02_D2.SetActive (true);

					line_11.SetActive (true);
					line_11_D1.SetActive (true);
					line_11_U2.SetActive (true);

					line_22.SetActive (true);
					line_22_U1.SetActive (true);
					line_22_D2.SetActive (true);
					line_31.SetActive (true);
					line_31_D1.SetActive (true);
					line_31_U2.SetActive (true);
					line_42.SetActive (true);
					line_42_U1.SetActive (true);
					ShowPayLineNumber (11);
				} else if (temp == 11) {
					line_00.SetActive (true);
					line_00_U2.SetActive (true);

					line_11.SetActive (true);
					line_11_U1.SetActive (true);
					line_11_R2.SetActive (true);

					line_21.SetActive (true);
					line_21_R1.SetActive (true);
					line_21_R2.SetActive (true);

					line_31.SetActive (true);
					line_31_R1.SetActive (true);
					line_31_D2.SetActive (true);

					line_40.SetActive (true);
					line_40_D1.SetActive (true);
					ShowPayLineNumber (12);
				} else if (temp == 12) {
					line_02.SetActive (true);
					line_02_D2.SetActive (true);

					line_11.SetActive (true);
					line_11_D1.SetActive (true);
					line_11_R2.SetActive (true);

					line_21.SetActive (true);
					line_21_R1.SetActive (true);
					line_21_R2.SetActive (true);

					line_31.SetActive (true);
					line_31_R1.SetActive (true);
					line_31_U2.SetActive (true);

					line_42.SetActive (true);
					line_42_U1.SetActive (true);
					ShowPayLineNumber (13);
				} else if (temp == 13) {
					line_01.SetActive (true);
					line_01_D2.SetActive (true);

					line_10.SetActive (true);
					line_10_D1.SetActive (true);
					line_10_U2.SetActive (true);

					line_21.SetActive (true);
					line_21_U1.SetActive (true);
					line_21_U2.SetActive (true);

					line_32.SetActive (true);
					line_32_U1.SetActive (true);
					line_32_D2.SetActive (true);

					line_41.SetActive (true);
					line_41_D1.SetActive (true);
					ShowPayLineNumber (14);
				} else if (temp == 14) {
					line_01.SetActive (true);
					line_01_U2.SetActive (true);

					line_12.SetActive (true);
					line_12_U1.SetActive (true);
					line_12_D2.SetActive (true);

					line_21.SetActive (true);
					line_21_D1.SetActive (true);
					line_21_D2.SetActive (true);

					line_30.SetActive (true);
					line_30_D1.SetActive (true);
					line_30_U2.SetActive (true);

					line_41.SetActive (true);
					line_41_U1.SetActive (true);
					ShowPayLineNumber (15);
				} else if (temp == 15) {
					line_01.SetActive (true);
					line_01_D2.SetActive (true);

					line_10.SetActive (true);
					line_10_D1.SetActive (true);
					line_10_R2.SetActive (true);

					line_20.SetActive (true);
					line_20_R1.SetActive (true);
					line_20_R2.SetActive (true);

					line_30.SetActive (true);
					line_30_R1.SetActive (true);
					line_30_U2.SetActive (true);

					line_41.SetActive (true);
					line_41_U1.SetActive (true);
					ShowPayLineNumber (16);
				} else if (temp == 16) {
					line_01.SetActive (true);
					line_01_U2.SetActive (true);

					line_12.SetActive (true);
					line_12_U1.SetActive (true);
					line_12_R2.SetActive (true);

					line_22.SetActive (true);
					line_22_R1.SetActive (true);
					line_22_R2.SetActive (true);

					line_32.SetActive (true);
					line_32_R1.SetActive (true);
					line_32_D2.SetActive (true);

					line_41.SetActive (true);
					line_41_D1.SetActive (true);
					ShowPayLineNumber (17);
				} else if (temp == 17) {
					line_00.SetActive (true);
					line_00_R2.SetActive (true);

					line_10.SetActive (true);
					line_10_R1.SetActive (true);
					line_10_R2.SetActive (true);

					line_20.SetActive (true);
					line_20_R1.SetActive (true);
					line_20_U2.SetActive (true);

					line_31.SetActive (true);
					line_31_U1.SetActive (true);
					line_31_U2.SetActive (true);

					line_42.SetActive (true);
					line_42_U1.SetActive (true);
					ShowPayLineNumber (18);
				} else if (temp == 18) {
					line_02.SetActive (true);
					line_02_R2.SetActive (true);

					line_12.SetActive (true);
					line_12_R1.SetActive (true);
					line_12_R2.SetActive (true);

					line_22.SetActive (true);
					line_22_R1.SetActive (true);
					line_22_D2.SetActive (true);

					line_31.SetActive (true);
					line_31_D1.SetActive (true);
					line_31_D2.SetActive (true);

					line_40.SetActive (true);
					line_40_D1.SetActive (true);
					ShowPayLineNumber (19);
				} else if (temp == 19) {
					line_00.SetActive (true);
					line_00_U2.SetActive (true);

					line_11.SetActive (true);
					line_11_U1.SetActive (true);
					line_11_U2.SetActive (true);

					line_22.SetActive (true);
					line_22_U1.SetActive (true);
					line_22_R2.SetActive (true);

					line_32.SetActive (true);
					line_32_R1.SetActive (true);
					line_32_R2.SetActive (true);

					line_42.SetActive (true);
					line_42_R1.SetActive (true);
					ShowPayLineNumber (20);
				} else if (temp == 20) {
					line_02.SetActive (true);
					line_02_D2.SetActive (true);

					line_11.SetActive (true);
					line_11_D1.SetActive (true);
					line_11_D2.SetActive (true);

					line_20.SetActive (true);
					line_20_D1.SetActive (true);
					line_20_R2.SetActive (true);

					line_30.SetActive (true);
					line_30_R1.SetActive (true);
					line_30_R2.SetActive (true);

					line_40.SetActive (true);
					line_40_R1.SetActive (true);
					ShowPayLineNumber (21);
				} else if (temp == 21) {
					line_00.SetActive (true);
					line_00_R2.SetActive (true);

					line_10.SetActive (true);
					line_10_R1.SetActive (true);
					line_10_U2.SetActive (true);

					line_21.SetActive (true);
					line_21_U1.SetActive (true);
					line_21_D2.SetActive (true);

					line_30.SetActive (true);
					line_30_D1.SetActive (true);
					line_30_R2.SetActive (true);

					line_40.SetActive (true);
					line_40_R1.SetActive (true);
					ShowPayLineNumber (22);
				} else if (temp == 22) {
					line_02.SetActive (true);
					line_02_R2.SetActive (true);

					line_12.SetActive (true);
					line_12_R1.SetActive (true);
					line_12_D2.SetActive (true);

					line_21.SetActive (true);
					line_21_D1.SetActive (true);
					line_21_U2.SetActive (true);

					line_32.SetActive (true);
					line_32_U1.SetActive (true);
					line_32_R2.SetActive (true);

					line_42.SetActive (true);
					line_42_R1.SetActive (true);
					ShowPayLineNumber (23);
				} else if (temp == 23) {
					line_01.SetActive (true);
					line_01_R2.SetActive (true);
					line_11.SetActive (true);
					line_11_R1.SetActive (true);
					line_11_R2.SetActive (true);
					line_21.SetActive (true);
					line_21_R1.SetActive (true);
					line_21_D2.SetActive (true);

					line_30.SetActive (true);
					line_30_D1.SetActive (true);
					line_30_U2.SetActive (true);

					line_41.SetActive (true);
					line_41_U1.SetActive (true);
					ShowPayLineNumber (24);
				} else if (temp == 24) {
					line_01.SetActive (true);
					line_01_R2.SetActive (true);

					line_11.SetActive (true);
					line_11_R1.SetActive (true);
					line_11_R2.SetActive (true);

					line_21.SetActive (true);
					line_21_R1.SetActive (true);
					line_21_U2.SetActive (true);

					line_32.SetActive (true);
					line_32_U1.SetActive (true);
					line_32_D2.SetActive (true);

					line_41.SetActive (true);
					line_41_D1.SetActive (true);
					ShowPayLineNumber (25);
				}

				isRepeatCount = j;
				isRepeatType = type;
			}
		}

		//this is to check to see if we have any wining lines, if we do then true. It is used for displaying each winning line on the slots
		if (bingoList.Count > 0) {
			// The highlight cycle shows each winning line once, 0.3 seconds apart, and then
			// clears. DisplayHighlight checks isHighlight, so ClearChoice at the next spin stops a
			// cycle still running.
			isHighlight = true;
			StartCoroutine(RepeatAction(0.3f, bingoList.Count + 1, () => {
				DisplayHighlight(0, 2);
			}, () => {
			}, () => {
				ClearHighlight();
			}));
		}

		//if he says we should spin again then
		//at least 3 barrels aligned with scatter symbol repeated - activate feature bonus for free spins
		if ((isAuto == true) || (totalFreeSpins > 0) || (scatterCount > 2)) {
			// Chaining needs autospin, free spins owed, or a scatter trigger, and no open bonus or
			// monster-win window. The next spin waits 2.2 seconds plus the full highlight cycle,
			// so two winning lines add 0.9 seconds.
			if ((obj_bonus1.activeSelf == false) && (monsterwin_code.gameObject.activeSelf == false)) {
				StartCoroutine (DelayAction (2.2f + (0.3f * (bingoList.Count + 1)), () => {
					Spin ();
				}));

				//at least 3 barrels aligned with scatter symbol repeated - activate feature bonus for free spins
				if (scatterCount > 2) {
					//special effect
					if (bBonusRound == true) {
						// A retrigger during free spins adds 7 spins and raises the multiplier by
						// 1; from the base game the count comes from PayData.totalFreeSpins.
						totalFreeSpins = totalFreeSpins + 7;
						nBonusMultiplier = nBonusMultiplier + 1;
						SetFreeSpins (totalFreeSpins);
						lbl_messagebox.text = string.Empty + nBonusMultiplier + "X MULTIPLIER!!";
					} else if (bBonusRound == false) {
						totalFreeSpins = totalFreeSpins + PayData.totalFreeSpins;
						SetFreeSpins (totalFreeSpins);
					}

					// Autospin is switched off and both autospin buttons hidden while free spins
					// run; a later FindMatch shows the matching button again.
					isAuto = false;
					btn_autospin_false.SetActive (false);
					btn_autospin_true.SetActive (false);

					obj_sfx_bonus.clip = sound_scatter_success_sound;
					obj_sfx_bonus.Stop ();
					obj_sfx_bonus.loop = false;
					obj_sfx_bonus.pitch = 1f;
					obj_sfx_bonus.volume = 1f;
					obj_sfx_bonus.Play ();

					// Set now so the chained Spin plays the bonus music and skips the money check.
					bBonusRound = true;

					// After the highlight cycle, the scatter tiles are marked and the free-spin
					// title is shown; it is hidden again 2 seconds later.
					StartCoroutine (DelayAction (1f + (0.3f * (bingoList.Count + 1)), () => {
						for (int i = 0; i < 3; i ++) 
						{
							for (int j = 0; j < 5; j ++) {
								Tile tile = lineList [baseX + j].items [baseY + i];
								int type = tile.GetTileType ();
								if (type == scatterIndex) {
									tile.ShowChoice (0.2f);
								}
							}
						}
						DisplayFreeSpins(true); 
						DisplayFxTitle(true);
					}));
					StartCoroutine (DelayAction (3f + (0.3f * (bingoList.Count + 1)), () => {
						//show free spins graphic banner
						DisplayFxTitle(false);
					}));
				}
			}
		}

		// Win effects run 0.1 seconds later in a closure that reads totalScore after the
		// multiplier.
		if (totalScore > 0) {
			StartCoroutine(DelayAction(0.1f, () => {
				//gold reward for bonus round currency
				if ((bBonusRound == true) && (totalFreeSpins > 0)) {
					// Free-spin wins are saved for the end-of-round count-up; the last free spin
					// is added directly above.
					nTotalGoldBonusRound = nTotalGoldBonusRound + (totalScore * bet);
				}

				cashSound.Play();
				fx_win.SetActive (true);
				fx_basicwin.SetActive (true);
				iTween.PunchScale (icon_gold, new Vector3 (2f, 2f), 1f);
				// Tiers compare the payout with the total bet: at a 250 bet, more than 2,500 is a
				// monster win and more than 1,000 a big win.
				if (totalScore * bet > totalBet * 10) {

					//monster win
					obj_sfx.clip = sBGSFXMonsterWin;
					obj_sfx.loop = false;
					obj_sfx.pitch = 1f;
					obj_sfx.volume = 1f;
					obj_sfx.Play();

					//progressive is not winning
					if ((obj_progressivewin.activeSelf == false) && (bBonus1Hit == false) && (monsterwin_code.gameObject.activeSelf == false)) {
						// Shown only when no jackpot window is open, no bonus was hit this spin
						// and no count-up is already showing.
						monsterwin_code.gameObject.SetActive (true);
						monsterwin_code.ShowCountup (totalScore * bet);
					}
				} else if (totalScore * bet > totalBet * 4) {

					//big win
					obj_sfx.clip = sBGSFXBigWin;
					obj_sfx.loop = false;
					obj_sfx.pitch = 1f;
					obj_sfx.volume = 1f;
					obj_sfx.Play();

					fx_bigwin.SetActive (true);
				}
			}));
		}

		//restore play buttons
		if (bBonusRound == false) {
			// Buttons come back only outside free spins, and the rank cap is applied again first
			// in case a rank-up raised betIndex during the spin.
			SetBetIncrease ();
			btn_maxbet.SetActive (true);
			btn_bet.SetActive (true);
			btn_spin.SetActive (true);
			if (bTournamentMode == true) {
				lbl_base_tournament_data.gameObject.SetActive (true);
				obj_base_tournament_data_bg.SetActive (true);
			}
		}

		// A reward claimed while the reels moved gets its cap now that they are still.
		if ((bRankIncreased == true) && (bIsSpinning == false) && (bBonusRound == false)) {
			SetBetIncrease ();
			bRankIncreased = false;
		}
	}

	/// <summary>
	/// Stops the highlight cycle and resets it to the first winning line.
	/// </summary>
	void ClearHighlight()
	{
		isHighlight = false;
		highlightCounter = 0;
		highlightLine.SetVisible(false);
	}

	/// <summary>
	/// Draws one winning line's path through all five reels, then marks only its matched tiles.
	/// Calls step through bingoList with a wrapping counter, so with two wins the third call shows
	/// the first line again.
	/// </summary>
	void DisplayHighlight (int baseX, int baseY)
	{
		if (isHighlight == false) return;
		if (bingoList.Count < 1) return;

		int index = highlightCounter % bingoList.Count;
		int temp = bingoList [index];
		int tempCount = countList [index];

		List<Vector3> path = new List<Vector3>();
		for (int j = 0; j < 5; j ++) 
		{
			int lineY = PayData.line[temp, j];
			Tile tile = lineList[j + baseX].items[lineY + baseY];
			path.Add(tile.transform.position);
		}
		highlightLine.path = path.ToArray();
		highlightLine.DrawLines();
		for (int j = 0; j < tempCount; j ++) 
		{
			int lineY = PayData.line[temp, j];
			Tile tile = lineList[j + baseX].items[lineY + baseY];

			tile.ShowChoice(.2f);

		}
		highlightCounter ++;
	}

	/// <summary>
	/// Clears the highlight and unmarks every tile; Spin calls it before DoRoll, and InitArena
	/// after building the reels.
	/// </summary>
	void ClearChoice()
	{
		ClearHighlight();
		foreach(Line lineScript in lineList) {
			foreach(Tile tile in lineScript.items) {
				tile.UnSetChoice();
			}
		}
	}

	//leveling up for rank increase and gold award
	public void AwardGoldAndContinue()
	{
		// Claims a rank-up reward. While the rank is 13 or less (nTotalRanks) the bet moves up one
		// tier, wrapping at the table end. It pays rank * 100 gold, into the saved balance in
		// tournaments and into money otherwise, then plays the reward effects and closes the
		// panel. The cap is applied now only when the reels are idle outside free spins; otherwise
		// FindMatch applies it.
		if (file.PlayerRank <= nTotalRanks) { 
			betIndex = (betIndex + 1) % PayData.betting.Length; 
		}

		//save gold
		if (bTournamentMode == true) {
			PlusMoneyRank (file.PlayerRank * nRankBonusMultiplier);
		} else if (bTournamentMode == false) {
			PlusMoney (file.PlayerRank * nRankBonusMultiplier);
		}

		//show special
		upgrade_fx.SetActive(true);

		//sfx
		string sFileAward = "Audio/" + sBGSFXPlayerRankIncreaseRewardGold;
		AudioClip audioFileAward = (AudioClip)Resources.Load(sFileAward);
		obj_sfx.clip = audioFileAward;
		obj_sfx.loop = false;
		obj_sfx.pitch = 1f;
		obj_sfx.volume = 1f;
		obj_sfx.Play();

		cashSound.Play();


		iTween.PunchScale(icon_gold,new Vector3(2f,2f),1f);

		obj_rankincrease.SetActive(false);

		bRankIncreased = true;

		//upgrade ranks, but if player is in bonus round, to maintain the multiplier towards level up
		if ((bBonusRound == false) && (bIsSpinning == false)) {
			SetBetIncrease ();
		}

	}

	/// <summary>
	/// Lets other objects start a spin one second later, through DelayedSpin.
	/// </summary>
	public void DoDelayedSpin()
	{
		StartCoroutine(DelayedSpin(1f));
	}

	IEnumerator DelayedSpin (float dTime)
	{
		yield return new WaitForSeconds (dTime);
		Spin ();
	}

	/// <summary>
	/// Checks and starts one spin. It refuses while the bonus game or monster-win window is open.
	/// With money for the total bet, or during free spins, and the reels idle, it picks the music,
	/// feeds the jackpot and rank progress, and may open the rank-up panel; then, if input is
	/// accepted, it clears marks and calls DoRoll. Without enough money outside free spins it plays
	/// an error and opens the shop, or in a tournament drops to the lowest bet.
	/// </summary>
	void Spin ()
	{
		//don't allow spin if the bonus window is active
		if ((obj_bonus1.activeSelf == true) || (monsterwin_code.gameObject.activeSelf == true)) {
			return;
		}

		if (money >= totalBet || bBonusRound == true) {
			if (bIsSpinning == false) {

				//simple flag to let user know to claim new rank reward
				lbl_rankincrease_collectupgrade_title.text = "CLAIM";


				//bgmusic store and cue music
				//check for bonus round sound
				if (bBonusRound == true) {
					// Bonus music starts once per round; FindMatch clears bBonusMusicPlaying when
					// the round ends.
					if (bBonusMusicPlaying == false) {

						string sBGMusic = "Audio/" + sBGMusicBonusRound;
						AudioClip clipBGMusic = (AudioClip)Resources.Load(sBGMusic);
						// The clip is loaded by name only for this comparison; the clip assigned
						// is the inspector reference.
						if (obj_bgmusic.clip != clipBGMusic) {
							obj_bgmusic.clip = sBGMusicBonusRound;
							obj_bgmusic.loop = true;
							obj_bgmusic.pitch = 1f;
							obj_bgmusic.volume = 0.4f;
							obj_bgmusic.Play ();
						}

						//bonus music is now playing
						bBonusMusicPlaying = true;
					}
				} else if (bBonusRound == false) {

					obj_bgmusic.clip = sBGMusicWhileRolling;
					obj_bgmusic.loop = true;
					obj_bgmusic.pitch = 1f;
					obj_bgmusic.volume = 1f;
					obj_bgmusic.Play ();
				}



				//
				//increase progressive number everytime user spins
				AddToProgressiveAndShow(totalBet);

//				load the file
				file.LoadGameData();

				// Each spin, free spins included, raises the jackpot by totalBet / 25, and level
				// points grow by the total bet, four times that with the platinum kit: a 250 bet
				// adds 250 or 1,000 points.
				if (file.bStarterkitPlatinum == true) {
					file.nCurrentLevelPoints = file.nCurrentLevelPoints + (totalBet * 4);
				}else if (file.bStarterkitPlatinum == false) {
					file.nCurrentLevelPoints = file.nCurrentLevelPoints + totalBet;
				}
//
				if (file.nCurrentLevelPoints >= file.nPointsRequiredForNextLevel) {

					//
					file.PlayerRank++;
					// Reaching the requirement ranks up and resets points to 0, dropping any
					// excess, and the new requirement follows the shared formula: rank 3 needs (3
					// + 1) * 360 * 4 / 4 = 1440. The bet then moves up one tier, wrapping, and
					// FindMatch later clamps it to the new cap.
					file.nCurrentLevelPoints = 0;

					//
					file.nPointsRequiredForNextLevel = (int)((((file.PlayerRank + 1) * 360))*(((float)file.PlayerRank + 1f)/4f));

					//player has ranked up, increase the bet
					betIndex = (betIndex + 1) % PayData.betting.Length;

					//update players maxbet to next level cashout reward
					if (file.PlayerRank < nRank_1) {
						// The panel shows the reward gold for the highest threshold reached: rank
						// 12 is at least nRank_5 (10) but below nRank_6, so it shows 5,000.
						lbl_rankincrease_maxbetvalue.text = "25";
					} else if (file.PlayerRank >= nRank_13) {
						lbl_rankincrease_maxbetvalue.text = string.Empty + nRankGold_13.ToString ("#,##0");
					} else if (file.PlayerRank >= nRank_12) {
						lbl_rankincrease_maxbetvalue.text = string.Empty + nRankGold_12.ToString ("#,##0");
					} else if (file.PlayerRank >= nRank_11) {
						lbl_rankincrease_maxbetvalue.text = string.Empty + nRankGold_11.ToString ("#,##0");
					} else if (file.PlayerRank >= nRank_10) {
						lbl_rankincrease_maxbetvalue.text = string.Empty + nRankGold_10.ToString ("#,##0");
					} else if (file.PlayerRank >= nRank_9) {
						lbl_rankincrease_maxbetvalue.text = string.Empty + nRankGold_9.ToString ("#,##0");
					} else if (file.PlayerRank >= nRank_8) {
						lbl_rankincrease_maxbetvalue.text = string.Empty + nRankGold_8.ToString ("#,##0");
					} else if (file.PlayerRank >= nRank_7) {
						lbl_rankincrease_maxbetvalue.text = string.Empty + nRankGold_7.ToString ("#,##0");
					} else if (file.PlayerRank >= nRank_6) {
						lbl_rankincrease_maxbetvalue.text = string.Empty + nRankGold_6.ToString ("#,##0");
					} else if (file.PlayerRank >= nRank_5) {
						lbl_rankincrease_maxbetvalue.text = string.Empty + nRankGold_5.ToString ("#,##0");
					} else if (file.PlayerRank >= nRank_4) {
						lbl_rankincrease_maxbetvalue.text = string.Empty + nRankGold_4.ToString ("#,##0");
					} else if (file.PlayerRank >= nRank_3) {
						lbl_rankincrease_maxbetvalue.text = string.Empty + nRankGold_3.ToString ("#,##0");
					} else if (file.PlayerRank >= nRank_2) {
						lbl_rankincrease_maxbetvalue.text = string.Empty + nRankGold_2.ToString ("#,##0");
					} else if (file.PlayerRank >= nRank_1) {
						lbl_rankincrease_maxbetvalue.text = string.Empty + nRankGold_1.ToString ("#,##0");
					}


					//sfx
					string sFileAward = "Audio/" + sBGSFXPlayerRankIncrease;
					AudioClip audioFileAward = (AudioClip)Resources.Load(sFileAward);
					obj_sfx3.clip = audioFileAward;
					obj_sfx3.loop = false;
					obj_sfx3.pitch = 1f;
					obj_sfx3.volume = 1f;
					obj_sfx3.Play();

					//more mellow for rank receiving
					obj_bgmusic.volume = 0.25f;

					//update next rank bonus parameter
					lbl_rankincrease_gold.text = string.Empty + (file.PlayerRank * nRankBonusMultiplier).ToString("#,##0");

					//update rank status on current level
					lbl_rankincrease_amount.text = string.Empty + file.PlayerRank;

					//show rank increase here
					obj_rankincrease.SetActive(true);
				}

				//update status of player, where they are on the scale and what needed to rank up
				prg_nRank.value = ((float)file.nCurrentLevelPoints / (float)file.nPointsRequiredForNextLevel);
				lbl_nRankMessage.text = file.nCurrentLevelPoints + " / " + file.nPointsRequiredForNextLevel;
				lbl_nRank.text = string.Empty + file.PlayerRank;

				//save the file
				file.SaveGameData ();

			}

			//show fx ui while in bonus round
			if (bBonusRound == true) {
				if (fx_freespins.activeSelf == false) {
					fx_freespins.SetActive (true);
				}
			}



			// Returns here while a roll is still being resolved.
			if (isInput == false) return;
			if (money < totalBet  && bTournamentMode == false && bBonusRound == false) {
				//sfx error - when player doesn't have enough gold to spin again
				string sOutOfGoldError = "Audio/" + sBGSFXOutOfGoldError;
				AudioClip audioOutOfGoldError = (AudioClip)Resources.Load(sOutOfGoldError);
				obj_sfx.clip = audioOutOfGoldError;
				obj_sfx.loop = false;
				obj_sfx.pitch = 1f;
				obj_sfx.volume = 1f;
				obj_sfx.Play();
				//
				if (bShowIAP == true) {
					BtnOpenShop ();
				}
				return;
			}


			// Old marks are cleared before the new roll starts.
			ClearChoice ();
			DoRoll ();

			spinSound.Play();
		} else {
			//sfx error - when player doesn't have enough gold to spin again
			if (money < totalBet  && bTournamentMode == false && bBonusRound == false) {
				string sOutOfGoldError = "Audio/" + sBGSFXOutOfGoldError;
				AudioClip audioOutOfGoldError = (AudioClip)Resources.Load(sOutOfGoldError);
				obj_sfx.clip = audioOutOfGoldError;
				obj_sfx.loop = false;
				obj_sfx.pitch = 1f;
				obj_sfx.volume = 1f;
				obj_sfx.Play();
				//
				if (bShowIAP == true) {
					BtnOpenShop ();
				}
				return;
			}else if ((money < totalBet) && (bTournamentMode == true) && (bBonusRound == false)) {
				// Tournament players who run short drop to the lowest bet instead of being sent to
				// the shop.
				string sOutOfGoldError = "Audio/" + sBGSFXOutOfGoldError;
				AudioClip audioOutOfGoldError = (AudioClip)Resources.Load(sOutOfGoldError);
				obj_sfx.clip = audioOutOfGoldError;
				obj_sfx.loop = false;
				obj_sfx.pitch = 1f;
				obj_sfx.volume = 1f;
				obj_sfx.Play();
				//
				SetLowestBet ();
			}
		}
	}

	public void DoSpin()
	{
		// Public entry for the spin button.
		Spin();
	}

	/// <summary>
	/// Sets sVar42 to "true" so the lobby's Start asks for an ad, then loads the menu scene.
	/// </summary>
	public void GoMenu()
	{
//		load the file
		file.LoadGameData();
		//
		file.sVar42 = "true";
		file.SaveGameData();
		//
		Application.LoadLevel("Menu");
	}

	/// <summary>
	/// Per frame. In tournaments it refreshes the pulls label, ends the tournament once money falls
	/// below the smallest bet outside free spins, and lets SetPositions schedule server polls. In
	/// every scene it handles the back key. In the lobby it shows a pending ad once one is loaded
	/// and moves the backdrop with the level scroll view.
	/// </summary>
	void Update()
	{
		//to check to see if in tournament mode and calculate score and
		if(bTournamentMode == true)
		{
			//update turns left indicator right to the lower right of tournament game
			if(nTournamentTurns == 0)
			{
				lbl_base_tournament_data.text = sNameOfTurns + ": LAST!";
			}else if(nTournamentTurns > 0){
				lbl_base_tournament_data.text = sNameOfTurns + ": " + nTournamentTurns;
			}

			//check the value with whats left in your bankroll, do it after every spin, until the tournament is completed
			if(money < PayData.betting[0] && bBonusRound == false && file.sVar33 == "true")
			{
				// TournamentCompleted sets file.sVar33 to "false", so this check stops firing
				// after the first call.
				TournamentCompleted ("TOURNAMENT COMPLETED!\n==============\n\nFunds Depleted\nFINAL SCORE: " + nTotalScoreTournament.ToString ("#,##0"));
			}

			//set positions up
			SetPositions ();
		}

		//back button function
		if(Input.GetKeyUp(KeyCode.Escape)) { 
			// If an open ad takes the back press, the game keeps running; otherwise the app quits.
			if(HeyzapAds.onBackPressed()) { 
				//A Heyzap Ad was closed 
				return; 
			} 
			//override the back key to prevent bad things from happening when android back button is triggered
			Application.Quit();
		} 

		if (bLobby == true) {
			if (bShowAd == true) {
				if (HZInterstitialAd.isAvailable ("default")) 
				{
					bShowAd = false;
					HZInterstitialAd.show ("default");
				}
				else if (HZVideoAd.isAvailable ("default")) 
				{
					bShowAd = false;
					HZVideoAd.show ("default");
				}
			}
		}

		//backdrop image transfer location change - only on lobby
		if (bLobby == true) {
			float nDivisor = 10;
			float Y_POS_BACKDROP = 0.93f;
			float Z_POS_BACKDROP = -1.8f;
			float Z_POS_LEFT_BACKDROP = -2.5f;
			
			// Backdrop x is 1.6 times the scroll view's x, kept within ±10: a scroll x of -3 gives
			// -4.8, and -8 gives -12.8, kept at -10.
			nDivisor = ((scrollview_levels.transform.position.x * -4f) / Z_POS_LEFT_BACKDROP);
			
			if (nDivisor > 10f) {
				nDivisor = 10f;
			}
			if (nDivisor < -10f) {
				nDivisor = -10f;
			}

			obj_backdrop.transform.localPosition = new Vector3 (nDivisor, Y_POS_BACKDROP, Z_POS_BACKDROP);
		}
	}

	/// <summary>
	/// Opens the shop HUD; in the lobby it also switches to the store list and hides the first-time
	/// panel.
	/// </summary>
	public void BtnOpenShop()
	{
		obj_shop_hud.SetActive (true);
		if (bLobby == true) {
			obj_storebase.SetActive (true);
			obj_firsttimeuserexperience.SetActive (false);
		}
	}

	public void BtnOpenShopInItems()
	{
		obj_shop_hud.SetActive (true);
	}

	/// <summary>
	/// Flags a restore-purchases request for the shop to read, then opens it.
	/// </summary>
	public void BtnOpenShopAndBuyPromoRESTORE()
	{
		bRestorePurchases = true;
		obj_shop_hud.SetActive (true);
	}

	/// <summary>
	/// Waits for the diagnostics post to finish.
	/// </summary>
	IEnumerator update_diag_data(WWW w)
	{
		string message = string.Empty;
		yield return w;
		if (w.error == null) {
			message = message + w.text;
		} else {
			message = message + "ERROR: " + w.error + "\n";
		}
	}

	/// <summary>
	/// Posts the level id and this session's spin count, starts waiting for the reply, then loads
	/// the loading scene.
	/// </summary>
	public void BtnLobby()
	{
		WWWForm form = new WWWForm();
		form.AddField ("action", "send");
		form.AddField ("slot_id", nLevelID);
		form.AddField ("total_spins", nTotalSpins);
		WWW w = new WWW("http://slots-api.example/slotbop_diag_update.php", form);
		StartCoroutine(update_diag_data(w));
		//
		Application.LoadLevel("loading_1");
	}


	//for tournament completion sequence
	public void TournamentCompleted(string sMessage)
	{
		// Shows the final message, clears the tournament flag and saves the result: sVar43 gets
		// the score and sVar36 gets "name~tournament id~score~", using the logged-in name or, if
		// that is empty, the guest name. It then builds a final-position request with the same
		// identity.
		lbl_main_message_tournament.text = sMessage;
		obj_main_message_tournament.SetActive (true);
//		load the file
		file.LoadGameData ();
		file.sVar33 = "false";

		//save game data for diag score file, this can be placed anywhere as the data is unique and only called once per game, but
		//we place it at tourney completion as to not get false or extra data during session
		file.sVar43 = string.Empty + nTotalScoreTournament;
		string sHOLDER = string.Empty;
		if ((file.sVar26 == string.Empty) || (file.sVar26 == null)) {
			sHOLDER = file.sVar32;
		} else if (file.sVar26 != string.Empty) {
			sHOLDER = file.sVar26;
		}

		string sHOLDER2 = string.Empty + nTotalScoreTournament;

		string sHOLDER3 = string.Empty;

		file.sVar36 = sHOLDER + "~" + sTournamentID + "~" + sHOLDER2 + "~" + sHOLDER3;
		file.SaveGameData ();

		//save diag score file
		file.LoadGameData ();
		WWWForm form = new WWWForm ();
		form.AddField ("action", "send");
		form.AddField ("tournament_id", file.sVar34);
		form.AddField ("game_name", sGameNameForServer);

		//store players name if is valid data or if overwritten by guest name
		if ((file.sVar26 != string.Empty) && (file.sVar26 != null)) {
			form.AddField ("username", file.sVar26);
		}else if ((file.sVar32 != string.Empty) && (file.sVar32 != null)) {
			form.AddField ("username", file.sVar32);
		}

		WWW w = new WWW ("http://slots-api.example/set_final_player_position.php", form);

	}

	//set player position silo

	void SetPositions()
	{
		// Polling gate: the flag is cleared here and set again by GetPositionsCall after its
		// 15-second wait, so during a tournament a post and fetch pair runs about every 15
		// seconds.
		if (bGetPositions == true) {
				bGetPositions = false;
				StartCoroutine(GetPositionsCall(15f));
				StartCoroutine(SetPlayerPositionDB(15f));
		}
	}

	//set players position in database - silo
	IEnumerator SetPlayerPositionDB(float dTime)
	{
		// After dTime, posts the player's tournament state: turns, current money and score.
		// Identity is chosen in this order: logged-in name with the saved avatar, then the guest
		// name, then "setup_guest" with a new random avatar saved to sVar39.
		yield return new WaitForSeconds (dTime);
//		load the file
		file.LoadGameData ();

		//prepare tournament positiondata 1 for the sake of actually updating score to the database
		WWWForm form = new WWWForm();
		form.AddField ("action", "send");
		form.AddField ("tournament_id", file.sVar34);
		form.AddField ("game_name", sGameNameForServer);

		//store players name if is valid data or if overwritten by guest name
		if ((file.sVar26 != string.Empty) && (file.sVar26 != null)) {
			form.AddField ("username", file.sVar26);

			if ((file.sVar39 != string.Empty) && (file.sVar39 != null)) {
				form.AddField ("avatar_id", file.sVar39);
			} else if ((file.sVar39 == string.Empty) || (file.sVar39 == null)) {
				form.AddField ("avatar_id", string.Empty);
			}


		} else if ((file.sVar32 != string.Empty) && (file.sVar32 != null)) {
			form.AddField ("username", file.sVar32);

			form.AddField ("avatar_id", string.Empty + file.sVar39);
		} else if ((file.sVar32 == string.Empty) || (file.sVar32 == null)) {
			form.AddField ("username", "setup_guest");

			// The upper bound is excluded, so avatars 1 to 54.
			int nRandomAvatar = UnityEngine.Random.Range (1, 55);
			file.sVar39 = string.Empty + nRandomAvatar;
			file.SaveGameData ();

			form.AddField ("avatar_id", file.sVar39);
		}

		form.AddField ("turns_left", string.Empty + nTournamentTurns);
		form.AddField ("gold_left", string.Empty + money);
		form.AddField ("score", string.Empty + nTotalScoreTournament);

//		load the file
		file.LoadGameData ();

		WWW w = new WWW ("http://slots-api.example/set_player_position.php", form);
		StartCoroutine(set_player_position(w));
	}

	//get players position from database - silo
	IEnumerator GetPositionsCall(float dTime)
	{
		// After dTime, re-arms SetPositions and asks for this tournament's leaderboard under the
		// player's name.
		yield return new WaitForSeconds (dTime);
		//allow position getting dispatch
		bGetPositions = true;
//		load the file
		file.LoadGameData ();
		//prepare tournament positiondata 1 for the sake of actually updating score
		WWWForm form2 = new WWWForm ();
		form2.AddField ("action", "send");
		form2.AddField ("tournament_id", file.sVar34);
		form2.AddField ("game_name", sGameNameForServer);

		//store players name if is valid data or if overwritten by guest name
		if ((file.sVar26 != string.Empty) && (file.sVar26 != null)) {
			form2.AddField ("username", file.sVar26);
		} else if ((file.sVar32 != string.Empty) && (file.sVar32 != null)) {
			form2.AddField ("username", file.sVar32);
		}
		WWW w = new WWW ("http://slots-api.example/get_player_positions.php", form2);
		StartCoroutine(get_player_positions(w));

	}
	//tournamentcompleted msg show silo
	IEnumerator set_player_position(WWW w)
	{
		// If no guest name is saved yet and the reply has '~'-separated fields, the second field
		// is saved in sVar32 as the guest name, which later requests send.
		string message = string.Empty;
		yield return w;
		if (w.error == null) {
			message = message + w.text;
		} else {
			message = message + "ERROR: " + w.error + "\n";
		}

		//for getting guest name when user hasn't logged in
//		load the file
		file.LoadGameData ();
		if (message.Contains ("~")) {
			if ((file.sVar32 == string.Empty) || (file.sVar32 == null)) {
				string[] In_sMessage = null;
				char[] SplitChar = new char[] { '~' };
				In_sMessage = message.Split(SplitChar);
				file.sVar32 = In_sMessage[1];
				file.SaveGameData ();
			}
		}
	}
	//get players position in database
	IEnumerator get_player_positions(WWW w)
	{
		// Parses the leaderboard reply: "success", then eight groups of five fields (name, score,
		// final score, final position, award) at indexes 1 to 40, one more field at 41, and eight
		// avatar ids at 42 to 49, so at least 50 fields. Error replies or replies without '~' are
		// ignored. Other players fill places 1 to 7, and the player's own row is drawn in red as
		// "YOU" with the live score.
		string message = string.Empty;
		yield return w;
		if (w.error == null) {
			message = message + w.text;
		} else {
			message = message + "ERROR: " + w.error + "\n";
		}

		if ((message.Contains ("ERROR")) || (!message.Contains ("~"))) {
			
		} else {
		//process data - FF for the key and formating of the data from the server
					string[] In_sMessage = null;
					char[] SplitChar = new char[] { '~' };
					// A short reply or a status other than "success" leaves the board as it was.
					In_sMessage = message.Split(SplitChar);
		//			add the user data if does not exist
					if ((In_sMessage [0] == "success") && (In_sMessage.Length >= 50)) {

						//provide check for empty value
						if ((In_sMessage [2] == string.Empty) || (In_sMessage [2] == null)) {
							// Empty scores become "0"; ParseIntOrDefault below also covers text
							// that is not a number.
							In_sMessage [2] = "0";
						}
						if ((In_sMessage [7] == string.Empty) || (In_sMessage [7] == null)) {
							In_sMessage [7] = "0";
						}
						if ((In_sMessage [12] == string.Empty) || (In_sMessage [12] == null)) {
							In_sMessage [12] = "0";
						}
						if ((In_sMessage [17] == string.Empty) || (In_sMessage [17] == null)) {
							In_sMessage [17] = "0";
						}
						if ((In_sMessage [22] == string.Empty) || (In_sMessage [22] == null)) {
							In_sMessage [22] = "0";
						}
						if ((In_sMessage [27] == string.Empty) || (In_sMessage [27] == null)) {
							In_sMessage [27] = "0";
						}
						if ((In_sMessage [32] == string.Empty) || (In_sMessage [32] == null)) {
							In_sMessage [32] = "0";
						}
						if ((In_sMessage [37] == string.Empty) || (In_sMessage [37] == null)) {
							In_sMessage [37] = "0";
						}



						//
						string sNamePlayer1 = In_sMessage [1];
						nScorePlayer1 = ParseIntOrDefault (In_sMessage [2], 0);
						string sFinalScorePlayer1 = In_sMessage [3];
						string sFinalPositionPlayer1 = In_sMessage [4];
						string sAwardAmountPlayer1 = In_sMessage [5];
						//
						string sNamePlayer2 = In_sMessage [6];
						nScorePlayer2 = ParseIntOrDefault (In_sMessage [7], 0);
						string sFinalScorePlayer2 = In_sMessage [8];
						string sFinalPositionPlayer2 = In_sMessage [9];
						string sAwardAmountPlayer2 = In_sMessage [10];
						//
						string sNamePlayer3 = In_sMessage [11];
						nScorePlayer3 = ParseIntOrDefault (In_sMessage [12], 0);
						string sFinalScorePlayer3 = In_sMessage [13];
						string sFinalPositionPlayer3 = In_sMessage [14];
						string sAwardAmountPlayer3 = In_sMessage [15];
						//
						string sNamePlayer4 = In_sMessage [16];
						nScorePlayer4 = ParseIntOrDefault (In_sMessage [17], 0);
						string sFinalScorePlayer4 = In_sMessage [18];
						string sFinalPositionPlayer4 = In_sMessage [19];
						string sAwardAmountPlayer4 = In_sMessage [20];
						//
						string sNamePlayer5 = In_sMessage [21];
						nScorePlayer5 = ParseIntOrDefault (In_sMessage [22], 0);
						string sFinalScorePlayer5 = In_sMessage [23];
						string sFinalPositionPlayer5 = In_sMessage [24];
						string sAwardAmountPlayer5 = In_sMessage [25];
						//
						string sNamePlayer6 = In_sMessage [26];
						nScorePlayer6 = ParseIntOrDefault (In_sMessage [27], 0);
						string sFinalScorePlayer6 = In_sMessage [28];
						string sFinalPositionPlayer6 = In_sMessage [29];
						string sAwardAmountPlayer6 = In_sMessage [30];
						//
						string sNamePlayer7 = In_sMessage [31];
						nScorePlayer7 = ParseIntOrDefault (In_sMessage [32], 0);
						string sFinalScorePlayer7 = In_sMessage [33];
						string sFinalPositionPlayer7 = In_sMessage [34];
						string sAwardAmountPlayer7 = In_sMessage [35];
						//
						string sNamePlayer8 = In_sMessage [36];
						nScorePlayer8 = ParseIntOrDefault (In_sMessage [37], 0);
						string sFinalScorePlayer8 = In_sMessage [38];
						string sFinalPositionPlayer8 = In_sMessage [39];
						string sAwardAmountPlayer8 = In_sMessage [40];
						//
						string sAwardCollectedPlayer8 = In_sMessage [41];

						//avatars
						string sAvatarPlayer1 = In_sMessage[42];
						string sAvatarPlayer2 = In_sMessage[43];
						string sAvatarPlayer3 = In_sMessage[44];
						string sAvatarPlayer4 = In_sMessage[45];
						string sAvatarPlayer5 = In_sMessage[46];
						string sAvatarPlayer6 = In_sMessage[47];
						string sAvatarPlayer7 = In_sMessage[48];
						string sAvatarPlayer8 = In_sMessage[49];

						//ensure null data is not pasted
						if ((sAvatarPlayer1 == string.Empty) || (sAvatarPlayer1 == null)) {
							sAvatarPlayer1 = "2";
						}
						if ((sAvatarPlayer2 == string.Empty) || (sAvatarPlayer2 == null)) {
							sAvatarPlayer2 = "2";
						}
						if ((sAvatarPlayer3 == string.Empty) || (sAvatarPlayer3 == null)) {
							sAvatarPlayer3 = "2";
						}
						if ((sAvatarPlayer4 == string.Empty) || (sAvatarPlayer4 == null)) {
							sAvatarPlayer4 = "2";
						}
						if ((sAvatarPlayer5 == string.Empty) || (sAvatarPlayer5 == null)) {
							sAvatarPlayer5 = "2";
						}
						if ((sAvatarPlayer6 == string.Empty) || (sAvatarPlayer6 == null)) {
							sAvatarPlayer6 = "2";
						}
						if ((sAvatarPlayer7 == string.Empty) || (sAvatarPlayer7 == null)) {
							sAvatarPlayer7 = "2";
						}
						if ((sAvatarPlayer8 == string.Empty) || (sAvatarPlayer8 == null)) {
							sAvatarPlayer8 = "2";
						}

						//
						int nTotalPlayersInGame = 1;
						if (sNamePlayer1 != string.Empty) {
							nTotalPlayersInGame = nTotalPlayersInGame + 1;
						}
						if (sNamePlayer2 != string.Empty) {
							nTotalPlayersInGame = nTotalPlayersInGame + 1;
						}
						if (sNamePlayer3 != string.Empty) {
							nTotalPlayersInGame = nTotalPlayersInGame + 1;
						}
						if (sNamePlayer4 != string.Empty) {
							nTotalPlayersInGame = nTotalPlayersInGame + 1;
						}
						if (sNamePlayer5 != string.Empty) {
							nTotalPlayersInGame = nTotalPlayersInGame + 1;
						}
						if (sNamePlayer6 != string.Empty) {
							nTotalPlayersInGame = nTotalPlayersInGame + 1;
						}
						if (sNamePlayer7 != string.Empty) {
							nTotalPlayersInGame = nTotalPlayersInGame + 1;
						}

						//9slot = 7 placeholder
						if (nTotalPlayersInGame == 1) {
							place_1.SetActive (true);
							place_2.SetActive (false);
							place_3.SetActive (false);
							place_4.SetActive (false);
							place_5.SetActive (false);
							place_6.SetActive (false);
							place_7.SetActive (false);
						} else if (nTotalPlayersInGame == 2) {
							place_1.SetActive (true);
							place_2.SetActive (true);
							place_3.SetActive (false);
							place_4.SetActive (false);
							place_5.SetActive (false);
							place_6.SetActive (false);
						    place_7.SetActive (false);
						} else if (nTotalPlayersInGame == 3) {
							place_1.SetActive (true);
							place_2.SetActive (true);
							place_3.SetActive (true);
							place_4.SetActive (false);
							place_5.SetActive (false);
							place_6.SetActive (false);
							place_7.SetActive (false);
						} else if (nTotalPlayersInGame == 4) {
							place_1.SetActive (true);
							place_2.SetActive (true);
							place_3.SetActive (true);
							place_4.SetActive (true);
							place_5.SetActive (false);
							place_6.SetActive (false);
							place_7.SetActive (false);
						} else if (nTotalPlayersInGame == 5) {
							place_1.SetActive (true);
							place_2.SetActive (true);
							place_3.SetActive (true);
							place_4.SetActive (true);
							place_5.SetActive (true);
							place_6.SetActive (false);
		 					place_7.SetActive (false);
						} else if (nTotalPlayersInGame == 6) {
							place_1.SetActive (true);
							place_2.SetActive (true);
							place_3.SetActive (true);
							place_4.SetActive (true);
							place_5.SetActive (true);
							place_6.SetActive (true);
							place_7.SetActive (false);
						} else if (nTotalPlayersInGame == 7) {
							place_1.SetActive (true);
							place_2.SetActive (true);
							place_3.SetActive (true);
							place_4.SetActive (true);
							place_5.SetActive (true);
							place_6.SetActive (true);
							place_7.SetActive (true);
						} 

						// Avatars that are empty or not numbers use texture 2.
						int nAvatarID1 = ParseIntOrDefault(sAvatarPlayer1, 2);
						int nAvatarID2 = ParseIntOrDefault(sAvatarPlayer2, 2);
						int nAvatarID3 = ParseIntOrDefault(sAvatarPlayer3, 2);
						int nAvatarID4 = ParseIntOrDefault(sAvatarPlayer4, 2);
						int nAvatarID5 = ParseIntOrDefault(sAvatarPlayer5, 2);
						int nAvatarID6 = ParseIntOrDefault(sAvatarPlayer6, 2);
						int nAvatarID7 = ParseIntOrDefault(sAvatarPlayer7, 2);
						int nAvatarID_Player = ParseIntOrDefault(sAvatarPlayer8, 2);

						//
						//find player location
						//load the sVar
						file.LoadGameData ();

						// 0 means the player's names (sVar26 or sVar32) match none of the first
						// seven.
						int nPlayerPosition = 0;
							if ((sNamePlayer1 == file.sVar26) || (sNamePlayer1 == file.sVar32)) {
								nPlayerPosition = 1;
							} else if ((sNamePlayer2 == file.sVar26) || (sNamePlayer2 == file.sVar32)) {
								nPlayerPosition = 2;
							} else if ((sNamePlayer3 == file.sVar26) || (sNamePlayer3 == file.sVar32)) {
								nPlayerPosition = 3;
							} else if ((sNamePlayer4 == file.sVar26) || (sNamePlayer4 == file.sVar32)) {
								nPlayerPosition = 4;
							} else if ((sNamePlayer5 == file.sVar26) || (sNamePlayer5 == file.sVar32)) {
								nPlayerPosition = 5;
							} else if ((sNamePlayer6 == file.sVar26) || (sNamePlayer6 == file.sVar32)){
								nPlayerPosition = 6;
							} else if ((sNamePlayer7 == file.sVar26) || (sNamePlayer7 == file.sVar32)){
								nPlayerPosition = 7;
							} 


						// Every place is first drawn with the server's data on a white background;
						// the player's place is then drawn over it.
						place_1_background.color = new Color(1f, 1f, 1f);
						place_1_avatar.mainTexture = (Texture2D)Resources.Load("avatar_" + nAvatarID1, typeof(Texture2D));
						place_1_score.text = string.Empty + nScorePlayer1.ToString ("#,##0");
						place_1_username.text = sNamePlayer1;
						place_2_background.color = new Color(1f, 1f, 1f);
						place_2_avatar.mainTexture = (Texture2D)Resources.Load("avatar_" + nAvatarID2, typeof(Texture2D));
						place_2_score.text = string.Empty + nScorePlayer2.ToString ("#,##0");
						place_2_username.text = sNamePlayer2;
						place_3_background.color = new Color(1f, 1f, 1f);
						place_3_avatar.mainTexture = (Texture2D)Resources.Load("avatar_" + nAvatarID3, typeof(Texture2D));
						place_3_score.text = string.Empty + nScorePlayer3.ToString ("#,##0");
						place_3_username.text = sNamePlayer3;
						place_4_background.color = new Color(1f, 1f, 1f);
						place_4_avatar.mainTexture = (Texture2D)Resources.Load("avatar_" + nAvatarID4, typeof(Texture2D));
						place_4_score.text = string.Empty + nScorePlayer4.ToString ("#,##0");
						place_4_username.text = sNamePlayer4;
						place_5_background.color = new Color(1f, 1f, 1f);
						place_5_avatar.mainTexture = (Texture2D)Resources.Load("avatar_" + nAvatarID5, typeof(Texture2D));
						place_5_score.text = string.Empty + nScorePlayer5.ToString ("#,##0");
						place_5_username.text = sNamePlayer5;
						place_6_background.color = new Color(1f, 1f, 1f);
						place_6_avatar.mainTexture = (Texture2D)Resources.Load("avatar_" + nAvatarID6, typeof(Texture2D));
						place_6_score.text = string.Empty + nScorePlayer6.ToString ("#,##0");
						place_6_username.text = sNamePlayer6;
						place_7_background.color = new Color(1f, 1f, 1f);
						place_7_avatar.mainTexture = (Texture2D)Resources.Load("avatar_" + nAvatarID7, typeof(Texture2D));
						place_7_score.text = string.Empty + nScorePlayer7.ToString ("#,##0");
						place_7_username.text = sNamePlayer7;


						//update users placeholder with user information
						if (nPlayerPosition == 0 && nTotalPlayersInGame == 1) {
							// With no other names the player takes place 1; an unmatched player is
							// otherwise drawn in place 7.
							place_1_background.color = new Color(1f, 0f, 0f);
							place_1_avatar.mainTexture = (Texture2D)Resources.Load("avatar_" + nAvatarID_Player, typeof(Texture2D));
							place_1_score.text = string.Empty + nTotalScoreTournament.ToString ("#,##0");
							place_1_username.text = "YOU";
						} else if (nPlayerPosition == 1) {
							place_1_background.color = new Color(1f, 0f, 0f);
							place_1_avatar.mainTexture = (Texture2D)Resources.Load("avatar_" + nAvatarID_Player, typeof(Texture2D));
							place_1_score.text = string.Empty + nTotalScoreTournament.ToString ("#,##0");
							place_1_username.text = "YOU";
						} else if (nPlayerPosition == 2) {
							place_2_background.color = new Color(1f, 0f, 0f);
							place_2_avatar.mainTexture = (Texture2D)Resources.Load("avatar_" + nAvatarID_Player, typeof(Texture2D));
							place_2_score.text = string.Empty + nTotalScoreTournament.ToString ("#,##0");
							place_2_username.text = "YOU";
						} else if (nPlayerPosition == 3) {
							place_3_background.color = new Color(1f, 0f, 0f);
							place_3_avatar.mainTexture = (Texture2D)Resources.Load("avatar_" + nAvatarID_Player, typeof(Texture2D));
							place_3_score.text = string.Empty + nTotalScoreTournament.ToString ("#,##0");
							place_3_username.text = "YOU";
						} else if (nPlayerPosition == 4) {
							place_4_background.color = new Color(1f, 0f, 0f);
							place_4_avatar.mainTexture = (Texture2D)Resources.Load("avatar_" + nAvatarID_Player, typeof(Texture2D));
							place_4_score.text = string.Empty + nTotalScoreTournament.ToString ("#,##0");
							place_4_username.text = "YOU";
						} else if (nPlayerPosition == 5) {
							place_5_background.color = new Color(1f, 0f, 0f);
							place_5_avatar.mainTexture = (Texture2D)Resources.Load("avatar_" + nAvatarID_Player, typeof(Texture2D));
							place_5_score.text = string.Empty + nTotalScoreTournament.ToString ("#,##0");
							place_5_username.text = "YOU";
						} else if (nPlayerPosition == 6) {
							place_6_background.color = new Color(1f, 0f, 0f);
							place_6_avatar.mainTexture = (Texture2D)Resources.Load("avatar_" + nAvatarID_Player, typeof(Texture2D));
							place_6_score.text = string.Empty + nTotalScoreTournament.ToString ("#,##0");
							place_6_username.text = "YOU";
						} else if (nPlayerPosition == 7 || nPlayerPosition == 0) {
							place_7_background.color = new Color(1f, 0f, 0f);
							place_7_avatar.mainTexture = (Texture2D)Resources.Load("avatar_" + nAvatarID_Player, typeof(Texture2D));
							place_7_score.text = string.Empty + nTotalScoreTournament.ToString ("#,##0");
							place_7_username.text = "YOU";
						}
					} 
			}

	}

	/// <summary>
	/// Returns nDefault for null, empty or non-numeric text instead of throwing.
	/// </summary>
	private static int ParseIntOrDefault(string sValue, int nDefault)
	{
		int nResult;
		return int.TryParse (sValue, out nResult) ? nResult : nDefault;
	}

	public void btn_hide_exit_window()
	{
		window_exit_confirmation.SetActive (false);
	}
	/// <summary>
	/// Plays the error sound as an alert, then opens the exit confirmation.
	/// </summary>
	public void btn_show_exit_window()
	{
		//sfx error
		string sOutOfGoldError = "Audio/" + sBGSFXOutOfGoldError;
		AudioClip audioOutOfGoldError = (AudioClip)Resources.Load(sOutOfGoldError);
		obj_sfx3.clip = audioOutOfGoldError;
		obj_sfx3.loop = false;
		obj_sfx3.pitch = 1f;
		obj_sfx3.volume = 1f;
		obj_sfx3.Play();
		window_exit_confirmation.SetActive (true);
	}

	/// <summary>
	/// Passes the language code to the localization helper.
	/// </summary>
	void changeLanguage(string code)
	{
		LocalizationStan.setLanguageCode(code);
	}
}
