/*
 * Groups of named integer indices, one class per kind of game data. Each class numbers its entries
 * from zero and ends with a MAX entry one past the last used index. The members are static int
 * rather than const, so they can change at runtime and cannot serve as switch case labels. The
 * classes hold only these numbers, not any data. Several classes pack regular blocks, so an entry
 * can also be reached by arithmetic on its block's start, as the comments below show.
 */
using UnityEngine;

/// <summary>
/// Tower indices: six state values (0 to 5), then E_D_TOWER_STATE_MAX at 6, then sixteen tower
/// kinds in nine-entry blocks from 7, then the random-tower price and the overall MAX.
/// </summary>
public class E_D_TOWER_INFO {

	public static int E_D_TOWER_STAND = 0;
	public static int E_D_TOWER_MONSTERAIM = 1;
	public static int E_D_TOWER_MONSTERSHOT = 2;
	public static int E_D_TOWER_TARGETAIM = 3;
	public static int E_D_TOWER_TARGETSHOT = 4;
	public static int E_D_TOWER_UPGRADE = 5;
	
	/// <summary>
	/// Only this entry takes index 6, so the stat blocks begin at 7 and never overlap the state
	/// values.
	/// </summary>
	public static int E_D_TOWER_STATE_MAX = 6;
	
	/// <summary>
	/// Every tower block uses the same offsets from its start: ATT +0, UPGRADE_ATT +1, DIST +2,
	/// UPGRADE_DIST +3, ATT_SPEED +4, UPGRADE_ATT_SPEED +5, BUY_MONEY +6, UPGRADE1_MONEY +7,
	/// UPGRADE2_MONEY +8.
	/// </summary>
	public static int E_D_BASICTOWER_ATT = 7;
	public static int E_D_BASICTOWER_UPGRADE_ATT = 8;
	public static int E_D_BASICTOWER_DIST = 9;
	public static int E_D_BASICTOWER_UPGRADE_DIST = 10;
	public static int E_D_BASICTOWER_ATT_SPEED = 11;
	public static int E_D_BASICTOWER_UPGRADE_ATT_SPEED = 12;
	public static int E_D_BASICTOWER_BUY_MONEY = 13;
	public static int E_D_BASICTOWER_UPGRADE1_MONEY = 14;
	public static int E_D_BASICTOWER_UPGRADE2_MONEY = 15;
	
	/// <summary>
	/// Block k, counting the basic block as 0, starts at 7 + 9k; this second block starts at 7 + 9
	/// = 16.
	/// </summary>
	public static int E_D_SHITTOWER_ATT = 16;
	public static int E_D_SHITTOWER_UPGRADE_ATT = 17;
	public static int E_D_SHITTOWER_DIST = 18;
	public static int E_D_SHITTOWER_UPGRADE_DIST = 19;
	public static int E_D_SHITTOWER_ATT_SPEED = 20;
	public static int E_D_SHITTOWER_UPGRADE_ATT_SPEED = 21;
	public static int E_D_SHITTOWER_BUY_MONEY = 22;
	public static int E_D_SHITTOWER_UPGRADE1_MONEY = 23;
	public static int E_D_SHITTOWER_UPGRADE2_MONEY = 24;
	
	/// <summary>
	/// Example: the third block starts at 7 + 9×2 = 25, so its UPGRADE1_MONEY is 25 + 7 = 32, as
	/// declared below.
	/// </summary>
	public static int E_D_STARTOWER_ATT = 25;
	public static int E_D_STARTOWER_UPGRADE_ATT = 26;
	public static int E_D_STARTOWER_DIST = 27;
	public static int E_D_STARTOWER_UPGRADE_DIST = 28;
	public static int E_D_STARTOWER_ATT_SPEED = 29;
	public static int E_D_STARTOWER_UPGRADE_ATT_SPEED = 30;
	public static int E_D_STARTOWER_BUY_MONEY = 31;
	public static int E_D_STARTOWER_UPGRADE1_MONEY = 32;
	public static int E_D_STARTOWER_UPGRADE2_MONEY = 33;
	
