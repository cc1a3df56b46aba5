/*
 * Holds one player's progress as public fields on a Unity component and writes them to, or reads
 * them from, one of two stores. The fields cover level points, counters, gold, tutorial and quest
 * flags, quest and announcement slots, coupon strings and 200 numbered string slots. SaveGameData
 * and LoadGameData branch on sOSName. The exact value "ios" selects PlayerPrefs, with one key per
 * field named after that field. Any other value selects one file, playerInfo.dat under
 * Application.persistentDataPath, which BinaryFormatter writes as a single PlayerData object and
 * which is read back through PlayerDataBinder. Awake sets sOSName to "non-ios", so both methods
 * use the file unless other code later sets it to "ios", and the two stores never read each other.
 */
using UnityEngine;
using System.IO;
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
public class FileIO : MonoBehaviour
{  

    #region Declarations
    /// <summary>
    /// Level progress pair. The PlayerPrefs branch writes both with SetInt and reads them with
    /// GetInt, which yields 0 for a key never written, so a first load on that branch leaves both
    /// at 0 whatever a caller set before.
    /// </summary>
    public int nCurrentLevelPoints; 
    public int nPointsRequiredForNextLevel; 
    
    /// <summary>
    /// These win, loss and streak counters, and the ints down to the lifetime bonus total, are
    /// copied one for one in both branches. Nothing in this class increments, clamps or compares
    /// them, so their ranges and meaning come entirely from callers.
    /// </summary>
    public int TotalGamesWon;
    public int TotalGamesLost;
    public int TotalDailyReturnsInARow;
    public int HighestWinsInARow;
    public int HighestLostInARow;
    public int PlayerRank;
    /// <summary>
    /// Kept apart from the ten bQuestUnlocked flags. This class never sets one from the other, so a
    /// load restores each exactly as it was saved, even if they disagree.
    /// </summary>
    public int LastQuestUnlocked;
    /// <summary>
    /// Stored and restored like the other counters. This class never adds to it, so it only changes
    /// if a caller increments it before SaveGameData.
    /// </summary>
    public int TotalGameOpens;
    public int nTotalQuestsCompleted;
    public int nTotalFacebookSharesToday;
    public int nTotalBonusGoldEarnedLifetime;

    /// <summary>
    /// Ten per-quest ints, indexed 1 to 10 like the quest name, icon and unlock fields. Each index
    /// has its own key in PlayerPrefs and its own PlayerData member, so one quest's data is spread
    /// over four separately saved values.
    /// </summary>
    public int nQuest1Gold;
    public int nQuest2Gold;
    public int nQuest3Gold;
    public int nQuest4Gold;
    public int nQuest5Gold;
    public int nQuest6Gold;
    public int nQuest7Gold;
    public int nQuest8Gold;
    public int nQuest9Gold;
    public int nQuest10Gold;

   

    /// <summary>
    /// The only double. The file branch keeps it as a double member of PlayerData, while the
    /// PlayerPrefs branch turns it into text on save and parses it back on load.
    /// </summary>
    public double TotalGold;

    

    /// <summary>
    /// Saved with SetInt and copied into PlayerData unchanged. Nothing in this class compares it
    /// with the current date, so deciding what counts as a new day rests with callers.
    /// </summary>
    public int nLastDay;
    /// <summary>
    /// Selects the storage branch. The initializer "non_ios" differs from the "non-ios" that Awake
    /// assigns, but both differ from "ios", so either value sends both methods to the file. The
    /// field itself is never saved or loaded.
    /// </summary>
    public string sOSName = "non_ios";
    /// <summary>
    /// Starts true on a new instance. A file load replaces it with the stored value. A PlayerPrefs
    /// load sets it false whenever the key is absent or holds anything other than "true" or "True",
    /// so a first run on that branch turns it false.
    /// </summary>
    public bool bTutorial_FirstTimeUser = true;

    /// <summary>
    /// Ten quest name strings with no initializer, so they start null. A PlayerPrefs load of an
    /// absent key gives empty text instead of null. The file branch keeps a null as null through
    /// Serialize and Deserialize.
    /// </summary>
    public string sQuestName1;
    public string sQuestName2;
    public string sQuestName3;
    public string sQuestName4;
    public string sQuestName5;
    public string sQuestName6;
    public string sQuestName7;
    public string sQuestName8;
    public string sQuestName9;
    public string sQuestName10;

    /// <summary>
    /// Icon strings for the same ten indices, handled exactly like the names: one key each, empty
    /// text on a PlayerPrefs load of an absent key, and null preserved through the file.
    /// </summary>
    public string sQuestIcon1;
    public string sQuestIcon2;
    public string sQuestIcon3;
    public string sQuestIcon4;
    public string sQuestIcon5;
    public string sQuestIcon6;
    public string sQuestIcon7;
    public string sQuestIcon8;
    public string sQuestIcon9;
    public string sQuestIcon10;

    /// <summary>
    /// Five announcement slots. Each slot has an ID, text, link, priority and a date field,
    /// all kept as strings.
    /// </summary>
    public string sAnnouncementID_1;
    public string sAnnouncement_1;
    public string sAnnouncementLink_1;
    /// <summary>
    /// Despite the prefix this is text: it is written with SetString and read with GetString, and
    /// no parsing happens in this class. Any numeric ordering of announcements has to convert it
    /// where it is used.
    /// </summary>
    public string nAnnouncementPriority_1;

    public string sAnnouncementID_2;
    public string sAnnouncement_2;
    public string sAnnouncementLink_2;
    public string nAnnouncementPriority_2;

    public string sAnnouncementID_3;
    public string sAnnouncement_3;
    public string sAnnouncementLink_3;
    public string nAnnouncementPriority_3;

    public string sAnnouncementID_4;
    public string sAnnouncement_4;
    public string sAnnouncementLink_4;
    public string nAnnouncementPriority_4;

    public string sAnnouncementID_5;
    public string sAnnouncement_5;
    public string sAnnouncementLink_5;
    public string nAnnouncementPriority_5;

    /// <summary>
    /// Date slots 1 to 5, declared apart from the other announcement fields but saved and loaded in
    /// the same blocks. Like the priorities they stay text, so no date arithmetic or validation
    /// happens here.
    /// </summary>
    public string nAnnouncementDate_1;
    public string nAnnouncementDate_2;
    public string nAnnouncementDate_3;
    public string nAnnouncementDate_4;
    public string nAnnouncementDate_5;




    /// <summary>
    /// Boolean flags, from terms agreement down to the coupon flag below. The file branch stores
    /// them as real bools in PlayerData. The PlayerPrefs branch stores each as the text "True" or
    /// "False" and rebuilds it on load by comparing strings.
    /// </summary>
    public bool UserAgreedToTerms;
    public bool TutorialCompleted;
    public bool bTutorial_MainMenu;
    public bool bTutorial_GameplayTutorial;
    public bool bTutorial_Shop;
    public bool bTutorial_Mailbox;
    public bool bTutorial_Quests;
    public bool bTutorial_Inventory;
    public bool bStarterkitPlatinum;
    /// <summary>
    /// Unlock flags for quests 1 to 10 with no initializer, so all start false. A load overwrites
    /// all ten together; none is derived from LastQuestUnlocked or from the quest name fields.
    /// </summary>
    public bool bQuestUnlocked1;
    public bool bQuestUnlocked2;
    public bool bQuestUnlocked3;
    public bool bQuestUnlocked4;
    public bool bQuestUnlocked5;
    public bool bQuestUnlocked6;
    public bool bQuestUnlocked7;
    public bool bQuestUnlocked8;
    public bool bQuestUnlocked9;
    public bool bQuestUnlocked10;
    /// <summary>
    /// Like bTutorial_FirstTimeUser, it starts true but becomes false after a PlayerPrefs load that
    /// finds no key, because that load treats any text other than "true" or "True" as false.
    /// </summary>
    public bool bQuestFirstRun = true;
    public bool bWasSocialYesterday;
    public bool bWasEngagedYesterday;
    public bool bCouponCodeUsedForPlatinum;

    /// <summary>
    /// Twenty coupon code slots kept as separate strings. This class only copies them and does no
    /// lookup, deduplication or slot selection across them.
    /// </summary>
    public string sCouponCodeUsed1;
    public string sCouponCodeUsed2;
    public string sCouponCodeUsed3;
    public string sCouponCodeUsed4;
    public string sCouponCodeUsed5;
    public string sCouponCodeUsed6;
    public string sCouponCodeUsed7;
    public string sCouponCodeUsed8;
    public string sCouponCodeUsed9;
    public string sCouponCodeUsed10;
    public string sCouponCodeUsed11;
    public string sCouponCodeUsed12;
    public string sCouponCodeUsed13;
    public string sCouponCodeUsed14;
    public string sCouponCodeUsed15;
    public string sCouponCodeUsed16;
    public string sCouponCodeUsed17;
    public string sCouponCodeUsed18;
    public string sCouponCodeUsed19;
    public string sCouponCodeUsed20;

    /// <summary>
    /// Two hundred numbered string slots, each persisted under a key equal to its own name, so
    /// sVar57 is stored under "sVar57". The number in the field name and in the key string must
    /// match, because nothing here derives one from the other.
    /// </summary>
    public string sVar1;
    public string sVar2;
    public string sVar3;
    public string sVar4;
    public string sVar5;
    public string sVar6;
    public string sVar7;
    public string sVar8;
    public string sVar9;
    public string sVar10;

    /// <summary>
    /// Slots 11 to 60 continue the numbering. Every slot is a plain string with no initializer, so
    /// it stays null until a load or a caller assigns it.
    /// </summary>
    public string sVar11;
    public string sVar12;
    public string sVar13;
    public string sVar14;
    public string sVar15;
    public string sVar16;
    public string sVar17;
    public string sVar18;
    public string sVar19;
    public string sVar20;
    public string sVar21;
    public string sVar22;
    public string sVar23;
    public string sVar24;
    public string sVar25;
    public string sVar26;
    public string sVar27;
    public string sVar28;
    public string sVar29;
    public string sVar30;
    public string sVar31;
    public string sVar32;
    public string sVar33;
    public string sVar34;
    public string sVar35;
    public string sVar36;
    public string sVar37;
    public string sVar38;
    public string sVar39;
    public string sVar40;
    public string sVar41;
    public string sVar42;
    public string sVar43;
    public string sVar44;
    public string sVar45;
    public string sVar46;
    public string sVar47;
    public string sVar48;
    public string sVar49;
    public string sVar50;
    public string sVar51;
    public string sVar52;
    public string sVar53;
    public string sVar54;
    public string sVar55;
    public string sVar56;
    public string sVar57;
    public string sVar58;
    public string sVar59;
    public string sVar60;

    /// <summary>
    /// Slots 61 to 100 follow the same one-key-per-field rule. A slot missing from a save list is
    /// not written, and one missing from a load list keeps whatever value it had in memory.
    /// </summary>
    public string sVar61;
    public string sVar62;
    public string sVar63;
    public string sVar64;
    public string sVar65;
    public string sVar66;
    public string sVar67;
    public string sVar68;
    public string sVar69;
    public string sVar70;
    public string sVar71;
    public string sVar72;
    public string sVar73;
    public string sVar74;
    public string sVar75;
    public string sVar76;
    public string sVar77;
    public string sVar78;
    public string sVar79;
    public string sVar80;
    public string sVar81;
    public string sVar82;
    public string sVar83;
    public string sVar84;
    public string sVar85;
    public string sVar86;
    public string sVar87;
    public string sVar88;
    public string sVar89;
    public string sVar90;
    public string sVar91;
    public string sVar92;
    public string sVar93;
    public string sVar94;
    public string sVar95;
    public string sVar96;
    public string sVar97;
    public string sVar98;
    public string sVar99;
    public string sVar100;

    public string sVar101;
    public string sVar102;
    public string sVar103;
    public string sVar104;
    public string sVar105;
    public string sVar106;
    public string sVar107;
    public string sVar108;
    public string sVar109;
    public string sVar110;
    public string sVar111;
    public string sVar112;
    public string sVar113;
    public string sVar114;
    public string sVar115;
    public string sVar116;
    public string sVar117;
    public string sVar118;
    public string sVar119;
    public string sVar120;
    public string sVar121;
    public string sVar122;
    public string sVar123;
    public string sVar124;
    public string sVar125;
    public string sVar126;
    public string sVar127;
    public string sVar128;
    public string sVar129;
    public string sVar130;
    public string sVar131;
    public string sVar132;
    public string sVar133;
    public string sVar134;
    public string sVar135;
    public string sVar136;
    public string sVar137;
    public string sVar138;
    public string sVar139;
    public string sVar140;
    public string sVar141;
    public string sVar142;
    public string sVar143;
    public string sVar144;
    public string sVar145;
    public string sVar146;
    public string sVar147;
    public string sVar148;
    public string sVar149;
    public string sVar150;

