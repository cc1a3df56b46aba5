/*
 * Holds one player's progress as plain public fields: counters, gold, tutorial and quest flags,
 * ten quest slots, five announcement slots, twenty coupon-code slots and two hundred general
 * string slots. It is marked Serializable so .NET serializers that honor the attribute can write
 * and read it whole. It has no methods and enforces no ranges. Initial values apply to a newly
 * constructed instance, while a deserialized one takes the stored values. Fields without
 * initializers start at 0, false or null, so strings need a null test as well as an empty test.
 */
using UnityEngine;
using System;

[Serializable]
class PlayerData
{
	/// <summary>
	/// Counters are kept as int, so each tops out at 2,147,483,647 and, in C#'s default unchecked
	/// context, wraps to a negative value on overflow.
	/// </summary>
	public int TotalBonusSpinsHits;
	/// <summary>
	/// Level progress is held as two separate ints; nothing in this class ties the current points
	/// to the threshold.
	/// </summary>
	public int nCurrentLevelPoints;
	public int nPointsRequiredForNextLevel;
	/// <summary>
	/// The only double: whole amounts are exact up to 2^53 (9,007,199,254,740,992), and beyond
	/// that, adding small sums can be lost to rounding.
	/// </summary>
	public double TotalGold;
	public int TotalGamesWon;
	public int TotalGamesLost;
	public int TotalDailyReturnsInARow;
	public int HighestWinsInARow;
	public int HighestLostInARow;
	public int PlayerRank;
	public int LastQuestUnlocked;
	public int TotalGameOpens;
	/// <summary>
	/// The first-run flags start true and the agreement and completion flags start false, so a new
	/// instance reads as a fresh user; the bTutorial_ screen flags below all start false.
	/// </summary>
	public bool bTutorial_FirstTimeUser = true;
	public bool UserAgreedToTerms = false;
	public bool TutorialCompleted = false;
	public bool bQuestFirstRun = true; 
	public bool bTutorial_MainMenu = false; 
	public bool bTutorial_Mailbox = false; 
	public bool bTutorial_Quests = false; 
	public bool bTutorial_GameplayTutorial = false; 
	public bool bTutorial_Inventory = false; 
	public bool bTutorial_Stats = false; 
	public bool bTutorial_Shop = false; 
	public bool bTutorial_Settings = false; 

	public bool bStarterkitPlatinum = false;

	/// <summary>
	/// Lifetime and daily totals are kept as int; this class does not reset the daily count.
	/// </summary>
	public int nTotalQuestsCompleted;
	public int nTotalFacebookSharesToday;
	public int nTotalBonusGoldEarnedLifetime;

	/// <summary>
	/// The ten quest slots are spread over four groups of fields sharing the suffixes 1 to 10: gold
	/// here, then unlock flags, names and icons. A change to one slot means editing the same suffix
	/// in each group.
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

	public int nLastDay;
	/// <summary>
	/// Five announcement slots, each made of an ID, text, link and priority with suffixes 1 to 5,
	/// plus the dates further down under the same suffixes.
	/// </summary>
	public string sAnnouncementID_1; 
	public string sAnnouncement_1; 
	public string sAnnouncementLink_1; 
	/// <summary>
	/// Priority is stored as text despite the n prefix, so ordering by it needs parsing; as
	/// strings, "10" sorts before "9".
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
	/// Dates are stored as text in whatever form the writer uses; this class does not parse or
	/// check them.
	/// </summary>
	public string nAnnouncementDate_1;
	public string nAnnouncementDate_2;
	public string nAnnouncementDate_3;
	public string nAnnouncementDate_4;
	public string nAnnouncementDate_5;

	/// <summary>
	/// Two flags for the previous day, both false until set.
	/// </summary>
	public bool bWasSocialYesterday;
	public bool bWasEngagedYesterday;

	/// <summary>
	/// Coupon state is one platinum flag and twenty text slots; finding a used code means scanning
	/// every slot, since nothing here keeps the slots unique or ordered.
	/// </summary>
	public bool bCouponCodeUsedForPlatinum;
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
	/// Two hundred untyped string slots, sVar1 through sVar200, each null until assigned. An index
	/// has meaning only through the code that reads and writes it, so each index must keep the same
	/// use everywhere it appears.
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
}