	public static int E_D_SUNTOWER_ATT = 34;
	public static int E_D_SUNTOWER_UPGRADE_ATT = 35;
	public static int E_D_SUNTOWER_DIST = 36;
	public static int E_D_SUNTOWER_UPGRADE_DIST = 37;
	public static int E_D_SUNTOWER_ATT_SPEED = 38;
	public static int E_D_SUNTOWER_UPGRADE_ATT_SPEED = 39;
	public static int E_D_SUNTOWER_BUY_MONEY = 40;
	public static int E_D_SUNTOWER_UPGRADE1_MONEY = 41;
	public static int E_D_SUNTOWER_UPGRADE2_MONEY = 42;

	public static int E_D_LASERTOWER_ATT = 43;
	public static int E_D_LASERTOWER_UPGRADE_ATT = 44;
	public static int E_D_LASERTOWER_DIST = 45;
	public static int E_D_LASERTOWER_UPGRADE_DIST = 46;
	public static int E_D_LASERTOWER_ATT_SPEED = 47;
	public static int E_D_LASERTOWER_UPGRADE_ATT_SPEED = 48;
	public static int E_D_LASERTOWER_BUY_MONEY = 49;
	public static int E_D_LASERTOWER_UPGRADE1_MONEY = 50;
	public static int E_D_LASERTOWER_UPGRADE2_MONEY = 51;

	/// <summary>
	/// Sixth block: 7 + 9×5 = 52, so its BUY_MONEY is 52 + 6 = 58.
	/// </summary>
	public static int E_D_VANETOWER_ATT = 52;
	public static int E_D_VANETOWER_UPGRADE_ATT = 53;
	public static int E_D_VANETOWER_DIST = 54;
	public static int E_D_VANETOWER_UPGRADE_DIST = 55;
	public static int E_D_VANETOWER_ATT_SPEED = 56;
	public static int E_D_VANETOWER_UPGRADE_ATT_SPEED = 57;
	public static int E_D_VANETOWER_BUY_MONEY = 58;
	public static int E_D_VANETOWER_UPGRADE1_MONEY = 59;
	public static int E_D_VANETOWER_UPGRADE2_MONEY = 60;

	public static int E_D_MOONTOWER_ATT = 61;
	public static int E_D_MOONTOWER_UPGRADE_ATT = 62;
	public static int E_D_MOONTOWER_DIST = 63;
	public static int E_D_MOONTOWER_UPGRADE_DIST = 64;
	public static int E_D_MOONTOWER_ATT_SPEED = 65;
	public static int E_D_MOONTOWER_UPGRADE_ATT_SPEED = 66;
	public static int E_D_MOONTOWER_BUY_MONEY = 67;
	public static int E_D_MOONTOWER_UPGRADE1_MONEY = 68;
	public static int E_D_MOONTOWER_UPGRADE2_MONEY = 69;

	public static int E_D_ROCKETTOWER_ATT = 70;
	public static int E_D_ROCKETTOWER_UPGRADE_ATT = 71;
	public static int E_D_ROCKETTOWER_DIST = 72;
	public static int E_D_ROCKETTOWER_UPGRADE_DIST = 73;
	public static int E_D_ROCKETTOWER_ATT_SPEED = 74;
	public static int E_D_ROCKETTOWER_UPGRADE_ATT_SPEED = 75;
	public static int E_D_ROCKETTOWER_BUY_MONEY = 76;
	public static int E_D_ROCKETTOWER_UPGRADE1_MONEY = 77;
	public static int E_D_ROCKETTOWER_UPGRADE2_MONEY = 78;

	public static int E_D_ARROWTOWER_ATT = 79;
	public static int E_D_ARROWTOWER_UPGRADE_ATT = 80;
	public static int E_D_ARROWTOWER_DIST = 81;
	public static int E_D_ARROWTOWER_UPGRADE_DIST = 82;
	public static int E_D_ARROWTOWER_ATT_SPEED = 83;
	public static int E_D_ARROWTOWER_UPGRADE_ATT_SPEED = 84;
	public static int E_D_ARROWTOWER_BUY_MONEY = 85;
	public static int E_D_ARROWTOWER_UPGRADE1_MONEY = 86;
	public static int E_D_ARROWTOWER_UPGRADE2_MONEY = 87;

