/*
 * Loads the saved game data, then fills the top bar from it: the gold total, the player's rank and
 * the progress toward the next rank. The values come from the fields of file. LoadGameData must
 * run before any of them is read. If no point requirement is stored yet, Start computes one and
 * saves it. Start then builds a fixed table that pairs rank thresholds with achievement IDs.
 */
using UnityEngine;

public class TopBarSystem : MonoBehaviour
{
    public bool bMainMenuMode = false;
    public FileIO file = null;

    public UITexture obj_SettingsOrMenuButton_Object;

    public GameObject obj_Gold_GUI_MainObject = null;
    public GameObject obj_Gold_GUI_Background = null;
    public GameObject obj_Gold_GUI_Image = null;
    public UILabel obj_Gold_GUI_Text = null;
    public GameObject obj_Gold_Button_MainObject = null;

    public string sSound_PlayerRankIncrease = "Succes_Classic_00";
    public string sSound_PlayerRankIncreaseRewardGold = "Event_Money_01";
    public bool bRankIncreased = false;

    public GameObject obj_PlayerRank_MainObject = null;
    public UILabel obj_PlayerRank_Value = null;
    public UIProgressBar obj_PlayerRank_ProgressBar = null;
    public UILabel obj_PlayerRank_Note = null;
    public GameObject obj_PlayerRank_upgrade_fx = null;

    /// <summary>
    /// Local copy of file.TotalGold, taken once in Start.
    /// </summary>
    double dTotalGold = 0;
    int nTotalRank = 0;
    int nRankBonusMultiplierForUpgrade;

    int nTotalRankAchievements;
    rank_system[] rank_achievements;

    void Start()
    {
        // Every later read of file fields in Start relies on this load having run first.
        file.LoadGameData();

        // Since bMainMenuMode is a bool, exactly one of these two branches runs. Resources.Load
        // returns null when the asset is missing, so the texture would then be empty.
        if (bMainMenuMode == true)
        {
            obj_SettingsOrMenuButton_Object.mainTexture = (Texture2D)Resources.Load("MODULES/MOD_MainMenu/TopBarSystem/icon_settings", typeof(Texture2D));
        }
        if (bMainMenuMode == false)
        {
            obj_SettingsOrMenuButton_Object.mainTexture = (Texture2D)Resources.Load("MODULES/MOD_MainMenu/TopBarSystem/icon_mainmenu", typeof(Texture2D));
        }

        dTotalGold = file.TotalGold;
        // "#,##0" groups thousands and drops decimals with rounding. For example, 1234567.8 shows
        // as "1,234,568" where the culture uses commas.
        obj_Gold_GUI_Text.text = dTotalGold.ToString("#,##0");
        obj_Gold_GUI_MainObject.SetActive(true);
        nTotalRank = file.PlayerRank;

        // A stored requirement of zero counts as not yet set. Seeding it here and saving it keeps
        // the progress ratio below from dividing by zero.
        if (file.nPointsRequiredForNextLevel == 0)
        {
            if (file.PlayerRank == 0)
            {
                file.nPointsRequiredForNextLevel = 360;
            }
            if (file.PlayerRank != 0)
            {
                // The float form that SlotMachine.Spin uses: rank 1 gives 2 * 360 * 0.5 = 360; rank 2
                // gives 3 * 360 * 0.75 = 810; rank 3 gives 4 * 360 * 1 = 1440.
                file.nPointsRequiredForNextLevel = (int)((file.PlayerRank + 1) * 360 * (((float)file.PlayerRank + 1f) / 4f));
            }
            file.SaveGameData();
        }

        // The float casts avoid integer division, which would give 0 for any partial progress. For
        // example, 180 of 360 points gives 0.5.
        obj_PlayerRank_ProgressBar.value = (float)file.nCurrentLevelPoints / (float)file.nPointsRequiredForNextLevel;
        // For example, a requirement of 810 with 300 points earned gives "510 points to Next
        // Rank."
        int points_to_next_rank = file.nPointsRequiredForNextLevel - file.nCurrentLevelPoints;
        obj_PlayerRank_Note.text = points_to_next_rank + " points to Next Rank.";
        obj_PlayerRank_Value.text = "" + file.PlayerRank;

        bRankIncreased = false;
        nRankBonusMultiplierForUpgrade = 100;

        // Thirteen entries, where entry i gets achievement ID i + 1. The rank thresholds rise from
        // 1 to 200 in the order they are assigned below.
        nTotalRankAchievements = 13;
        rank_achievements = new rank_system[nTotalRankAchievements];
        for (int i = 0; i < nTotalRankAchievements; i++)
        {
            rank_achievements[i] = new rank_system();
        }

        rank_achievements[0].nRankRequiredToUnlockAchievement = 1;
        rank_achievements[0].nRankAchievementID = 1;

        rank_achievements[1].nRankRequiredToUnlockAchievement = 3;
        rank_achievements[1].nRankAchievementID = 2;

        rank_achievements[2].nRankRequiredToUnlockAchievement = 5;
        rank_achievements[2].nRankAchievementID = 3;

        rank_achievements[3].nRankRequiredToUnlockAchievement = 7;
        rank_achievements[3].nRankAchievementID = 4;

        rank_achievements[4].nRankRequiredToUnlockAchievement = 15;
        rank_achievements[4].nRankAchievementID = 5;

        rank_achievements[5].nRankRequiredToUnlockAchievement = 20;
        rank_achievements[5].nRankAchievementID = 6;

        rank_achievements[6].nRankRequiredToUnlockAchievement = 25;
        rank_achievements[6].nRankAchievementID = 7;

        rank_achievements[7].nRankRequiredToUnlockAchievement = 30;
        rank_achievements[7].nRankAchievementID = 8;

        rank_achievements[8].nRankRequiredToUnlockAchievement = 50;
        rank_achievements[8].nRankAchievementID = 9;

        rank_achievements[9].nRankRequiredToUnlockAchievement = 70;
        rank_achievements[9].nRankAchievementID = 10;

        rank_achievements[10].nRankRequiredToUnlockAchievement = 100;
        rank_achievements[10].nRankAchievementID = 11;

        rank_achievements[11].nRankRequiredToUnlockAchievement = 150;
        rank_achievements[11].nRankAchievementID = 12;

        rank_achievements[12].nRankRequiredToUnlockAchievement = 200;
        rank_achievements[12].nRankAchievementID = 13;
    }
}

/// <summary>
/// Plain data pair linking a minimum player rank to an achievement ID. It is filled only by
/// TopBarSystem.Start.
/// </summary>
public class rank_system
{
    public int nRankRequiredToUnlockAchievement;
    public int nRankAchievementID;
}