    /// <summary>
    /// The last block ends at sVar200. The PlayerPrefs lists and the PlayerData copy lists each
    /// stop at the same number, so another slot would need an entry in all four lists and a
    /// PlayerData member.
    /// </summary>
    public string sVar151;
    public string sVar152;
    public string sVar153;
    public string sVar154;
    public string sVar155;
    public string sVar156;
    public string sVar157;
    public string sVar158;
    public string sVar159;
    public string sVar160;
    public string sVar161;
    public string sVar162;
    public string sVar163;
    public string sVar164;
    public string sVar165;
    public string sVar166;
    public string sVar167;
    public string sVar168;
    public string sVar169;
    public string sVar170;
    public string sVar171;
    public string sVar172;
    public string sVar173;
    public string sVar174;
    public string sVar175;
    public string sVar176;
    public string sVar177;
    public string sVar178;
    public string sVar179;
    public string sVar180;
    public string sVar181;
    public string sVar182;
    public string sVar183;
    public string sVar184;
    public string sVar185;
    public string sVar186;
    public string sVar187;
    public string sVar188;
    public string sVar189;
    public string sVar190;
    public string sVar191;
    public string sVar192;
    public string sVar193;
    public string sVar194;
    public string sVar195;
    public string sVar196;
    public string sVar197;
    public string sVar198;
    public string sVar199;
    public string sVar200;

    public static FileIO fileio;


    #endregion

    /// <summary>
    /// Unity calls this once when the component is loaded, before Start. Any value set in the
    /// Inspector or by the initializer is replaced here, so a caller wanting the PlayerPrefs branch
    /// has to set sOSName to "ios" after Awake has run.
    /// </summary>
    private void Awake ()
	{
        // This is the value that every later branch test in SaveGameData and LoadGameData sees,
        // unless other code changes the field.
        sOSName = "non-ios";

        if (sOSName == "ios")
        {

        }
        else if (sOSName == "non-ios")
        {
        }
	}