	public static int E_D_AIRPLANETOWER_ATT = 88;
	public static int E_D_AIRPLANETOWER_UPGRADE_ATT = 89;
	public static int E_D_AIRPLANETOWER_DIST = 90;
	public static int E_D_AIRPLANETOWER_UPGRADE_DIST = 91;
	public static int E_D_AIRPLANETOWER_ATT_SPEED = 92;
	public static int E_D_AIRPLANETOWER_UPGRADE_ATT_SPEED = 93;
	public static int E_D_AIRPLANETOWER_BUY_MONEY = 94;
	public static int E_D_AIRPLANETOWER_UPGRADE1_MONEY = 95;
	public static int E_D_AIRPLANETOWER_UPGRADE2_MONEY = 96;

	public static int E_D_SNOWTOWER_ATT = 97;
	public static int E_D_SNOWTOWER_UPGRADE_ATT = 98;
	public static int E_D_SNOWTOWER_DIST = 99;
	public static int E_D_SNOWTOWER_UPGRADE_DIST = 100;
	public static int E_D_SNOWTOWER_ATT_SPEED = 101;
	public static int E_D_SNOWTOWER_UPGRADE_ATT_SPEED = 102;
	public static int E_D_SNOWTOWER_BUY_MONEY = 103;
	public static int E_D_SNOWTOWER_UPGRADE1_MONEY = 104;
	public static int E_D_SNOWTOWER_UPGRADE2_MONEY = 105;

	public static int E_D_LIGHTTOWER_ATT = 106;
	public static int E_D_LIGHTTOWER_UPGRADE_ATT = 107;
	public static int E_D_LIGHTTOWER_DIST = 108;
	public static int E_D_LIGHTTOWER_UPGRADE_DIST = 109;
	public static int E_D_LIGHTTOWER_ATT_SPEED = 110;
	public static int E_D_LIGHTTOWER_UPGRADE_ATT_SPEED = 111;
	public static int E_D_LIGHTTOWER_BUY_MONEY = 112;
	public static int E_D_LIGHTTOWER_UPGRADE1_MONEY = 113;
	public static int E_D_LIGHTTOWER_UPGRADE2_MONEY = 114;

	public static int E_D_ANCHORTOWER_ATT = 115;
	public static int E_D_ANCHORTOWER_UPGRADE_ATT = 116;
	public static int E_D_ANCHORTOWER_DIST = 117;
	public static int E_D_ANCHORTOWER_UPGRADE_DIST = 118;
	public static int E_D_ANCHORTOWER_ATT_SPEED = 119;
	public static int E_D_ANCHORTOWER_UPGRADE_ATT_SPEED = 120;
	public static int E_D_ANCHORTOWER_BUY_MONEY = 121;
	public static int E_D_ANCHORTOWER_UPGRADE1_MONEY = 122;
	public static int E_D_ANCHORTOWER_UPGRADE2_MONEY = 123;

	public static int E_D_OCTORTOWER_ATT = 124;
	public static int E_D_OCTORTOWER_UPGRADE_ATT = 125;
	public static int E_D_OCTORTOWER_DIST = 126;
	public static int E_D_OCTORTOWER_UPGRADE_DIST = 127;
	public static int E_D_OCTORTOWER_ATT_SPEED = 128;
	public static int E_D_OCTORTOWER_UPGRADE_ATT_SPEED = 129;
	public static int E_D_OCTORTOWER_BUY_MONEY = 130;
	public static int E_D_OCTORTOWER_UPGRADE1_MONEY = 131;
	public static int E_D_OCTORTOWER_UPGRADE2_MONEY = 132;

	/// <summary>
	/// Fifteenth block: 7 + 9×14 = 133.
	/// </summary>
	public static int E_D_MAGNETTOWER_ATT = 133;
	public static int E_D_MAGNETTOWER_UPGRADE_ATT = 134;
	public static int E_D_MAGNETTOWER_DIST = 135;
	public static int E_D_MAGNETTOWER_UPGRADE_DIST = 136;
	public static int E_D_MAGNETTOWER_ATT_SPEED = 137;
	public static int E_D_MAGNETTOWER_UPGRADE_ATT_SPEED = 138;
	public static int E_D_MAGNETTOWER_BUY_MONEY = 139;
	public static int E_D_MAGNETTOWER_UPGRADE1_MONEY = 140;
	public static int E_D_MAGNETTOWER_UPGRADE2_MONEY = 141;

	/// <summary>
	/// The sixteenth and last block runs from 142 to 150, that is, from 7 + 9×15 through 7 + 9×16 −
	/// 1.
	/// </summary>
	public static int E_D_SNOWFLOWERTOWER_ATT = 142;
	public static int E_D_SNOWFLOWERTOWER_UPGRADE_ATT = 143;
	public static int E_D_SNOWFLOWERTOWER_DIST = 144;
	public static int E_D_SNOWFLOWERTOWER_UPGRADE_DIST = 145;
	public static int E_D_SNOWFLOWERTOWER_ATT_SPEED = 146;
	public static int E_D_SNOWFLOWERTOWER_UPGRADE_ATT_SPEED = 147;
	public static int E_D_SNOWFLOWERTOWER_BUY_MONEY = 148;
	public static int E_D_SNOWFLOWERTOWER_UPGRADE1_MONEY = 149;
	public static int E_D_SNOWFLOWERTOWER_UPGRADE2_MONEY = 150;

	/// <summary>
	/// Only one entry follows the blocks, for the random tower's price, so the used tower indices
	/// end at 151.
	/// </summary>
	public static int E_D_RANDOMTOWER_BUY_MONEY = 151;

	/// <summary>
	/// One past the last index: 7 + 16×9 + 1 = 152. This makes it usable as a length covering every
	/// tower entry, state values included.
	/// </summary>
	public static int E_D_TOWER_MAX = 152;
}

/// <summary>
/// Ten indices, 0 to 9, one per named slow, stun, freeze or haste entry; E_D_MAX at 10 is their
/// count.
/// </summary>
public class E_D_SPECIALINFO {
	
	public static int E_D_MUDSHOOTERSLOWTIME = 0;
	public static int E_D_VANESLOWTIME = 1;
	public static int E_D_MOONSLOWTIME = 2;
	public static int E_D_FROGGERSTUNPERCENT = 3;
	public static int E_D_FROGGERSTUNTIME = 4;
	public static int E_D_CREAMERFREEZETIME = 5;
	public static int E_D_SKILLHASTETIME = 6;
	public static int E_D_SKILLFREEZETIME = 7;
	public static int E_D_SKILLSLOWTIME = 8;
	public static int E_D_CHAR2STUNTIME = 9;
	
	public static int E_D_MAX = 10;
}

/// <summary>
/// Monster indices follow the tower pattern: six motion values (0 to 5), E_D_MONSTER_MOTIONMAX at
/// 6, then HP and SPD pairs from 7.
/// </summary>
public class E_D_MONSTER_INFO {
	
	public static int E_D_MONSTER_LEFT = 0;
	public static int E_D_MONSTER_UP = 1;
	public static int E_D_MONSTER_RIGHT = 2;
	public static int E_D_MONSTER_DOWN = 3;
	public static int E_D_MONSTER_DIE = 4;
	public static int E_D_MONSTER_END = 5;
	
	public static int E_D_MONSTER_MOTIONMAX = 6;
	
	/// <summary>
	/// Each monster kind takes an HP index and then a SPD index. Kind k, counting NORMAL as 0, has
	/// HP at 7 + 2k and SPD at 8 + 2k, so BOSS (k = 6) gets 19 and 20.
	/// </summary>
	public static int E_D_MONSTER_NORMALHP = 7;
	public static int E_D_MONSTER_NORMALSPD = 8;
	
	public static int E_D_MONSTER_FLYHP = 9;
	public static int E_D_MONSTER_FLYSPD = 10;
	
	public static int E_D_MONSTER_HEAVYHP = 11;
	public static int E_D_MONSTER_HEAVYSPD = 12;
	
	public static int E_D_MONSTER_NORMALBIGHP = 13;
	public static int E_D_MONSTER_NORMALBIGSPD = 14;
	