	/// <summary>
	/// Writes every persisted field to the store that sOSName selects. It never reads the store
	/// first, so the values in memory at call time replace whatever was saved before. On a fresh
	/// instance, call LoadGameData first, or the field defaults overwrite the saved progress.
	/// </summary>
	public void SaveGameData()
	{
        // The comparison is exact and case-sensitive. "iOS" or null goes to the file branch, whose
        // test sOSName != "ios" is true for every value except "ios".
        if (sOSName == "ios")
        {

            // Each key string repeats its field name, and LoadGameData reads with the same
            // literals. Changing a key in only one of the two methods makes the load return the
            // empty default for that field.
            PlayerPrefs.SetString("sQuestName1", sQuestName1);
            PlayerPrefs.SetString("sQuestName2", sQuestName2);
            PlayerPrefs.SetString("sQuestName3", sQuestName3);
            PlayerPrefs.SetString("sQuestName4", sQuestName4);
            PlayerPrefs.SetString("sQuestName5", sQuestName5);
            PlayerPrefs.SetString("sQuestName6", sQuestName6);
            PlayerPrefs.SetString("sQuestName7", sQuestName7);
            PlayerPrefs.SetString("sQuestName8", sQuestName8);
            PlayerPrefs.SetString("sQuestName9", sQuestName9);
            PlayerPrefs.SetString("sQuestName10", sQuestName10);
            PlayerPrefs.SetString("sQuestIcon1", sQuestIcon1);
            PlayerPrefs.SetString("sQuestIcon2", sQuestIcon2);
            PlayerPrefs.SetString("sQuestIcon3", sQuestIcon3);
            PlayerPrefs.SetString("sQuestIcon4", sQuestIcon4);
            PlayerPrefs.SetString("sQuestIcon5", sQuestIcon5);
            PlayerPrefs.SetString("sQuestIcon6", sQuestIcon6);
            PlayerPrefs.SetString("sQuestIcon7", sQuestIcon7);
            PlayerPrefs.SetString("sQuestIcon8", sQuestIcon8);
            PlayerPrefs.SetString("sQuestIcon9", sQuestIcon9);
            PlayerPrefs.SetString("sQuestIcon10", sQuestIcon10);

            // Announcement slots are written by kind: five IDs, then five texts, links, priorities
            // and dates. PlayerPrefs is keyed, so the order of these calls has no effect on what a
            // later load returns.
            PlayerPrefs.SetString("sAnnouncementID_1", sAnnouncementID_1);
            PlayerPrefs.SetString("sAnnouncementID_2", sAnnouncementID_2);
            PlayerPrefs.SetString("sAnnouncementID_3", sAnnouncementID_3);
            PlayerPrefs.SetString("sAnnouncementID_4", sAnnouncementID_4);
            PlayerPrefs.SetString("sAnnouncementID_5", sAnnouncementID_5);

            PlayerPrefs.SetString("sAnnouncement_1", sAnnouncement_1);
            PlayerPrefs.SetString("sAnnouncement_2", sAnnouncement_2);
            PlayerPrefs.SetString("sAnnouncement_3", sAnnouncement_3);
            PlayerPrefs.SetString("sAnnouncement_4", sAnnouncement_4);
            PlayerPrefs.SetString("sAnnouncement_5", sAnnouncement_5);

            PlayerPrefs.SetString("sAnnouncementLink_1", sAnnouncementLink_1);
            PlayerPrefs.SetString("sAnnouncementLink_2", sAnnouncementLink_2);
            PlayerPrefs.SetString("sAnnouncementLink_3", sAnnouncementLink_3);
            PlayerPrefs.SetString("sAnnouncementLink_4", sAnnouncementLink_4);
            PlayerPrefs.SetString("sAnnouncementLink_5", sAnnouncementLink_5);

            // Priorities go through SetString unchanged because the fields are strings. Their load
            // likewise uses GetString, so no conversion happens on either side.
            PlayerPrefs.SetString("nAnnouncementPriority_1", nAnnouncementPriority_1);
            PlayerPrefs.SetString("nAnnouncementPriority_2", nAnnouncementPriority_2);
            PlayerPrefs.SetString("nAnnouncementPriority_3", nAnnouncementPriority_3);
            PlayerPrefs.SetString("nAnnouncementPriority_4", nAnnouncementPriority_4);
            PlayerPrefs.SetString("nAnnouncementPriority_5", nAnnouncementPriority_5);

            PlayerPrefs.SetString("nAnnouncementDate_1", nAnnouncementDate_1);
            PlayerPrefs.SetString("nAnnouncementDate_2", nAnnouncementDate_2);
            PlayerPrefs.SetString("nAnnouncementDate_3", nAnnouncementDate_3);
            PlayerPrefs.SetString("nAnnouncementDate_4", nAnnouncementDate_4);
            PlayerPrefs.SetString("nAnnouncementDate_5", nAnnouncementDate_5);

            // All twenty coupon slots are written on every save, whether or not they changed since
            // the last one.
            PlayerPrefs.SetString("sCouponCodeUsed1", sCouponCodeUsed1);
            PlayerPrefs.SetString("sCouponCodeUsed2", sCouponCodeUsed2);
            PlayerPrefs.SetString("sCouponCodeUsed3", sCouponCodeUsed3);
            PlayerPrefs.SetString("sCouponCodeUsed4", sCouponCodeUsed4);
            PlayerPrefs.SetString("sCouponCodeUsed5", sCouponCodeUsed5);
            PlayerPrefs.SetString("sCouponCodeUsed6", sCouponCodeUsed6);
            PlayerPrefs.SetString("sCouponCodeUsed7", sCouponCodeUsed7);
            PlayerPrefs.SetString("sCouponCodeUsed8", sCouponCodeUsed8);
            PlayerPrefs.SetString("sCouponCodeUsed9", sCouponCodeUsed9);
            PlayerPrefs.SetString("sCouponCodeUsed10", sCouponCodeUsed10);
            PlayerPrefs.SetString("sCouponCodeUsed11", sCouponCodeUsed11);
            PlayerPrefs.SetString("sCouponCodeUsed12", sCouponCodeUsed12);
            PlayerPrefs.SetString("sCouponCodeUsed13", sCouponCodeUsed13);
            PlayerPrefs.SetString("sCouponCodeUsed14", sCouponCodeUsed14);
            PlayerPrefs.SetString("sCouponCodeUsed15", sCouponCodeUsed15);
            PlayerPrefs.SetString("sCouponCodeUsed16", sCouponCodeUsed16);
            PlayerPrefs.SetString("sCouponCodeUsed17", sCouponCodeUsed17);
            PlayerPrefs.SetString("sCouponCodeUsed18", sCouponCodeUsed18);
            PlayerPrefs.SetString("sCouponCodeUsed19", sCouponCodeUsed19);
            PlayerPrefs.SetString("sCouponCodeUsed20", sCouponCodeUsed20);

            // The 200 slots are written one by one. Each call only updates Unity's in-memory
            // preference table; the disk write happens at PlayerPrefs.Save further down.
            PlayerPrefs.SetString("sVar1", sVar1);
            PlayerPrefs.SetString("sVar2", sVar2);
            PlayerPrefs.SetString("sVar3", sVar3);
            PlayerPrefs.SetString("sVar4", sVar4);
            PlayerPrefs.SetString("sVar5", sVar5);
            PlayerPrefs.SetString("sVar6", sVar6);
            PlayerPrefs.SetString("sVar7", sVar7);
            PlayerPrefs.SetString("sVar8", sVar8);
            PlayerPrefs.SetString("sVar9", sVar9);
            PlayerPrefs.SetString("sVar10", sVar10);

            PlayerPrefs.SetString("sVar11", sVar11);
            PlayerPrefs.SetString("sVar12", sVar12);
            PlayerPrefs.SetString("sVar13", sVar13);
            PlayerPrefs.SetString("sVar14", sVar14);
            PlayerPrefs.SetString("sVar15", sVar15);
            PlayerPrefs.SetString("sVar16", sVar16);
            PlayerPrefs.SetString("sVar17", sVar17);
            PlayerPrefs.SetString("sVar18", sVar18);
            PlayerPrefs.SetString("sVar19", sVar19);
            PlayerPrefs.SetString("sVar20", sVar20);
            PlayerPrefs.SetString("sVar21", sVar21);
            PlayerPrefs.SetString("sVar22", sVar22);
            PlayerPrefs.SetString("sVar23", sVar23);
            PlayerPrefs.SetString("sVar24", sVar24);
            PlayerPrefs.SetString("sVar25", sVar25);
            PlayerPrefs.SetString("sVar26", sVar26);
            PlayerPrefs.SetString("sVar27", sVar27);
            PlayerPrefs.SetString("sVar28", sVar28);
            PlayerPrefs.SetString("sVar29", sVar29);
            PlayerPrefs.SetString("sVar30", sVar30);
            PlayerPrefs.SetString("sVar31", sVar31);
            PlayerPrefs.SetString("sVar32", sVar32);
            PlayerPrefs.SetString("sVar33", sVar33);
            PlayerPrefs.SetString("sVar34", sVar34);
            PlayerPrefs.SetString("sVar35", sVar35);
            PlayerPrefs.SetString("sVar36", sVar36);
            PlayerPrefs.SetString("sVar37", sVar37);
            PlayerPrefs.SetString("sVar38", sVar38);
            PlayerPrefs.SetString("sVar39", sVar39);
            PlayerPrefs.SetString("sVar40", sVar40);
            PlayerPrefs.SetString("sVar41", sVar41);
            PlayerPrefs.SetString("sVar42", sVar42);
            PlayerPrefs.SetString("sVar43", sVar43);
            PlayerPrefs.SetString("sVar44", sVar44);
            PlayerPrefs.SetString("sVar45", sVar45);
            PlayerPrefs.SetString("sVar46", sVar46);
            PlayerPrefs.SetString("sVar47", sVar47);
            PlayerPrefs.SetString("sVar48", sVar48);
            PlayerPrefs.SetString("sVar49", sVar49);
            PlayerPrefs.SetString("sVar50", sVar50);
            PlayerPrefs.SetString("sVar51", sVar51);
            PlayerPrefs.SetString("sVar52", sVar52);
            PlayerPrefs.SetString("sVar53", sVar53);
            PlayerPrefs.SetString("sVar54", sVar54);
            PlayerPrefs.SetString("sVar55", sVar55);
            PlayerPrefs.SetString("sVar56", sVar56);
            PlayerPrefs.SetString("sVar57", sVar57);
            PlayerPrefs.SetString("sVar58", sVar58);
            PlayerPrefs.SetString("sVar59", sVar59);
            PlayerPrefs.SetString("sVar60", sVar60);

            PlayerPrefs.SetString("sVar61", sVar61);
            PlayerPrefs.SetString("sVar62", sVar62);
            PlayerPrefs.SetString("sVar63", sVar63);
            PlayerPrefs.SetString("sVar64", sVar64);
            PlayerPrefs.SetString("sVar65", sVar65);
            PlayerPrefs.SetString("sVar66", sVar66);
            PlayerPrefs.SetString("sVar67", sVar67);
            PlayerPrefs.SetString("sVar68", sVar68);
            PlayerPrefs.SetString("sVar69", sVar69);
            PlayerPrefs.SetString("sVar70", sVar70);
            PlayerPrefs.SetString("sVar71", sVar71);
            PlayerPrefs.SetString("sVar72", sVar72);
            PlayerPrefs.SetString("sVar73", sVar73);
            PlayerPrefs.SetString("sVar74", sVar74);
            PlayerPrefs.SetString("sVar75", sVar75);
            PlayerPrefs.SetString("sVar76", sVar76);
            PlayerPrefs.SetString("sVar77", sVar77);
            PlayerPrefs.SetString("sVar78", sVar78);
            PlayerPrefs.SetString("sVar79", sVar79);
            PlayerPrefs.SetString("sVar80", sVar80);
            PlayerPrefs.SetString("sVar81", sVar81);
            PlayerPrefs.SetString("sVar82", sVar82);
            PlayerPrefs.SetString("sVar83", sVar83);
            PlayerPrefs.SetString("sVar84", sVar84);
            PlayerPrefs.SetString("sVar85", sVar85);
            PlayerPrefs.SetString("sVar86", sVar86);
            PlayerPrefs.SetString("sVar87", sVar87);
            PlayerPrefs.SetString("sVar88", sVar88);
            PlayerPrefs.SetString("sVar89", sVar89);
            PlayerPrefs.SetString("sVar90", sVar90);
            PlayerPrefs.SetString("sVar91", sVar91);
            PlayerPrefs.SetString("sVar92", sVar92);
            PlayerPrefs.SetString("sVar93", sVar93);
            PlayerPrefs.SetString("sVar94", sVar94);
            PlayerPrefs.SetString("sVar95", sVar95);
            PlayerPrefs.SetString("sVar96", sVar96);
            PlayerPrefs.SetString("sVar97", sVar97);
            PlayerPrefs.SetString("sVar98", sVar98);
            PlayerPrefs.SetString("sVar99", sVar99);
            PlayerPrefs.SetString("sVar100", sVar100);

            // If a slot number were skipped here, its key would keep the value from an earlier
            // save, and LoadGameData would read that older value back over the current one.
            PlayerPrefs.SetString("sVar101", sVar101);
            PlayerPrefs.SetString("sVar102", sVar102);
            PlayerPrefs.SetString("sVar103", sVar103);
            PlayerPrefs.SetString("sVar104", sVar104);
            PlayerPrefs.SetString("sVar105", sVar105);
            PlayerPrefs.SetString("sVar106", sVar106);
            PlayerPrefs.SetString("sVar107", sVar107);
            PlayerPrefs.SetString("sVar108", sVar108);
            PlayerPrefs.SetString("sVar109", sVar109);
            PlayerPrefs.SetString("sVar110", sVar110);
            PlayerPrefs.SetString("sVar111", sVar111);
            PlayerPrefs.SetString("sVar112", sVar112);
            PlayerPrefs.SetString("sVar113", sVar113);
            PlayerPrefs.SetString("sVar114", sVar114);
            PlayerPrefs.SetString("sVar115", sVar115);
            PlayerPrefs.SetString("sVar116", sVar116);
            PlayerPrefs.SetString("sVar117", sVar117);
            PlayerPrefs.SetString("sVar118", sVar118);
            PlayerPrefs.SetString("sVar119", sVar119);
            PlayerPrefs.SetString("sVar120", sVar120);
            PlayerPrefs.SetString("sVar121", sVar121);
            PlayerPrefs.SetString("sVar122", sVar122);
            PlayerPrefs.SetString("sVar123", sVar123);
            PlayerPrefs.SetString("sVar124", sVar124);
            PlayerPrefs.SetString("sVar125", sVar125);
            PlayerPrefs.SetString("sVar126", sVar126);
            PlayerPrefs.SetString("sVar127", sVar127);
            PlayerPrefs.SetString("sVar128", sVar128);
            PlayerPrefs.SetString("sVar129", sVar129);
            PlayerPrefs.SetString("sVar130", sVar130);
            PlayerPrefs.SetString("sVar131", sVar131);
            PlayerPrefs.SetString("sVar132", sVar132);
            PlayerPrefs.SetString("sVar133", sVar133);
            PlayerPrefs.SetString("sVar134", sVar134);
            PlayerPrefs.SetString("sVar135", sVar135);
            PlayerPrefs.SetString("sVar136", sVar136);
            PlayerPrefs.SetString("sVar137", sVar137);
            PlayerPrefs.SetString("sVar138", sVar138);
            PlayerPrefs.SetString("sVar139", sVar139);
            PlayerPrefs.SetString("sVar140", sVar140);
            PlayerPrefs.SetString("sVar141", sVar141);
            PlayerPrefs.SetString("sVar142", sVar142);
            PlayerPrefs.SetString("sVar143", sVar143);
            PlayerPrefs.SetString("sVar144", sVar144);
            PlayerPrefs.SetString("sVar145", sVar145);
            PlayerPrefs.SetString("sVar146", sVar146);
            PlayerPrefs.SetString("sVar147", sVar147);
            PlayerPrefs.SetString("sVar148", sVar148);
            PlayerPrefs.SetString("sVar149", sVar149);
            PlayerPrefs.SetString("sVar150", sVar150);

            // Slot 200 is the last key written. Keys from earlier saves stay in PlayerPrefs even
            // when a later save stops writing them, since nothing here calls DeleteKey.
            PlayerPrefs.SetString("sVar151", sVar151);
            PlayerPrefs.SetString("sVar152", sVar152);
            PlayerPrefs.SetString("sVar153", sVar153);
            PlayerPrefs.SetString("sVar154", sVar154);
            PlayerPrefs.SetString("sVar155", sVar155);
            PlayerPrefs.SetString("sVar156", sVar156);
            PlayerPrefs.SetString("sVar157", sVar157);
            PlayerPrefs.SetString("sVar158", sVar158);
            PlayerPrefs.SetString("sVar159", sVar159);
            PlayerPrefs.SetString("sVar160", sVar160);
            PlayerPrefs.SetString("sVar161", sVar161);
            PlayerPrefs.SetString("sVar162", sVar162);
            PlayerPrefs.SetString("sVar163", sVar163);
            PlayerPrefs.SetString("sVar164", sVar164);
            PlayerPrefs.SetString("sVar165", sVar165);
            PlayerPrefs.SetString("sVar166", sVar166);
            PlayerPrefs.SetString("sVar167", sVar167);
            PlayerPrefs.SetString("sVar168", sVar168);
            PlayerPrefs.SetString("sVar169", sVar169);
            PlayerPrefs.SetString("sVar170", sVar170);
            PlayerPrefs.SetString("sVar171", sVar171);
            PlayerPrefs.SetString("sVar172", sVar172);
            PlayerPrefs.SetString("sVar173", sVar173);
            PlayerPrefs.SetString("sVar174", sVar174);
            PlayerPrefs.SetString("sVar175", sVar175);
            PlayerPrefs.SetString("sVar176", sVar176);
            PlayerPrefs.SetString("sVar177", sVar177);
            PlayerPrefs.SetString("sVar178", sVar178);
            PlayerPrefs.SetString("sVar179", sVar179);
            PlayerPrefs.SetString("sVar180", sVar180);
            PlayerPrefs.SetString("sVar181", sVar181);
            PlayerPrefs.SetString("sVar182", sVar182);
            PlayerPrefs.SetString("sVar183", sVar183);
            PlayerPrefs.SetString("sVar184", sVar184);
            PlayerPrefs.SetString("sVar185", sVar185);
            PlayerPrefs.SetString("sVar186", sVar186);
            PlayerPrefs.SetString("sVar187", sVar187);
            PlayerPrefs.SetString("sVar188", sVar188);
            PlayerPrefs.SetString("sVar189", sVar189);
            PlayerPrefs.SetString("sVar190", sVar190);
            PlayerPrefs.SetString("sVar191", sVar191);
            PlayerPrefs.SetString("sVar192", sVar192);
            PlayerPrefs.SetString("sVar193", sVar193);
            PlayerPrefs.SetString("sVar194", sVar194);
            PlayerPrefs.SetString("sVar195", sVar195);
            PlayerPrefs.SetString("sVar196", sVar196);
            PlayerPrefs.SetString("sVar197", sVar197);
            PlayerPrefs.SetString("sVar198", sVar198);
            PlayerPrefs.SetString("sVar199", sVar199);
            PlayerPrefs.SetString("sVar200", sVar200);

            // PlayerPrefs has setters only for int, float and string. Writing the double as text
            // avoids narrowing it to float. ToString uses the current culture, so the decimal
            // separator in the stored text follows the culture in force at save time.
            PlayerPrefs.SetString("TotalGold", TotalGold.ToString());

            // Ints go through SetInt, so their loads must use GetInt. A key written with one type
            // and read with another returns the getter's default, which is 0 for these reads.
            PlayerPrefs.SetInt("nCurrentLevelPoints", nCurrentLevelPoints);
            PlayerPrefs.SetInt("nPointsRequiredForNextLevel", nPointsRequiredForNextLevel);
           

            PlayerPrefs.SetInt("TotalGamesWon", TotalGamesWon);
            PlayerPrefs.SetInt("TotalGamesLost", TotalGamesLost);
            PlayerPrefs.SetInt("TotalDailyReturnsInARow", TotalDailyReturnsInARow);
            PlayerPrefs.SetInt("HighestWinsInARow", HighestWinsInARow);
            PlayerPrefs.SetInt("HighestLostInARow", HighestLostInARow);
            PlayerPrefs.SetInt("PlayerRank", PlayerRank);
            PlayerPrefs.SetInt("LastQuestUnlocked", LastQuestUnlocked);
            PlayerPrefs.SetInt("TotalGameOpens", TotalGameOpens);
            PlayerPrefs.SetInt("nTotalQuestsCompleted", nTotalQuestsCompleted);
            PlayerPrefs.SetInt("nTotalFacebookSharesToday", nTotalFacebookSharesToday);
            PlayerPrefs.SetInt("nTotalBonusGoldEarnedLifetime", nTotalBonusGoldEarnedLifetime);

            // The ten quest gold values use SetInt, matching the GetInt calls in LoadGameData
            // under identical keys.
            PlayerPrefs.SetInt("nQuest1Gold", nQuest1Gold);
            PlayerPrefs.SetInt("nQuest2Gold", nQuest2Gold);
            PlayerPrefs.SetInt("nQuest3Gold", nQuest3Gold);
            PlayerPrefs.SetInt("nQuest4Gold", nQuest4Gold);
            PlayerPrefs.SetInt("nQuest5Gold", nQuest5Gold);
            PlayerPrefs.SetInt("nQuest6Gold", nQuest6Gold);
            PlayerPrefs.SetInt("nQuest7Gold", nQuest7Gold);
            PlayerPrefs.SetInt("nQuest8Gold", nQuest8Gold);
            PlayerPrefs.SetInt("nQuest9Gold", nQuest9Gold);
            PlayerPrefs.SetInt("nQuest10Gold", nQuest10Gold);

            // Saved as an int. LoadGameData reads it with GetInt, so on a first run with no key it
            // comes back as 0.
            PlayerPrefs.SetInt("nLastDay", nLastDay);

            // Concatenating a bool into a string calls bool.ToString, which gives "True" or
            // "False". The load accepts "True" and also "true", so either capitalisation reads
            // back as true.
            PlayerPrefs.SetString("bTutorial_FirstTimeUser", "" + bTutorial_FirstTimeUser);
            PlayerPrefs.SetString("bTutorial_MainMenu", "" + bTutorial_MainMenu);
            PlayerPrefs.SetString("bTutorial_Mailbox", "" + bTutorial_Mailbox);
            PlayerPrefs.SetString("bTutorial_Quests", "" + bTutorial_Quests);
            PlayerPrefs.SetString("bTutorial_GameplayTutorial", "" + bTutorial_GameplayTutorial);
            PlayerPrefs.SetString("bTutorial_Inventory", "" + bTutorial_Inventory);
            PlayerPrefs.SetString("bTutorial_Shop", "" + bTutorial_Shop);
            PlayerPrefs.SetString("bStarterkitPlatinum", "" + bStarterkitPlatinum);

            PlayerPrefs.SetString("UserAgreedToTerms", "" + UserAgreedToTerms);
            PlayerPrefs.SetString("TutorialCompleted", "" + TutorialCompleted);
            PlayerPrefs.SetString("bQuestUnlocked1", "" + bQuestUnlocked1);
            PlayerPrefs.SetString("bQuestUnlocked2", "" + bQuestUnlocked2);
            PlayerPrefs.SetString("bQuestUnlocked3", "" + bQuestUnlocked3);
            PlayerPrefs.SetString("bQuestUnlocked4", "" + bQuestUnlocked4);
            PlayerPrefs.SetString("bQuestUnlocked5", "" + bQuestUnlocked5);
            PlayerPrefs.SetString("bQuestUnlocked6", "" + bQuestUnlocked6);
            PlayerPrefs.SetString("bQuestUnlocked7", "" + bQuestUnlocked7);
            PlayerPrefs.SetString("bQuestUnlocked8", "" + bQuestUnlocked8);
            PlayerPrefs.SetString("bQuestUnlocked9", "" + bQuestUnlocked9);
            PlayerPrefs.SetString("bQuestUnlocked10", "" + bQuestUnlocked10);
            // This is written like the other flags. Because its initializer is true, the stored
            // text is "True" unless code set the field false before this save.
            PlayerPrefs.SetString("bQuestFirstRun", "" + bQuestFirstRun);
            PlayerPrefs.SetString("bWasSocialYesterday", "" + bWasSocialYesterday);
            PlayerPrefs.SetString("bWasEngagedYesterday", "" + bWasEngagedYesterday);
            PlayerPrefs.SetString("bCouponCodeUsedForPlatinum", "" + bCouponCodeUsedForPlatinum);

            // Flushes the preference table to disk now. Without it, Unity writes preferences on
            // application quit, so a process that ends abruptly before then would lose the values
            // set above.
            PlayerPrefs.Save();



        }
        else if (sOSName != "ios")
        {

            // BinaryFormatter records the type name of PlayerData along with its member values,
            // and LoadGameData's binder checks that name on the way back. Serialize throws if
            // PlayerData is not marked serializable.
            BinaryFormatter bf = new BinaryFormatter();
            FileStream file;

            // Both paths end with a new, empty file opened for writing at the same path.
            // File.Create alone would also truncate an existing file; here the old file is deleted
            // first, so the previous save no longer exists from this point on.
            if (File.Exists(Application.persistentDataPath + "/playerInfo.dat"))
            {
                File.Delete(Application.persistentDataPath + "/playerInfo.dat");
                file = File.Create(Application.persistentDataPath + "/playerInfo.dat");
            }
            else
            {
                file = File.Create(Application.persistentDataPath + "/playerInfo.dat");
            }
            // A new PlayerData starts from its own defaults, and the assignments below fill it
            // member by member from this component's fields.
            PlayerData data = new PlayerData();


            // Every assignment here needs a reverse assignment in LoadGameData's file branch.
            // Otherwise the value is written to disk but never restored into the field.
            data.nCurrentLevelPoints = nCurrentLevelPoints;
            data.nPointsRequiredForNextLevel = nPointsRequiredForNextLevel;
            
            data.TotalGold = TotalGold;
            data.TotalGamesWon = TotalGamesWon;
            data.TotalGamesLost = TotalGamesLost;
            data.TotalDailyReturnsInARow = TotalDailyReturnsInARow;
            data.HighestWinsInARow = HighestWinsInARow;
            data.HighestLostInARow = HighestLostInARow;
            data.PlayerRank = PlayerRank;
            data.LastQuestUnlocked = LastQuestUnlocked;
            data.TotalGameOpens = TotalGameOpens;
            // Flags are copied as bools. Unlike the PlayerPrefs branch, no text conversion
            // happens, so their load needs no string comparison.
            data.bTutorial_FirstTimeUser = bTutorial_FirstTimeUser;
            data.bTutorial_MainMenu = bTutorial_MainMenu;
            data.bTutorial_Mailbox = bTutorial_Mailbox;
            data.bTutorial_Quests = bTutorial_Quests;
            data.bTutorial_GameplayTutorial = bTutorial_GameplayTutorial;
            data.bTutorial_Inventory = bTutorial_Inventory;
            data.bTutorial_Shop = bTutorial_Shop;
            data.bStarterkitPlatinum = bStarterkitPlatinum;


            data.UserAgreedToTerms = UserAgreedToTerms;
            data.TutorialCompleted = TutorialCompleted;
            data.nTotalQuestsCompleted = nTotalQuestsCompleted;
            data.nTotalFacebookSharesToday = nTotalFacebookSharesToday;
            data.nTotalBonusGoldEarnedLifetime = nTotalBonusGoldEarnedLifetime;


            // The quest gold ints are copied by value, so later changes to the fields do not
            // affect this PlayerData before it is serialized.
            data.nQuest1Gold = nQuest1Gold;
            data.nQuest2Gold = nQuest2Gold;
            data.nQuest3Gold = nQuest3Gold;
            data.nQuest4Gold = nQuest4Gold;
            data.nQuest5Gold = nQuest5Gold;
            data.nQuest6Gold = nQuest6Gold;
            data.nQuest7Gold = nQuest7Gold;
            data.nQuest8Gold = nQuest8Gold;
            data.nQuest9Gold = nQuest9Gold;
            data.nQuest10Gold = nQuest10Gold;

            data.bQuestUnlocked1 = bQuestUnlocked1;
            data.bQuestUnlocked2 = bQuestUnlocked2;
            data.bQuestUnlocked3 = bQuestUnlocked3;
            data.bQuestUnlocked4 = bQuestUnlocked4;
            data.bQuestUnlocked5 = bQuestUnlocked5;
            data.bQuestUnlocked6 = bQuestUnlocked6;
            data.bQuestUnlocked7 = bQuestUnlocked7;
            data.bQuestUnlocked8 = bQuestUnlocked8;
            data.bQuestUnlocked9 = bQuestUnlocked9;
            data.bQuestUnlocked10 = bQuestUnlocked10;

            // Strings are immutable, so the text captured here is what Serialize writes, whatever
            // happens to the fields afterwards. A null name is written as null.
            data.sQuestName1 = sQuestName1;
            data.sQuestName2 = sQuestName2;
            data.sQuestName3 = sQuestName3;
            data.sQuestName4 = sQuestName4;
            data.sQuestName5 = sQuestName5;
            data.sQuestName6 = sQuestName6;
            data.sQuestName7 = sQuestName7;
            data.sQuestName8 = sQuestName8;
            data.sQuestName9 = sQuestName9;
            data.sQuestName10 = sQuestName10;

            data.sQuestIcon1 = sQuestIcon1;
            data.sQuestIcon2 = sQuestIcon2;
            data.sQuestIcon3 = sQuestIcon3;
            data.sQuestIcon4 = sQuestIcon4;
            data.sQuestIcon5 = sQuestIcon5;
            data.sQuestIcon6 = sQuestIcon6;
            data.sQuestIcon7 = sQuestIcon7;
            data.sQuestIcon8 = sQuestIcon8;
            data.sQuestIcon9 = sQuestIcon9;
            data.sQuestIcon10 = sQuestIcon10;
            // nLastDay and bQuestFirstRun are copied between the quest icons and the
            // announcements; LoadGameData restores them at the matching place in its list.
            data.nLastDay = nLastDay;
            data.bQuestFirstRun = bQuestFirstRun;

            // The five announcement IDs, then texts, links, priorities and dates, are copied as
            // strings, matching their string members in PlayerData.
            data.sAnnouncementID_1 = sAnnouncementID_1;
            data.sAnnouncementID_2 = sAnnouncementID_2;
            data.sAnnouncementID_3 = sAnnouncementID_3;
            data.sAnnouncementID_4 = sAnnouncementID_4;
            data.sAnnouncementID_5 = sAnnouncementID_5;

            data.sAnnouncement_1 = sAnnouncement_1;
            data.sAnnouncement_2 = sAnnouncement_2;
            data.sAnnouncement_3 = sAnnouncement_3;
            data.sAnnouncement_4 = sAnnouncement_4;
            data.sAnnouncement_5 = sAnnouncement_5;

            data.sAnnouncementLink_1 = sAnnouncementLink_1;
            data.sAnnouncementLink_2 = sAnnouncementLink_2;
            data.sAnnouncementLink_3 = sAnnouncementLink_3;
            data.sAnnouncementLink_4 = sAnnouncementLink_4;
            data.sAnnouncementLink_5 = sAnnouncementLink_5;

            data.nAnnouncementPriority_1 = nAnnouncementPriority_1;
            data.nAnnouncementPriority_2 = nAnnouncementPriority_2;
            data.nAnnouncementPriority_3 = nAnnouncementPriority_3;
            data.nAnnouncementPriority_4 = nAnnouncementPriority_4;
            data.nAnnouncementPriority_5 = nAnnouncementPriority_5;

            data.nAnnouncementDate_1 = nAnnouncementDate_1;
            data.nAnnouncementDate_2 = nAnnouncementDate_2;
            data.nAnnouncementDate_3 = nAnnouncementDate_3;
            data.nAnnouncementDate_4 = nAnnouncementDate_4;
            data.nAnnouncementDate_5 = nAnnouncementDate_5;

            // The three day and coupon flags travel as bools, so the file keeps their exact
            // values, including false, without any text form.
            data.bWasSocialYesterday = bWasSocialYesterday;
            data.bWasEngagedYesterday = bWasEngagedYesterday;
            data.bCouponCodeUsedForPlatinum = bCouponCodeUsedForPlatinum;

            // The twenty coupon strings are copied slot for slot, so a slot's number in the file
            // matches its number in memory.
            data.sCouponCodeUsed1 = sCouponCodeUsed1;
            data.sCouponCodeUsed2 = sCouponCodeUsed2;
            data.sCouponCodeUsed3 = sCouponCodeUsed3;
            data.sCouponCodeUsed4 = sCouponCodeUsed4;
            data.sCouponCodeUsed5 = sCouponCodeUsed5;
            data.sCouponCodeUsed6 = sCouponCodeUsed6;
            data.sCouponCodeUsed7 = sCouponCodeUsed7;
            data.sCouponCodeUsed8 = sCouponCodeUsed8;
            data.sCouponCodeUsed9 = sCouponCodeUsed9;
            data.sCouponCodeUsed10 = sCouponCodeUsed10;
            data.sCouponCodeUsed11 = sCouponCodeUsed11;
            data.sCouponCodeUsed12 = sCouponCodeUsed12;
            data.sCouponCodeUsed13 = sCouponCodeUsed13;
            data.sCouponCodeUsed14 = sCouponCodeUsed14;
            data.sCouponCodeUsed15 = sCouponCodeUsed15;
            data.sCouponCodeUsed16 = sCouponCodeUsed16;
            data.sCouponCodeUsed17 = sCouponCodeUsed17;
            data.sCouponCodeUsed18 = sCouponCodeUsed18;
            data.sCouponCodeUsed19 = sCouponCodeUsed19;
            data.sCouponCodeUsed20 = sCouponCodeUsed20;








            // The sVar copy mirrors the PlayerPrefs key list one to one. A null slot is copied as
            // null, and BinaryFormatter records it as null.
            data.sVar1 = sVar1;
            data.sVar2 = sVar2;
            data.sVar3 = sVar3;
            data.sVar4 = sVar4;
            data.sVar5 = sVar5;
            data.sVar6 = sVar6;
            data.sVar7 = sVar7;
            data.sVar8 = sVar8;
            data.sVar9 = sVar9;
            data.sVar10 = sVar10;

            data.sVar11 = sVar11;
            data.sVar12 = sVar12;
            data.sVar13 = sVar13;
            data.sVar14 = sVar14;
            data.sVar15 = sVar15;
            data.sVar16 = sVar16;
            data.sVar17 = sVar17;
            data.sVar18 = sVar18;
            data.sVar19 = sVar19;
            data.sVar20 = sVar20;
            data.sVar21 = sVar21;
            data.sVar22 = sVar22;
            data.sVar23 = sVar23;
            data.sVar24 = sVar24;
            data.sVar25 = sVar25;
            data.sVar26 = sVar26;
            data.sVar27 = sVar27;
            data.sVar28 = sVar28;
            data.sVar29 = sVar29;
            data.sVar30 = sVar30;
            data.sVar31 = sVar31;
            data.sVar32 = sVar32;
            data.sVar33 = sVar33;
            data.sVar34 = sVar34;
            data.sVar35 = sVar35;
            data.sVar36 = sVar36;
            data.sVar37 = sVar37;
            data.sVar38 = sVar38;
            data.sVar39 = sVar39;
            data.sVar40 = sVar40;
            data.sVar41 = sVar41;
            data.sVar42 = sVar42;
            data.sVar43 = sVar43;
            data.sVar44 = sVar44;
            data.sVar45 = sVar45;
            data.sVar46 = sVar46;
            data.sVar47 = sVar47;
            data.sVar48 = sVar48;
            data.sVar49 = sVar49;
            data.sVar50 = sVar50;
            data.sVar51 = sVar51;
            data.sVar52 = sVar52;
            data.sVar53 = sVar53;
            data.sVar54 = sVar54;
            data.sVar55 = sVar55;
            data.sVar56 = sVar56;
            data.sVar57 = sVar57;
            data.sVar58 = sVar58;
            data.sVar59 = sVar59;
            data.sVar60 = sVar60;

            data.sVar61 = sVar61;
            data.sVar62 = sVar62;
            data.sVar63 = sVar63;
            data.sVar64 = sVar64;
            data.sVar65 = sVar65;
            data.sVar66 = sVar66;
            data.sVar67 = sVar67;
            data.sVar68 = sVar68;
            data.sVar69 = sVar69;
            data.sVar70 = sVar70;
            data.sVar71 = sVar71;
            data.sVar72 = sVar72;
            data.sVar73 = sVar73;
            data.sVar74 = sVar74;
            data.sVar75 = sVar75;
            data.sVar76 = sVar76;
            data.sVar77 = sVar77;
            data.sVar78 = sVar78;
            data.sVar79 = sVar79;
            data.sVar80 = sVar80;
            data.sVar81 = sVar81;
            data.sVar82 = sVar82;
            data.sVar83 = sVar83;
            data.sVar84 = sVar84;
            data.sVar85 = sVar85;
            data.sVar86 = sVar86;
            data.sVar87 = sVar87;
            data.sVar88 = sVar88;
            data.sVar89 = sVar89;
            data.sVar90 = sVar90;
            data.sVar91 = sVar91;
            data.sVar92 = sVar92;
            data.sVar93 = sVar93;
            data.sVar94 = sVar94;
            data.sVar95 = sVar95;
            data.sVar96 = sVar96;
            data.sVar97 = sVar97;
            data.sVar98 = sVar98;
            data.sVar99 = sVar99;
            data.sVar100 = sVar100;

            data.sVar101 = sVar101;
            data.sVar102 = sVar102;
            data.sVar103 = sVar103;
            data.sVar104 = sVar104;
            data.sVar105 = sVar105;
            data.sVar106 = sVar106;
            data.sVar107 = sVar107;
            data.sVar108 = sVar108;
            data.sVar109 = sVar109;
            data.sVar110 = sVar110;
            data.sVar111 = sVar111;
            data.sVar112 = sVar112;
            data.sVar113 = sVar113;
            data.sVar114 = sVar114;
            data.sVar115 = sVar115;
            data.sVar116 = sVar116;
            data.sVar117 = sVar117;
            data.sVar118 = sVar118;
            data.sVar119 = sVar119;
            data.sVar120 = sVar120;
            data.sVar121 = sVar121;
            data.sVar122 = sVar122;
            data.sVar123 = sVar123;
            data.sVar124 = sVar124;
            data.sVar125 = sVar125;
            data.sVar126 = sVar126;
            data.sVar127 = sVar127;
            data.sVar128 = sVar128;
            data.sVar129 = sVar129;
            data.sVar130 = sVar130;
            data.sVar131 = sVar131;
            data.sVar132 = sVar132;
            data.sVar133 = sVar133;
            data.sVar134 = sVar134;
            data.sVar135 = sVar135;
            data.sVar136 = sVar136;
            data.sVar137 = sVar137;
            data.sVar138 = sVar138;
            data.sVar139 = sVar139;
            data.sVar140 = sVar140;
            data.sVar141 = sVar141;
            data.sVar142 = sVar142;
            data.sVar143 = sVar143;
            data.sVar144 = sVar144;
            data.sVar145 = sVar145;
            data.sVar146 = sVar146;
            data.sVar147 = sVar147;
            data.sVar148 = sVar148;
            data.sVar149 = sVar149;
            data.sVar150 = sVar150;

            data.sVar151 = sVar151;
            data.sVar152 = sVar152;
            data.sVar153 = sVar153;
            data.sVar154 = sVar154;
            data.sVar155 = sVar155;
            data.sVar156 = sVar156;
            data.sVar157 = sVar157;
            data.sVar158 = sVar158;
            data.sVar159 = sVar159;
            data.sVar160 = sVar160;
            data.sVar161 = sVar161;
            data.sVar162 = sVar162;
            data.sVar163 = sVar163;
            data.sVar164 = sVar164;
            data.sVar165 = sVar165;
            data.sVar166 = sVar166;
            data.sVar167 = sVar167;
            data.sVar168 = sVar168;
            data.sVar169 = sVar169;
            data.sVar170 = sVar170;
            data.sVar171 = sVar171;
            data.sVar172 = sVar172;
            data.sVar173 = sVar173;
            data.sVar174 = sVar174;
            data.sVar175 = sVar175;
            data.sVar176 = sVar176;
            data.sVar177 = sVar177;
            data.sVar178 = sVar178;
            data.sVar179 = sVar179;
            data.sVar180 = sVar180;
            data.sVar181 = sVar181;
            data.sVar182 = sVar182;
            data.sVar183 = sVar183;
            data.sVar184 = sVar184;
            data.sVar185 = sVar185;
            data.sVar186 = sVar186;
            data.sVar187 = sVar187;
            data.sVar188 = sVar188;
            data.sVar189 = sVar189;
            data.sVar190 = sVar190;
            data.sVar191 = sVar191;
            data.sVar192 = sVar192;
            data.sVar193 = sVar193;
            data.sVar194 = sVar194;
            data.sVar195 = sVar195;
            data.sVar196 = sVar196;
            data.sVar197 = sVar197;
            data.sVar198 = sVar198;
            data.sVar199 = sVar199;
            data.sVar200 = sVar200;

            // The file holds only the values copied into data just above, so a field missing from
            // that copy list is saved as its default.
            // Closing flushes the buffered bytes. Until then the file on disk may be incomplete. It
            // is closed even when Serialize throws, so the handle is not left open.
            try
            {
                bf.Serialize(file, data);
            }
            finally
            {
                file.Close();
            }

        }

    }
    /// <summary>
    /// Overwrites the in-memory fields from the store that sOSName selects, using the same test as
    /// SaveGameData. A save and a load therefore meet only when sOSName names the same branch at
    /// both times. The method returns nothing and reports no outcome: it either completes, throws,
    /// or, when the file is absent, leaves the fields untouched.
    /// </summary>
    public void LoadGameData()
    {
        if (sOSName == "ios")
        {
            // GetInt returns 0 for a key that was never set, so on a first run both level values
            // load as 0, replacing any initial value a caller chose.
            nPointsRequiredForNextLevel = PlayerPrefs.GetInt("nPointsRequiredForNextLevel");
            nCurrentLevelPoints = PlayerPrefs.GetInt("nCurrentLevelPoints");

          

            // Parses the text written by TotalGold.ToString. For an absent key GetString returns
            // empty text, on which double.Parse throws FormatException. The load then stops here:
            // the two level values above are already set and every field below keeps its old
            // value.
            TotalGold = double.Parse(PlayerPrefs.GetString("TotalGold"));

            // Each flag is rebuilt by comparing the stored text with "true" and then "True". A
            // missing key, "TRUE" or "1" all load as false. When the first comparison fails, the
            // getter is called a second time.
            if (PlayerPrefs.GetString("UserAgreedToTerms") == "true" || PlayerPrefs.GetString("UserAgreedToTerms") == "True")
            {
                UserAgreedToTerms = true;
            }
            else
            {
                UserAgreedToTerms = false;
            }
            if (PlayerPrefs.GetString("TutorialCompleted") == "true" || PlayerPrefs.GetString("TutorialCompleted") == "True")
            {
                TutorialCompleted = true;
            }
            else
            {
                TutorialCompleted = false;
            }
            // On a first run with no key, this sets the flag false and replaces its initializer
            // true. Code that relies on the true default has to read it before LoadGameData runs
            // on this branch.
            if (PlayerPrefs.GetString("bTutorial_FirstTimeUser") == "true" || PlayerPrefs.GetString("bTutorial_FirstTimeUser") == "True")
            {
                bTutorial_FirstTimeUser = true;
            }
            else
            {
                bTutorial_FirstTimeUser = false;
            }
            if (PlayerPrefs.GetString("bTutorial_MainMenu") == "true" || PlayerPrefs.GetString("bTutorial_MainMenu") == "True")
            {
                bTutorial_MainMenu = true;
            }
            else
            {
                bTutorial_MainMenu = false;
            }
            if (PlayerPrefs.GetString("bTutorial_Mailbox") == "true" || PlayerPrefs.GetString("bTutorial_Mailbox") == "True")
            {
                bTutorial_Mailbox = true;
            }
            else
            {
                bTutorial_Mailbox = false;
            }
            if (PlayerPrefs.GetString("bTutorial_Quests") == "true" || PlayerPrefs.GetString("bTutorial_Quests") == "True")
            {
                bTutorial_Quests = true;
            }
            else
            {
                bTutorial_Quests = false;
            }
            if (PlayerPrefs.GetString("bTutorial_GameplayTutorial") == "true" || PlayerPrefs.GetString("bTutorial_GameplayTutorial") == "True")
            {
                bTutorial_GameplayTutorial = true;
            }
            else
            {
                bTutorial_GameplayTutorial = false;
            }
            if (PlayerPrefs.GetString("bTutorial_Inventory") == "true" || PlayerPrefs.GetString("bTutorial_Inventory") == "True")
            {
                bTutorial_Inventory = true;
            }
            else
            {
                bTutorial_Inventory = false;
            }
            if (PlayerPrefs.GetString("bTutorial_Shop") == "true" || PlayerPrefs.GetString("bTutorial_Shop") == "True")
            {
                bTutorial_Shop = true;
            }
            else
            {
                bTutorial_Shop = false;
            }

            if (PlayerPrefs.GetString("bStarterkitPlatinum") == "true" || PlayerPrefs.GetString("bStarterkitPlatinum") == "True")
            {
                bStarterkitPlatinum = true;
            }
            else
            {
                bStarterkitPlatinum = false;
            }
            // Example: after bQuestUnlocked3 is set true and SaveGameData runs, the key holds
            // "True". Here the comparison with "true" fails, the comparison with "True" matches,
            // and the flag loads as true.
            if (PlayerPrefs.GetString("bQuestUnlocked1") == "true" || PlayerPrefs.GetString("bQuestUnlocked1") == "True")
            {
                bQuestUnlocked1 = true;
            }
            else
            {
                bQuestUnlocked1 = false;
            }
            if (PlayerPrefs.GetString("bQuestUnlocked2") == "true" || PlayerPrefs.GetString("bQuestUnlocked2") == "True")
            {
                bQuestUnlocked2 = true;
            }
            else
            {
                bQuestUnlocked2 = false;
            }
            if (PlayerPrefs.GetString("bQuestUnlocked3") == "true" || PlayerPrefs.GetString("bQuestUnlocked3") == "True")
            {
                bQuestUnlocked3 = true;
            }
            else
            {
                bQuestUnlocked3 = false;
            }
            if (PlayerPrefs.GetString("bQuestUnlocked4") == "true" || PlayerPrefs.GetString("bQuestUnlocked4") == "True")
            {
                bQuestUnlocked4 = true;
            }
            else
            {
                bQuestUnlocked4 = false;
            }
            if (PlayerPrefs.GetString("bQuestUnlocked5") == "true" || PlayerPrefs.GetString("bQuestUnlocked5") == "True")
            {
                bQuestUnlocked5 = true;
            }
            else
            {
                bQuestUnlocked5 = false;
            }
            if (PlayerPrefs.GetString("bQuestUnlocked6") == "true" || PlayerPrefs.GetString("bQuestUnlocked6") == "True")
            {
                bQuestUnlocked6 = true;
            }
            else
            {
                bQuestUnlocked6 = false;
            }
            if (PlayerPrefs.GetString("bQuestUnlocked7") == "true" || PlayerPrefs.GetString("bQuestUnlocked7") == "True")
            {
                bQuestUnlocked7 = true;
            }
            else
            {
                bQuestUnlocked7 = false;
            }
            if (PlayerPrefs.GetString("bQuestUnlocked8") == "true" || PlayerPrefs.GetString("bQuestUnlocked8") == "True")
            {
                bQuestUnlocked8 = true;
            }
            else
            {
                bQuestUnlocked8 = false;
            }
            if (PlayerPrefs.GetString("bQuestUnlocked9") == "true" || PlayerPrefs.GetString("bQuestUnlocked9") == "True")
            {
                bQuestUnlocked9 = true;
            }
            else
            {
                bQuestUnlocked9 = false;
            }
            if (PlayerPrefs.GetString("bQuestUnlocked10") == "true" || PlayerPrefs.GetString("bQuestUnlocked10") == "True")
            {
                bQuestUnlocked10 = true;
            }
            else
            {
                bQuestUnlocked10 = false;
            }
            // Same rule as the tutorial flags. Although this field starts true, an absent key
            // makes it false, so a first PlayerPrefs load flips it.
            if (PlayerPrefs.GetString("bQuestFirstRun") == "true" || PlayerPrefs.GetString("bQuestFirstRun") == "True")
            {
                bQuestFirstRun = true;
            }
            else
            {
                bQuestFirstRun = false;
            }
            if (PlayerPrefs.GetString("bWasSocialYesterday") == "true" || PlayerPrefs.GetString("bWasSocialYesterday") == "True")
            {
                bWasSocialYesterday = true;
            }
            else
            {
                bWasSocialYesterday = false;
            }
            if (PlayerPrefs.GetString("bWasEngagedYesterday") == "true" || PlayerPrefs.GetString("bWasEngagedYesterday") == "True")
            {
                bWasEngagedYesterday = true;
            }
            else
            {
                bWasEngagedYesterday = false;
            }
            if (PlayerPrefs.GetString("bCouponCodeUsedForPlatinum") == "true" || PlayerPrefs.GetString("bCouponCodeUsedForPlatinum") == "True")
            {
                bCouponCodeUsedForPlatinum = true;
            }
            else
            {
                bCouponCodeUsedForPlatinum = false;
            }

            // Counters come back through GetInt. Any key never saved gives 0, so a fresh install
            // on this branch starts every counter at 0, whatever values were set before the load.
            nTotalQuestsCompleted = PlayerPrefs.GetInt("nTotalQuestsCompleted");

            TotalGameOpens = PlayerPrefs.GetInt("TotalGameOpens");
            TotalGamesWon = PlayerPrefs.GetInt("TotalGamesWon");
            TotalGamesLost = PlayerPrefs.GetInt("TotalGamesLost");
            TotalDailyReturnsInARow = PlayerPrefs.GetInt("TotalDailyReturnsInARow");
            HighestWinsInARow = PlayerPrefs.GetInt("HighestWinsInARow");
            HighestLostInARow = PlayerPrefs.GetInt("HighestLostInARow");
            PlayerRank = PlayerPrefs.GetInt("PlayerRank");
            LastQuestUnlocked = PlayerPrefs.GetInt("LastQuestUnlocked");
            nTotalFacebookSharesToday = PlayerPrefs.GetInt("nTotalFacebookSharesToday");
            nTotalBonusGoldEarnedLifetime = PlayerPrefs.GetInt("nTotalBonusGoldEarnedLifetime");


            // Quest gold values are read under the same keys SaveGameData wrote with SetInt. Each
            // absent key gives 0.
            nQuest1Gold = PlayerPrefs.GetInt("nQuest1Gold");
            nQuest2Gold = PlayerPrefs.GetInt("nQuest2Gold");
            nQuest3Gold = PlayerPrefs.GetInt("nQuest3Gold");
            nQuest4Gold = PlayerPrefs.GetInt("nQuest4Gold");
            nQuest5Gold = PlayerPrefs.GetInt("nQuest5Gold");
            nQuest6Gold = PlayerPrefs.GetInt("nQuest6Gold");
            nQuest7Gold = PlayerPrefs.GetInt("nQuest7Gold");
            nQuest8Gold = PlayerPrefs.GetInt("nQuest8Gold");
            nQuest9Gold = PlayerPrefs.GetInt("nQuest9Gold");
            nQuest10Gold = PlayerPrefs.GetInt("nQuest10Gold");

            // With no saved key this is 0. Code comparing it with a day number will see a
            // difference on the first run.
            nLastDay = PlayerPrefs.GetInt("nLastDay");

            // GetString returns empty text for an absent key, not null, so after a first-run load
            // every quest name is empty text, even where it was null before.
            sQuestName1 = PlayerPrefs.GetString("sQuestName1");
            sQuestName2 = PlayerPrefs.GetString("sQuestName2");
            sQuestName3 = PlayerPrefs.GetString("sQuestName3");
            sQuestName4 = PlayerPrefs.GetString("sQuestName4");
            sQuestName5 = PlayerPrefs.GetString("sQuestName5");
            sQuestName6 = PlayerPrefs.GetString("sQuestName6");
            sQuestName7 = PlayerPrefs.GetString("sQuestName7");
            sQuestName8 = PlayerPrefs.GetString("sQuestName8");
            sQuestName9 = PlayerPrefs.GetString("sQuestName9");
            sQuestName10 = PlayerPrefs.GetString("sQuestName10");

            sQuestIcon1 = PlayerPrefs.GetString("sQuestIcon1");
            sQuestIcon2 = PlayerPrefs.GetString("sQuestIcon2");
            sQuestIcon3 = PlayerPrefs.GetString("sQuestIcon3");
            sQuestIcon4 = PlayerPrefs.GetString("sQuestIcon4");
            sQuestIcon5 = PlayerPrefs.GetString("sQuestIcon5");
            sQuestIcon6 = PlayerPrefs.GetString("sQuestIcon6");
            sQuestIcon7 = PlayerPrefs.GetString("sQuestIcon7");
            sQuestIcon8 = PlayerPrefs.GetString("sQuestIcon8");
            sQuestIcon9 = PlayerPrefs.GetString("sQuestIcon9");
            sQuestIcon10 = PlayerPrefs.GetString("sQuestIcon10");

            // Announcement fields are read back under the same five-slot keys. Absent slots load
            // as empty text, so nothing distinguishes a slot never saved from one saved as empty.
            sAnnouncementID_1 = PlayerPrefs.GetString("sAnnouncementID_1");
            sAnnouncementID_2 = PlayerPrefs.GetString("sAnnouncementID_2");
            sAnnouncementID_3 = PlayerPrefs.GetString("sAnnouncementID_3");
            sAnnouncementID_4 = PlayerPrefs.GetString("sAnnouncementID_4");
            sAnnouncementID_5 = PlayerPrefs.GetString("sAnnouncementID_5");

            sAnnouncement_1 = PlayerPrefs.GetString("sAnnouncement_1");
            sAnnouncement_2 = PlayerPrefs.GetString("sAnnouncement_2");
            sAnnouncement_3 = PlayerPrefs.GetString("sAnnouncement_3");
            sAnnouncement_4 = PlayerPrefs.GetString("sAnnouncement_4");
            sAnnouncement_5 = PlayerPrefs.GetString("sAnnouncement_5");

            sAnnouncementLink_1 = PlayerPrefs.GetString("sAnnouncementLink_1");
            sAnnouncementLink_2 = PlayerPrefs.GetString("sAnnouncementLink_2");
            sAnnouncementLink_3 = PlayerPrefs.GetString("sAnnouncementLink_3");
            sAnnouncementLink_4 = PlayerPrefs.GetString("sAnnouncementLink_4");
            sAnnouncementLink_5 = PlayerPrefs.GetString("sAnnouncementLink_5");

            // Priorities and dates come back as the exact text stored, with no parsing.
            // Unparseable content loads without error.
            nAnnouncementPriority_1 = PlayerPrefs.GetString("nAnnouncementPriority_1");
            nAnnouncementPriority_2 = PlayerPrefs.GetString("nAnnouncementPriority_2");
            nAnnouncementPriority_3 = PlayerPrefs.GetString("nAnnouncementPriority_3");
            nAnnouncementPriority_4 = PlayerPrefs.GetString("nAnnouncementPriority_4");
            nAnnouncementPriority_5 = PlayerPrefs.GetString("nAnnouncementPriority_5");

            nAnnouncementDate_1 = PlayerPrefs.GetString("nAnnouncementDate_1");
            nAnnouncementDate_2 = PlayerPrefs.GetString("nAnnouncementDate_2");
            nAnnouncementDate_3 = PlayerPrefs.GetString("nAnnouncementDate_3");
            nAnnouncementDate_4 = PlayerPrefs.GetString("nAnnouncementDate_4");
            nAnnouncementDate_5 = PlayerPrefs.GetString("nAnnouncementDate_5");




            // Coupon slots are read by number. A slot that was never written loads as empty text.
            sCouponCodeUsed1 = PlayerPrefs.GetString("sCouponCodeUsed1");
            sCouponCodeUsed2 = PlayerPrefs.GetString("sCouponCodeUsed2");
            sCouponCodeUsed3 = PlayerPrefs.GetString("sCouponCodeUsed3");
            sCouponCodeUsed4 = PlayerPrefs.GetString("sCouponCodeUsed4");
            sCouponCodeUsed5 = PlayerPrefs.GetString("sCouponCodeUsed5");
            sCouponCodeUsed6 = PlayerPrefs.GetString("sCouponCodeUsed6");
            sCouponCodeUsed7 = PlayerPrefs.GetString("sCouponCodeUsed7");
            sCouponCodeUsed8 = PlayerPrefs.GetString("sCouponCodeUsed8");
            sCouponCodeUsed9 = PlayerPrefs.GetString("sCouponCodeUsed9");
            sCouponCodeUsed10 = PlayerPrefs.GetString("sCouponCodeUsed10");
            sCouponCodeUsed11 = PlayerPrefs.GetString("sCouponCodeUsed11");
            sCouponCodeUsed12 = PlayerPrefs.GetString("sCouponCodeUsed12");
            sCouponCodeUsed13 = PlayerPrefs.GetString("sCouponCodeUsed13");
            sCouponCodeUsed14 = PlayerPrefs.GetString("sCouponCodeUsed14");
            sCouponCodeUsed15 = PlayerPrefs.GetString("sCouponCodeUsed15");
            sCouponCodeUsed16 = PlayerPrefs.GetString("sCouponCodeUsed16");
            sCouponCodeUsed17 = PlayerPrefs.GetString("sCouponCodeUsed17");
            sCouponCodeUsed18 = PlayerPrefs.GetString("sCouponCodeUsed18");
            sCouponCodeUsed19 = PlayerPrefs.GetString("sCouponCodeUsed19");
            sCouponCodeUsed20 = PlayerPrefs.GetString("sCouponCodeUsed20");

            // Each slot reads the key with the same number. A slot present here but missing from
            // the save list would read the last value ever stored under that key, or empty text.
            sVar1 = PlayerPrefs.GetString("sVar1");
            sVar2 = PlayerPrefs.GetString("sVar2");
            sVar3 = PlayerPrefs.GetString("sVar3");
            sVar4 = PlayerPrefs.GetString("sVar4");
            sVar5 = PlayerPrefs.GetString("sVar5");
            sVar6 = PlayerPrefs.GetString("sVar6");
            sVar7 = PlayerPrefs.GetString("sVar7");
            sVar8 = PlayerPrefs.GetString("sVar8");
            sVar9 = PlayerPrefs.GetString("sVar9");
            sVar10 = PlayerPrefs.GetString("sVar10");

            sVar11 = PlayerPrefs.GetString("sVar11");
            sVar12 = PlayerPrefs.GetString("sVar12");
            sVar13 = PlayerPrefs.GetString("sVar13");
            sVar14 = PlayerPrefs.GetString("sVar14");
            sVar15 = PlayerPrefs.GetString("sVar15");
            sVar16 = PlayerPrefs.GetString("sVar16");
            sVar17 = PlayerPrefs.GetString("sVar17");
            sVar18 = PlayerPrefs.GetString("sVar18");
            sVar19 = PlayerPrefs.GetString("sVar19");
            sVar20 = PlayerPrefs.GetString("sVar20");
            sVar21 = PlayerPrefs.GetString("sVar21");
            sVar22 = PlayerPrefs.GetString("sVar22");
            sVar23 = PlayerPrefs.GetString("sVar23");
            sVar24 = PlayerPrefs.GetString("sVar24");
            sVar25 = PlayerPrefs.GetString("sVar25");
            sVar26 = PlayerPrefs.GetString("sVar26");
            sVar27 = PlayerPrefs.GetString("sVar27");
            sVar28 = PlayerPrefs.GetString("sVar28");
            sVar29 = PlayerPrefs.GetString("sVar29");
            sVar30 = PlayerPrefs.GetString("sVar30");
            sVar31 = PlayerPrefs.GetString("sVar31");
            sVar32 = PlayerPrefs.GetString("sVar32");
            sVar33 = PlayerPrefs.GetString("sVar33");
            sVar34 = PlayerPrefs.GetString("sVar34");
            sVar35 = PlayerPrefs.GetString("sVar35");
            sVar36 = PlayerPrefs.GetString("sVar36");
            sVar37 = PlayerPrefs.GetString("sVar37");
            sVar38 = PlayerPrefs.GetString("sVar38");
            sVar39 = PlayerPrefs.GetString("sVar39");
            sVar40 = PlayerPrefs.GetString("sVar40");
            sVar41 = PlayerPrefs.GetString("sVar41");
            sVar42 = PlayerPrefs.GetString("sVar42");
            sVar43 = PlayerPrefs.GetString("sVar43");
            sVar44 = PlayerPrefs.GetString("sVar44");
            sVar45 = PlayerPrefs.GetString("sVar45");
            sVar46 = PlayerPrefs.GetString("sVar46");
            sVar47 = PlayerPrefs.GetString("sVar47");
            sVar48 = PlayerPrefs.GetString("sVar48");
            sVar49 = PlayerPrefs.GetString("sVar49");
            sVar50 = PlayerPrefs.GetString("sVar50");
            sVar51 = PlayerPrefs.GetString("sVar51");
            sVar52 = PlayerPrefs.GetString("sVar52");
            sVar53 = PlayerPrefs.GetString("sVar53");
            sVar54 = PlayerPrefs.GetString("sVar54");
            sVar55 = PlayerPrefs.GetString("sVar55");
            sVar56 = PlayerPrefs.GetString("sVar56");
            sVar57 = PlayerPrefs.GetString("sVar57");
            sVar58 = PlayerPrefs.GetString("sVar58");
            sVar59 = PlayerPrefs.GetString("sVar59");
            sVar60 = PlayerPrefs.GetString("sVar60");

            sVar61 = PlayerPrefs.GetString("sVar61");
            sVar62 = PlayerPrefs.GetString("sVar62");
            sVar63 = PlayerPrefs.GetString("sVar63");
            sVar64 = PlayerPrefs.GetString("sVar64");
            sVar65 = PlayerPrefs.GetString("sVar65");
            sVar66 = PlayerPrefs.GetString("sVar66");
            sVar67 = PlayerPrefs.GetString("sVar67");
            sVar68 = PlayerPrefs.GetString("sVar68");
            sVar69 = PlayerPrefs.GetString("sVar69");
            sVar70 = PlayerPrefs.GetString("sVar70");
            sVar71 = PlayerPrefs.GetString("sVar71");
            sVar72 = PlayerPrefs.GetString("sVar72");
            sVar73 = PlayerPrefs.GetString("sVar73");
            sVar74 = PlayerPrefs.GetString("sVar74");
            sVar75 = PlayerPrefs.GetString("sVar75");
            sVar76 = PlayerPrefs.GetString("sVar76");
            sVar77 = PlayerPrefs.GetString("sVar77");
            sVar78 = PlayerPrefs.GetString("sVar78");
            sVar79 = PlayerPrefs.GetString("sVar79");
            sVar80 = PlayerPrefs.GetString("sVar80");
            sVar81 = PlayerPrefs.GetString("sVar81");
            sVar82 = PlayerPrefs.GetString("sVar82");
            sVar83 = PlayerPrefs.GetString("sVar83");
            sVar84 = PlayerPrefs.GetString("sVar84");
            sVar85 = PlayerPrefs.GetString("sVar85");
            sVar86 = PlayerPrefs.GetString("sVar86");
            sVar87 = PlayerPrefs.GetString("sVar87");
            sVar88 = PlayerPrefs.GetString("sVar88");
            sVar89 = PlayerPrefs.GetString("sVar89");
            sVar90 = PlayerPrefs.GetString("sVar90");
            sVar91 = PlayerPrefs.GetString("sVar91");
            sVar92 = PlayerPrefs.GetString("sVar92");
            sVar93 = PlayerPrefs.GetString("sVar93");
            sVar94 = PlayerPrefs.GetString("sVar94");
            sVar95 = PlayerPrefs.GetString("sVar95");
            sVar96 = PlayerPrefs.GetString("sVar96");
            sVar97 = PlayerPrefs.GetString("sVar97");
            sVar98 = PlayerPrefs.GetString("sVar98");
            sVar99 = PlayerPrefs.GetString("sVar99");
            sVar100 = PlayerPrefs.GetString("sVar100");

            sVar101 = PlayerPrefs.GetString("sVar101");
            sVar102 = PlayerPrefs.GetString("sVar102");
            sVar103 = PlayerPrefs.GetString("sVar103");
            sVar104 = PlayerPrefs.GetString("sVar104");
            sVar105 = PlayerPrefs.GetString("sVar105");
            sVar106 = PlayerPrefs.GetString("sVar106");
            sVar107 = PlayerPrefs.GetString("sVar107");
            sVar108 = PlayerPrefs.GetString("sVar108");
            sVar109 = PlayerPrefs.GetString("sVar109");
            sVar110 = PlayerPrefs.GetString("sVar110");
            sVar111 = PlayerPrefs.GetString("sVar111");
            sVar112 = PlayerPrefs.GetString("sVar112");
            sVar113 = PlayerPrefs.GetString("sVar113");
            sVar114 = PlayerPrefs.GetString("sVar114");
            sVar115 = PlayerPrefs.GetString("sVar115");
            sVar116 = PlayerPrefs.GetString("sVar116");
            sVar117 = PlayerPrefs.GetString("sVar117");
            sVar118 = PlayerPrefs.GetString("sVar118");
            sVar119 = PlayerPrefs.GetString("sVar119");
            sVar120 = PlayerPrefs.GetString("sVar120");
            sVar121 = PlayerPrefs.GetString("sVar121");
            sVar122 = PlayerPrefs.GetString("sVar122");
            sVar123 = PlayerPrefs.GetString("sVar123");
            sVar124 = PlayerPrefs.GetString("sVar124");
            sVar125 = PlayerPrefs.GetString("sVar125");
            sVar126 = PlayerPrefs.GetString("sVar126");
            sVar127 = PlayerPrefs.GetString("sVar127");
            sVar128 = PlayerPrefs.GetString("sVar128");
            sVar129 = PlayerPrefs.GetString("sVar129");
            sVar130 = PlayerPrefs.GetString("sVar130");
            sVar131 = PlayerPrefs.GetString("sVar131");
            sVar132 = PlayerPrefs.GetString("sVar132");
            sVar133 = PlayerPrefs.GetString("sVar133");
            sVar134 = PlayerPrefs.GetString("sVar134");
            sVar135 = PlayerPrefs.GetString("sVar135");
            sVar136 = PlayerPrefs.GetString("sVar136");
            sVar137 = PlayerPrefs.GetString("sVar137");
            sVar138 = PlayerPrefs.GetString("sVar138");
            sVar139 = PlayerPrefs.GetString("sVar139");
            sVar140 = PlayerPrefs.GetString("sVar140");
            sVar141 = PlayerPrefs.GetString("sVar141");
            sVar142 = PlayerPrefs.GetString("sVar142");
            sVar143 = PlayerPrefs.GetString("sVar143");
            sVar144 = PlayerPrefs.GetString("sVar144");
            sVar145 = PlayerPrefs.GetString("sVar145");
            sVar146 = PlayerPrefs.GetString("sVar146");
            sVar147 = PlayerPrefs.GetString("sVar147");
            sVar148 = PlayerPrefs.GetString("sVar148");
            sVar149 = PlayerPrefs.GetString("sVar149");
            sVar150 = PlayerPrefs.GetString("sVar150");

            // The final block reads up to slot 200, the same range the save list writes. Keeping
            // both ranges equal is what makes every stored slot reachable.
            sVar151 = PlayerPrefs.GetString("sVar151");
            sVar152 = PlayerPrefs.GetString("sVar152");
            sVar153 = PlayerPrefs.GetString("sVar153");
            sVar154 = PlayerPrefs.GetString("sVar154");
            sVar155 = PlayerPrefs.GetString("sVar155");
            sVar156 = PlayerPrefs.GetString("sVar156");
            sVar157 = PlayerPrefs.GetString("sVar157");
            sVar158 = PlayerPrefs.GetString("sVar158");
            sVar159 = PlayerPrefs.GetString("sVar159");
            sVar160 = PlayerPrefs.GetString("sVar160");
            sVar161 = PlayerPrefs.GetString("sVar161");
            sVar162 = PlayerPrefs.GetString("sVar162");
            sVar163 = PlayerPrefs.GetString("sVar163");
            sVar164 = PlayerPrefs.GetString("sVar164");
            sVar165 = PlayerPrefs.GetString("sVar165");
            sVar166 = PlayerPrefs.GetString("sVar166");
            sVar167 = PlayerPrefs.GetString("sVar167");
            sVar168 = PlayerPrefs.GetString("sVar168");
            sVar169 = PlayerPrefs.GetString("sVar169");
            sVar170 = PlayerPrefs.GetString("sVar170");
            sVar171 = PlayerPrefs.GetString("sVar171");
            sVar172 = PlayerPrefs.GetString("sVar172");
            sVar173 = PlayerPrefs.GetString("sVar173");
            sVar174 = PlayerPrefs.GetString("sVar174");
            sVar175 = PlayerPrefs.GetString("sVar175");
            sVar176 = PlayerPrefs.GetString("sVar176");
            sVar177 = PlayerPrefs.GetString("sVar177");
            sVar178 = PlayerPrefs.GetString("sVar178");
            sVar179 = PlayerPrefs.GetString("sVar179");
            sVar180 = PlayerPrefs.GetString("sVar180");
            sVar181 = PlayerPrefs.GetString("sVar181");
            sVar182 = PlayerPrefs.GetString("sVar182");
            sVar183 = PlayerPrefs.GetString("sVar183");
            sVar184 = PlayerPrefs.GetString("sVar184");
            sVar185 = PlayerPrefs.GetString("sVar185");
            sVar186 = PlayerPrefs.GetString("sVar186");
            sVar187 = PlayerPrefs.GetString("sVar187");
            sVar188 = PlayerPrefs.GetString("sVar188");
            sVar189 = PlayerPrefs.GetString("sVar189");
            sVar190 = PlayerPrefs.GetString("sVar190");
            sVar191 = PlayerPrefs.GetString("sVar191");
            sVar192 = PlayerPrefs.GetString("sVar192");
            sVar193 = PlayerPrefs.GetString("sVar193");
            sVar194 = PlayerPrefs.GetString("sVar194");
            sVar195 = PlayerPrefs.GetString("sVar195");
            sVar196 = PlayerPrefs.GetString("sVar196");
            sVar197 = PlayerPrefs.GetString("sVar197");
            sVar198 = PlayerPrefs.GetString("sVar198");
            sVar199 = PlayerPrefs.GetString("sVar199");
            sVar200 = PlayerPrefs.GetString("sVar200");


        }
        else if (sOSName != "ios")
        {

            // Only an existing file is read. With no file nothing happens, and every field keeps
            // its current value, which on a first run means the initializers, such as
            // bTutorial_FirstTimeUser being true.
            if (File.Exists(Application.persistentDataPath + "/playerInfo.dat"))
            {
                // The binder is attached before Deserialize, so each type name in the stream is
                // resolved through PlayerDataBinder instead of the formatter's default lookup.
                BinaryFormatter bf = new BinaryFormatter();
                bf.Binder = new PlayerDataBinder();
                // FileMode.Open requires the file to exist, as the check above just established.
                // If the file disappears in between, File.Open throws FileNotFoundException and no
                // field changes.
                FileStream newFile = File.Open(Application.persistentDataPath + "/playerInfo.dat", FileMode.Open);
                // The cast succeeds only because the binder admits PlayerData alone. A file that
                // is truncated or not written by SaveGameData throws here, before any field is
                // touched, and the file is closed all the same.
                PlayerData data;
                try
                {
                    data = (PlayerData)bf.Deserialize(newFile);
                }
                finally
                {
                    newFile.Close();
                }


                // Copying starts only after Deserialize has returned and the stream is closed.
                // Each line reverses an assignment in SaveGameData's file branch, and a member
                // never assigned there arrives with PlayerData's default.
                nPointsRequiredForNextLevel = data.nPointsRequiredForNextLevel;
                nCurrentLevelPoints = data.nCurrentLevelPoints;
                
                TotalGameOpens = data.TotalGameOpens;
                
                
                // Restored directly as a double, so this branch has none of the text parsing or
                // culture dependence of the PlayerPrefs branch.
                TotalGold = data.TotalGold;
                

                TotalGamesWon = data.TotalGamesWon;
                TotalGamesLost = data.TotalGamesLost;
                TotalDailyReturnsInARow = data.TotalDailyReturnsInARow;
                HighestWinsInARow = data.HighestWinsInARow;
                HighestLostInARow = data.HighestLostInARow;
                PlayerRank = data.PlayerRank;
                LastQuestUnlocked = data.LastQuestUnlocked;

                // Flags come back as bools directly. A flag saved true loads true, and no text
                // comparison is involved.
                UserAgreedToTerms = data.UserAgreedToTerms;
                TutorialCompleted = data.TutorialCompleted;
                // Because the file stores the real value, a first save made while this is still
                // true keeps it true on the next load, unlike the PlayerPrefs branch.
                bTutorial_FirstTimeUser = data.bTutorial_FirstTimeUser;
                bTutorial_MainMenu = data.bTutorial_MainMenu;
                bTutorial_Mailbox = data.bTutorial_Mailbox;
                bTutorial_Quests = data.bTutorial_Quests;
                bTutorial_GameplayTutorial = data.bTutorial_GameplayTutorial;
                bTutorial_Inventory = data.bTutorial_Inventory;
                bTutorial_Shop = data.bTutorial_Shop;
                bStarterkitPlatinum = data.bStarterkitPlatinum;

                // Counters are restored as saved, with no range check, so any value a caller
                // stored, including negatives, comes back unchanged.
                nTotalQuestsCompleted = data.nTotalQuestsCompleted;
                nTotalFacebookSharesToday = data.nTotalFacebookSharesToday;
                nTotalBonusGoldEarnedLifetime = data.nTotalBonusGoldEarnedLifetime;

                nQuest1Gold = data.nQuest1Gold;
                nQuest2Gold = data.nQuest2Gold;
                nQuest3Gold = data.nQuest3Gold;
                nQuest4Gold = data.nQuest4Gold;
                nQuest5Gold = data.nQuest5Gold;
                nQuest6Gold = data.nQuest6Gold;
                nQuest7Gold = data.nQuest7Gold;
                nQuest8Gold = data.nQuest8Gold;
                nQuest9Gold = data.nQuest9Gold;
                nQuest10Gold = data.nQuest10Gold;

                // All ten unlock flags are restored together from the same PlayerData. None of
                // them is derived from LastQuestUnlocked.
                bQuestUnlocked1 = data.bQuestUnlocked1;
                bQuestUnlocked2 = data.bQuestUnlocked2;
                bQuestUnlocked3 = data.bQuestUnlocked3;
                bQuestUnlocked4 = data.bQuestUnlocked4;
                bQuestUnlocked5 = data.bQuestUnlocked5;
                bQuestUnlocked6 = data.bQuestUnlocked6;
                bQuestUnlocked7 = data.bQuestUnlocked7;
                bQuestUnlocked8 = data.bQuestUnlocked8;
                bQuestUnlocked9 = data.bQuestUnlocked9;
                bQuestUnlocked10 = data.bQuestUnlocked10;
               
                // Names saved as null come back as null here, whereas the PlayerPrefs branch would
                // give empty text. Code reading them may need to handle both.
                sQuestName1 = data.sQuestName1;
                sQuestName2 = data.sQuestName2;
                sQuestName3 = data.sQuestName3;
                sQuestName4 = data.sQuestName4;
                sQuestName5 = data.sQuestName5;
                sQuestName6 = data.sQuestName6;
                sQuestName7 = data.sQuestName7;
                sQuestName8 = data.sQuestName8;
                sQuestName9 = data.sQuestName9;
                sQuestName10 = data.sQuestName10;

                sQuestIcon1 = data.sQuestIcon1;
                sQuestIcon2 = data.sQuestIcon2;
                sQuestIcon3 = data.sQuestIcon3;
                sQuestIcon4 = data.sQuestIcon4;
                sQuestIcon5 = data.sQuestIcon5;
                sQuestIcon6 = data.sQuestIcon6;
                sQuestIcon7 = data.sQuestIcon7;
                sQuestIcon8 = data.sQuestIcon8;
                sQuestIcon9 = data.sQuestIcon9;
                sQuestIcon10 = data.sQuestIcon10;
                // Restored at the same point in the list where SaveGameData copied them out.
                nLastDay = data.nLastDay;
                bQuestFirstRun = data.bQuestFirstRun;

                // The five announcement IDs, texts, links, priorities and dates come back as the
                // strings stored, including null slots.
                sAnnouncementID_1 = data.sAnnouncementID_1;
                sAnnouncementID_2 = data.sAnnouncementID_2;
                sAnnouncementID_3 = data.sAnnouncementID_3;
                sAnnouncementID_4 = data.sAnnouncementID_4;
                sAnnouncementID_5 = data.sAnnouncementID_5;

                sAnnouncement_1 = data.sAnnouncement_1;
                sAnnouncement_2 = data.sAnnouncement_2;
                sAnnouncement_3 = data.sAnnouncement_3;
                sAnnouncement_4 = data.sAnnouncement_4;
                sAnnouncement_5 = data.sAnnouncement_5;

                sAnnouncementLink_1 = data.sAnnouncementLink_1;
                sAnnouncementLink_2 = data.sAnnouncementLink_2;
                sAnnouncementLink_3 = data.sAnnouncementLink_3;
                sAnnouncementLink_4 = data.sAnnouncementLink_4;
                sAnnouncementLink_5 = data.sAnnouncementLink_5;

                nAnnouncementPriority_1 = data.nAnnouncementPriority_1;
                nAnnouncementPriority_2 = data.nAnnouncementPriority_2;
                nAnnouncementPriority_3 = data.nAnnouncementPriority_3;
                nAnnouncementPriority_4 = data.nAnnouncementPriority_4;
                nAnnouncementPriority_5 = data.nAnnouncementPriority_5;

                nAnnouncementDate_1 = data.nAnnouncementDate_1;
                nAnnouncementDate_2 = data.nAnnouncementDate_2;
                nAnnouncementDate_3 = data.nAnnouncementDate_3;
                nAnnouncementDate_4 = data.nAnnouncementDate_4;
                nAnnouncementDate_5 = data.nAnnouncementDate_5;

                // The three flags are restored as bools exactly as saved.
                bWasSocialYesterday = data.bWasSocialYesterday;
                bWasEngagedYesterday = data.bWasEngagedYesterday;
                bCouponCodeUsedForPlatinum = data.bCouponCodeUsedForPlatinum;


                // Coupon slots are restored by number from the matching PlayerData members.
                sCouponCodeUsed1 = data.sCouponCodeUsed1;
                sCouponCodeUsed2 = data.sCouponCodeUsed2;
                sCouponCodeUsed3 = data.sCouponCodeUsed3;
                sCouponCodeUsed4 = data.sCouponCodeUsed4;
                sCouponCodeUsed5 = data.sCouponCodeUsed5;
                sCouponCodeUsed6 = data.sCouponCodeUsed6;
                sCouponCodeUsed7 = data.sCouponCodeUsed7;
                sCouponCodeUsed8 = data.sCouponCodeUsed8;
                sCouponCodeUsed9 = data.sCouponCodeUsed9;
                sCouponCodeUsed10 = data.sCouponCodeUsed10;
                sCouponCodeUsed11 = data.sCouponCodeUsed11;
                sCouponCodeUsed12 = data.sCouponCodeUsed12;
                sCouponCodeUsed13 = data.sCouponCodeUsed13;
                sCouponCodeUsed14 = data.sCouponCodeUsed14;
                sCouponCodeUsed15 = data.sCouponCodeUsed15;
                sCouponCodeUsed16 = data.sCouponCodeUsed16;
                sCouponCodeUsed17 = data.sCouponCodeUsed17;
                sCouponCodeUsed18 = data.sCouponCodeUsed18;
                sCouponCodeUsed19 = data.sCouponCodeUsed19;
                sCouponCodeUsed20 = data.sCouponCodeUsed20;








                // All 200 slots are restored in one pass from the object already read into memory.
                // No further file access happens after the Deserialize call above.
                sVar1 = data.sVar1;
                sVar2 = data.sVar2;
                sVar3 = data.sVar3;
                sVar4 = data.sVar4;
                sVar5 = data.sVar5;
                sVar6 = data.sVar6;
                sVar7 = data.sVar7;
                sVar8 = data.sVar8;
                sVar9 = data.sVar9;
                sVar10 = data.sVar10;

                sVar11 = data.sVar11;
                sVar12 = data.sVar12;
                sVar13 = data.sVar13;
                sVar14 = data.sVar14;
                sVar15 = data.sVar15;
                sVar16 = data.sVar16;
                sVar17 = data.sVar17;
                sVar18 = data.sVar18;
                sVar19 = data.sVar19;
                sVar20 = data.sVar20;
                sVar21 = data.sVar21;
                sVar22 = data.sVar22;
                sVar23 = data.sVar23;
                sVar24 = data.sVar24;
                sVar25 = data.sVar25;
                sVar26 = data.sVar26;
                sVar27 = data.sVar27;
                sVar28 = data.sVar28;
                sVar29 = data.sVar29;
                sVar30 = data.sVar30;
                sVar31 = data.sVar31;
                sVar32 = data.sVar32;
                sVar33 = data.sVar33;
                sVar34 = data.sVar34;
                sVar35 = data.sVar35;
                sVar36 = data.sVar36;
                sVar37 = data.sVar37;
                sVar38 = data.sVar38;
                sVar39 = data.sVar39;
                sVar40 = data.sVar40;
                sVar41 = data.sVar41;
                sVar42 = data.sVar42;
                sVar43 = data.sVar43;
                sVar44 = data.sVar44;
                sVar45 = data.sVar45;
                sVar46 = data.sVar46;
                sVar47 = data.sVar47;
                sVar48 = data.sVar48;
                sVar49 = data.sVar49;
                sVar50 = data.sVar50;
                sVar51 = data.sVar51;
                sVar52 = data.sVar52;
                sVar53 = data.sVar53;
                sVar54 = data.sVar54;
                sVar55 = data.sVar55;
                sVar56 = data.sVar56;
                sVar57 = data.sVar57;
                sVar58 = data.sVar58;
                sVar59 = data.sVar59;
                sVar60 = data.sVar60;

                sVar61 = data.sVar61;
                sVar62 = data.sVar62;
                sVar63 = data.sVar63;
                sVar64 = data.sVar64;
                sVar65 = data.sVar65;
                sVar66 = data.sVar66;
                sVar67 = data.sVar67;
                sVar68 = data.sVar68;
                sVar69 = data.sVar69;
                sVar70 = data.sVar70;
                sVar71 = data.sVar71;
                sVar72 = data.sVar72;
                sVar73 = data.sVar73;
                sVar74 = data.sVar74;
                sVar75 = data.sVar75;
                sVar76 = data.sVar76;
                sVar77 = data.sVar77;
                sVar78 = data.sVar78;
                sVar79 = data.sVar79;
                sVar80 = data.sVar80;
                sVar81 = data.sVar81;
                sVar82 = data.sVar82;
                sVar83 = data.sVar83;
                sVar84 = data.sVar84;
                sVar85 = data.sVar85;
                sVar86 = data.sVar86;
                sVar87 = data.sVar87;
                sVar88 = data.sVar88;
                sVar89 = data.sVar89;
                sVar90 = data.sVar90;
                sVar91 = data.sVar91;
                sVar92 = data.sVar92;
                sVar93 = data.sVar93;
                sVar94 = data.sVar94;
                sVar95 = data.sVar95;
                sVar96 = data.sVar96;
                sVar97 = data.sVar97;
                sVar98 = data.sVar98;
                sVar99 = data.sVar99;
                sVar100 = data.sVar100;

                sVar101 = data.sVar101;
                sVar102 = data.sVar102;
                sVar103 = data.sVar103;
                sVar104 = data.sVar104;
                sVar105 = data.sVar105;
                sVar106 = data.sVar106;
                sVar107 = data.sVar107;
                sVar108 = data.sVar108;
                sVar109 = data.sVar109;
                sVar110 = data.sVar110;
                sVar111 = data.sVar111;
                sVar112 = data.sVar112;
                sVar113 = data.sVar113;
                sVar114 = data.sVar114;
                sVar115 = data.sVar115;
                sVar116 = data.sVar116;
                sVar117 = data.sVar117;
                sVar118 = data.sVar118;
                sVar119 = data.sVar119;
                sVar120 = data.sVar120;
                sVar121 = data.sVar121;
                sVar122 = data.sVar122;
                sVar123 = data.sVar123;
                sVar124 = data.sVar124;
                sVar125 = data.sVar125;
                sVar126 = data.sVar126;
                sVar127 = data.sVar127;
                sVar128 = data.sVar128;
                sVar129 = data.sVar129;
                sVar130 = data.sVar130;
                sVar131 = data.sVar131;
                sVar132 = data.sVar132;
                sVar133 = data.sVar133;
                sVar134 = data.sVar134;
                sVar135 = data.sVar135;
                sVar136 = data.sVar136;
                sVar137 = data.sVar137;
                sVar138 = data.sVar138;
                sVar139 = data.sVar139;
                sVar140 = data.sVar140;
                sVar141 = data.sVar141;
                sVar142 = data.sVar142;
                sVar143 = data.sVar143;
                sVar144 = data.sVar144;
                sVar145 = data.sVar145;
                sVar146 = data.sVar146;
                sVar147 = data.sVar147;
                sVar148 = data.sVar148;
                sVar149 = data.sVar149;
                sVar150 = data.sVar150;

                sVar151 = data.sVar151;
                sVar152 = data.sVar152;
                sVar153 = data.sVar153;
                sVar154 = data.sVar154;
                sVar155 = data.sVar155;
                sVar156 = data.sVar156;
                sVar157 = data.sVar157;
                sVar158 = data.sVar158;
                sVar159 = data.sVar159;
                sVar160 = data.sVar160;
                sVar161 = data.sVar161;
                sVar162 = data.sVar162;
                sVar163 = data.sVar163;
                sVar164 = data.sVar164;
                sVar165 = data.sVar165;
                sVar166 = data.sVar166;
                sVar167 = data.sVar167;
                sVar168 = data.sVar168;
                sVar169 = data.sVar169;
                sVar170 = data.sVar170;
                sVar171 = data.sVar171;
                sVar172 = data.sVar172;
                sVar173 = data.sVar173;
                sVar174 = data.sVar174;
                sVar175 = data.sVar175;
                sVar176 = data.sVar176;
                sVar177 = data.sVar177;
                sVar178 = data.sVar178;
                sVar179 = data.sVar179;
                sVar180 = data.sVar180;
                sVar181 = data.sVar181;
                sVar182 = data.sVar182;
                sVar183 = data.sVar183;
                sVar184 = data.sVar184;
                sVar185 = data.sVar185;
                sVar186 = data.sVar186;
                sVar187 = data.sVar187;
                sVar188 = data.sVar188;
                sVar189 = data.sVar189;
                sVar190 = data.sVar190;
                sVar191 = data.sVar191;
                sVar192 = data.sVar192;
                sVar193 = data.sVar193;
                sVar194 = data.sVar194;
                sVar195 = data.sVar195;
                sVar196 = data.sVar196;
                sVar197 = data.sVar197;
                sVar198 = data.sVar198;
                sVar199 = data.sVar199;
                sVar200 = data.sVar200;

            }
            else
            {
            }
        }

    }

    /// <summary>
    /// Restricts what BinaryFormatter may create while reading playerInfo.dat. The formatter passes
    /// the assembly and type names found in the stream to BindToType and creates the Type it
    /// returns. Being private and nested, it can be used only inside FileIO, and LoadGameData's
    /// file branch is where it is attached.
    /// </summary>
    private sealed class PlayerDataBinder : SerializationBinder
    {
        /// <summary>
        /// Matches on the full type name alone and ignores assemblyName, so a PlayerData name in
        /// the stream binds to this build's PlayerData whatever assembly name was recorded with it.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            // The string comparison is ordinal and case-sensitive. A stream naming exactly
            // typeof(PlayerData).FullName gets PlayerData back; a name differing only in case
            // falls through to the throw.
            if (typeName == typeof(PlayerData).FullName)
            {
                return typeof(PlayerData);
            }
            // The message carries the rejected type name. LoadGameData has no catch, so this
            // exception reaches its caller, which gets no other signal that the load was refused.
            throw new SerializationException("Unexpected type in save file: " + typeName);
        }
    }
}