	public static int E_D_MONSTER_FLYBIGHP = 15;
	public static int E_D_MONSTER_FLYBIGSPD = 16;
	
	public static int E_D_MONSTER_HEAVYBIGHP = 17;
	public static int E_D_MONSTER_HEAVYBIGSPD = 18;
	
	public static int E_D_MONSTER_BOSSHP = 19;
	public static int E_D_MONSTER_BOSSSPD = 20;
	
	/// <summary>
	/// Seven pairs end at 20, so this count of 21 covers the motion and stat indices alike.
	/// </summary>
	public static int E_D_MONSTER_MAX = 21;
}

/// <summary>
/// Four characters in blocks of four, starting at 4(n − 1): PRICE +0, CASH +1, UNLOCK_CHAR_n_STAGE
/// +2, LIFE +3. Character 3 starts at 8 and has LIFE at 11.
/// </summary>
public class E_D_CHARACTER_INFO {
	
	public static int E_D_CARROT_1_PRICE = 0;
	public static int E_D_CARROT_1_CASH = 1;
	public static int E_D_UNLOCK_CHAR_1_STAGE = 2;
	public static int E_D_CARROT_1_LIFE = 3;
	
	public static int E_D_CARROT_2_PRICE = 4;
	public static int E_D_CARROT_2_CASH = 5;
	public static int E_D_UNLOCK_CHAR_2_STAGE = 6;
	public static int E_D_CARROT_2_LIFE = 7;
	
	public static int E_D_CARROT_3_PRICE = 8;
	public static int E_D_CARROT_3_CASH = 9;
	public static int E_D_UNLOCK_CHAR_3_STAGE = 10;
	public static int E_D_CARROT_3_LIFE = 11;
	
	public static int E_D_CARROT_4_PRICE = 12;
	public static int E_D_CARROT_4_CASH = 13;
	public static int E_D_UNLOCK_CHAR_4_STAGE = 14;
	public static int E_D_CARROT_4_LIFE = 15;
	
	/// <summary>
	/// 16 = 4 characters × 4 entries, one past the last index.
	/// </summary>
	public static int E_D_CHARACTER_IFNO_MAX = 16;
}

/// <summary>
/// Seven theme-opening indices, 0 to 6, then five skills with two entries each from 7.
/// </summary>
public class E_D_STAGE_INFO {
	
	public static int E_D_THEMA_1_OPEN_STAGE = 0;
	public static int E_D_THEMA_2_OPEN_STAGE = 1;
	public static int E_D_THEMA_3_OPEN_STAGE = 2;
	public static int E_D_THEMA_4_OPEN_STAGE = 3;
	public static int E_D_THEMA_5_OPEN_STAGE = 4;
	public static int E_D_THEMA_6_OPEN_STAGE = 5;
	public static int E_D_THEMA_7_OPEN_STAGE = 6;
	
	/// <summary>
	/// Skill n has BUY_MONEY at 5 + 2n and UNLOCK_STAGE at 6 + 2n: skill 1 gives 7 and 8, and skill
	/// 5 gives 15 and 16.
	/// </summary>
	public static int E_D_SKILL1_ITEM_BUY_MONEY = 7;
	public static int E_D_SKILL1_UNLOCK_STAGE = 8;
	
	public static int E_D_SKILL2_ITEM_BUY_MONEY = 9;
	public static int E_D_SKILL2_UNLOCK_STAGE = 10;
	
	public static int E_D_SKILL3_ITEM_BUY_MONEY = 11;
	public static int E_D_SKILL3_UNLOCK_STAGE = 12;
	
	public static int E_D_SKILL4_ITEM_BUY_MONEY = 13;
	public static int E_D_SKILL4_UNLOCK_STAGE = 14;
	
	public static int E_D_SKILL5_ITEM_BUY_MONEY = 15;
	public static int E_D_SKILL5_UNLOCK_STAGE = 16;
	
	/// <summary>
	/// 7 + 5×2 = 17, one past SKILL5_UNLOCK_STAGE.
	/// </summary>
	public static int E_D_STAGE_MAX = 17;
}

/// <summary>
/// Shop indices: four gem offers, three heart offers of four entries each, and two skill sets of
/// six, 32 in all.
/// </summary>
public class E_D_SHOP_INFO {
	
	public static int E_D_GEMBUY_1_CASH = 0;
	public static int E_D_GEMBUY_1_COUNT = 1;
	
	public static int E_D_GEMBUY_2_CASH = 2;
	public static int E_D_GEMBUY_2_COUNT = 3;
	
	public static int E_D_GEMBUY_3_CASH = 4;
	public static int E_D_GEMBUY_3_COUNT = 5;
	
	/// <summary>
	/// Gem offers 1 to 3 put CASH at 2(n − 1) with COUNT one after it. Offer 4 has COUNT at 6 and
	/// CASH at 7, so one formula does not cover all four offers.
	/// </summary>
	public static int E_D_GEMBUY_4_COUNT = 6;
	public static int E_D_GEMBUY_4_CASH = 7;
	
	/// <summary>
	/// Heart offer n starts at 8 + 4(n − 1), with COUNT, PRICE, CASH and INFINITE at +0 to +3.
	/// Offer 3 starts at 16 and has INFINITE at 19.
	/// </summary>
	public static int E_D_HEARTBUY_1_COUNT = 8;
	public static int E_D_HEARTBUY_1_PRICE = 9;
	public static int E_D_HEARTBUY_1_CASH = 10;
	public static int E_D_HEARTBUY_1_INFINITE = 11;
	
	public static int E_D_HEARTBUY_2_COUNT = 12;
	public static int E_D_HEARTBUY_2_PRICE = 13;
	public static int E_D_HEARTBUY_2_CASH = 14;
	public static int E_D_HEARTBUY_2_INFINITE = 15;
	
	public static int E_D_HEARTBUY_3_COUNT = 16;
	public static int E_D_HEARTBUY_3_PRICE = 17;
	public static int E_D_HEARTBUY_3_CASH = 18;
	public static int E_D_HEARTBUY_3_INFINITE = 19;
	
	/// <summary>
	/// Skill set n starts at 20 + 6(n − 1), with PRICE first, then the THUNDER, HEAL, HASTE, FREEZE
	/// and SLOW counts at +1 to +5. Set 2 starts at 26.
	/// </summary>
	public static int E_D_SKILL_SET_1_PRICE = 20;
	public static int E_D_SKILL_SET_1_THUNDER_CNT = 21;
	public static int E_D_SKILL_SET_1_HEAL_CNT = 22;
	public static int E_D_SKILL_SET_1_HASTE_CNT = 23;
	public static int E_D_SKILL_SET_1_FREEZE_CNT = 24;
	public static int E_D_SKILL_SET_1_SLOW_CNT = 25;
	
	public static int E_D_SKILL_SET_2_PRICE = 26;
	public static int E_D_SKILL_SET_2_THUNDER_CNT = 27;
	public static int E_D_SKILL_SET_2_HEAL_CNT = 28;
	public static int E_D_SKILL_SET_2_HASTE_CNT = 29;
	public static int E_D_SKILL_SET_2_FREEZE_CNT = 30;
	public static int E_D_SKILL_SET_2_SLOW_CNT = 31;
	
	/// <summary>
	/// 20 + 2×6 = 32, one past the last skill-set entry.
	/// </summary>
	public static int E_D_SHOP_MAX = 32;
}

/// <summary>
/// Eight indices, 0 to 7, with E_D_INTENTION_MAX at 8 as their count.
/// </summary>
public class E_D_INTENTION_INFO {

	public static int E_D_INTENTION_CHARACTER = 0;
	public static int E_D_INTENTION_SKILL = 1;
	public static int E_D_INTENTION_TOWER = 2;
	public static int E_D_INTENTION_DIAMOND = 3;
	public static int E_D_INTENTION_HEART = 4;
	public static int E_D_INTENTION_MONSTER = 5;
	public static int E_D_INTENTION_PROMOTION = 6;
	public static int E_D_INTENTION_STAGELOCK = 7;
	public static int E_D_INTENTION_MAX = 8;
}
