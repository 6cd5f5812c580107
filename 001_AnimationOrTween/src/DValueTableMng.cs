/*
 * Holds the game's built-in data tables in one Unity object that persists across scenes. The
 * tables are numeric tower, monster, tile, shop and currency arrays, tower names with their unlock
 * stages, tile sprite names per theme, and per-stage setup records. SetKey must run first: it
 * creates the keyed HUserInts and HUserFloats containers once and seeds the tower and monster ones
 * through LoadData, and every Add/Get wrapper depends on them. CreateStage or CreateGuestStage
 * then fills StageInfoDic, which Start creates, with '&'-separated records whose parts are
 * '/'-separated lists. GetCreateTower, GetWaveMaxCount and GetMissionInfo split those records
 * apart again.
 */
using UnityEngine;
using JsonFx.Json;
using System.Text;
using System.Collections.Generic;
using TalsaRa;

/// <summary>
/// Keeps one instance per run. Awake stores the first one in
/// HSingleton&lt;DValueTableMng&gt;.m_Instance and destroys the GameObject of any later copy, and
/// Start keeps the survivor across scene loads. State takes three forms: plain arrays set up
/// inline, keyed containers created lazily by SetKey, and StageInfoDic, whose contents each
/// CreateStage or CreateGuestStage call rebuilds from scratch.
/// </summary>
public class DValueTableMng : HSingleton<DValueTableMng>
{
	/// <summary>
	/// These seven containers stay null until the first SetKey call, and any Add or Get wrapper
	/// called before that throws NullReferenceException. All seven are built with the same nKey
	/// value, taken at the moment of that first call.
	/// </summary>
	private HUserInts TowerInfo;
	private HUserFloats SpecialInfo;
	private HUserInts MonsterInfo;
	private HUserInts CharacterInfo;
	private HUserInts StageInfo;	
	private HUserInts ShopInfo;
	private HUserInts CurrencyNumInfo;

	
	/// <summary>
	/// Maps keys such as "Stage12" (the word Stage plus the stage number) to one stage record. It
	/// is null until Start runs, so CreateStage, CreateGuestStage and the three stage getters must
	/// not be called earlier. A record holds five '&amp;'-separated parts in this order: tower
	/// list, wave count, mission 1, mission 2, mission 3.
	/// </summary>
	public Dictionary<string, string> StageInfoDic = null;
                 
	/// <summary>
	/// Seed for the containers' key. SetKey ORs caller bits into it, so it can gain set bits but
	/// never lose them; GetKey returns the current combined value.
	/// </summary>
	private int nKey = 420391203;

	/// <summary>
	/// LoadData copies the first seven entries, in order, into TowerInfo. Changing the head of this
	/// array therefore changes what that container receives, while edits further along do not reach
	/// it through LoadData.
	/// </summary>
	private int[] nTowerInfoArray = {
		0, 1, 2, 3, 4, 5, 6,
		10, 3, 100, 20, 65, 30, 100, 180, 260,  
		5, 5, 75, 10, 70, 5, 120, 220, 260, 
		17, 7, 90, 15, 120, 15, 160, 220, 260, 
		14, 8, 95, 15, 110, 10, 180, 260, 320, 
		8, 3, 105, 15, 30, 5, 160, 320, 380, 
		12, 3, 90, 10, 140, 20, 160, 220, 320, 
		2, 2, 100, 10, 150, 10, 180, 260, 320, 
		20, 5, 130, 20, 160, 20, 220, 320, 380, 
		18, 8, 100, 25, 110, 10, 220, 260, 320, 
		18, 7, 100, 25, 170, 20, 220, 320, 380, 
		16, 5, 125, 15, 30, 10, 180, 260, 320, 
		11, 5, 100, 25, 60, 10, 260, 320, 380, 
		24, 4, 125, 15, 70, 10, 180, 260, 320, 
		3, 1, 100, 25, 90, 10, 220, 260, 320, 
		19, 8, 115, 25, 150, 10, 160, 220, 260, 
		3, 2, 100, 25, 500, 0, 220, 260, 320, 200
	};
	/// <summary>
	/// Public and mutable: SetTowerNameInfo overwrites entries by index and GetTowerNameInfo reads
	/// them. Its sixteen names line up position for position with the sixteen values in
	/// nTowerOpenStageInfoArray, because both getters take a tower-name enum position. CreateStage
	/// spells the same names as separate string literals, so renaming an entry here does not rename
	/// them in the stage records.
	/// </summary>
	public string[] sTowerNameInfoArray = 
	{
		"SeedShooter", 
		"MudShooter", 
		"StarAngel", 
		"DragoLarva", 
		"LaserSkull", 
		"WindBuster", 
		"GasTrooper", 
		"Firering",
		"Thunderer",
		"LaserSeal",
		"Frogger",
		"Salamander",
		"Pumpkin",
		"Spikefish",
		"Magneticker",
		"Creamer"
	};

	/// <summary>
	/// Read by GetTowerOpenStageInfo and overwritten by SetTowerOpenStageInfo. Position 0 pairs
	/// with "SeedShooter" and position 15 with "Creamer". The getter answers any position past 15
	/// with 99999, either through its bound check or through its catch block.
	/// </summary>
	private int[] nTowerOpenStageInfoArray = {
		0, 1, 2, 4, 6, 9, 15, 18, 22, 26, 30, 33, 36, 40, 65, 70
	};

	/// <summary>
	/// Served by GetTileInfo, which returns an entry by position after an upper-bound check. The
	/// eleven entries cover positions 0 to 10; position 7, for example, returns 50.
	/// </summary>
	private int[] nTileInfoArray = {
		13, 7, 0, 1, 2, 3, 4, 50, 400, 800, 1200
	};
	
	private string[] sSpecialInfoArray = {
		"5.0", "5.0", "0.8", "5", "5.0", "2.0", "10.0", "8.0", "8.0", "6.0"
	};

	/// <summary>
	/// LoadData copies the first seven entries into MonsterInfo, before it fills TowerInfo. The
	/// entries after those seven stay only in this array.
	/// </summary>
	private int[] nMonsterInfoArray = {
		0, 1, 2, 3, 4, 5, 6,
		6, 90, 
		5, 140,
		10, 72, 250,
		90, 230,
		100, 50, 90, 150, 72 
	};

	public string[] sCharacterInfoArray = {
		"Max", "Rolf", "Pipin", "Amy",
		"0", "30", "50", "75",
		"10", "10", "12", "10",
		"0", "800", "1800",
		"0", "0",
		"2", "3", "4"
	};

	private int[] nStageInfoArray = {
		50, 50, 10, 25, 25, 149, 329, 23, 19, 12, 8, 5, 0, 15, 30, 50, 65, 80, 100
	};

	private int[] nShopInfoArray = {
		240, 500, 1600, 2800,  
		1, 2, 6, 10, 
		1, 10, 0, 50, 
		0, 0, 0, 2, 3, 0, 0,
		1, 149,
		1, 0, 3,
		2, 2, 329,
		1, 2,
		5, 3,
		3, 3
	};

	/// <summary>
	/// GetIntentionInfo returns entries from here by position, so position 0 gives 1 and position 7
	/// gives 8. The trailing comma after the last value adds no element, so the array has eight
	/// entries.
	/// </summary>
	private int[] nIntentionInfoArray = {
		1, 2, 3, 4, 5, 6, 7, 8,
	};
	
	private int[] nCurrencyNumInfoArray = 
	{
		240, 500, 1600, 2800, 
		2, 3, 4,
		661, 662, 663, 665, 668,
		664, 666, 667, 669,
		882, 881, 883, 884, 885, 886,
	};	
	
	/// <summary>
	/// Rows are themes, chosen by the theme number from HMng minus one, and columns are the tile's
	/// number minus one. The table is six rows by four columns, so a 1-wide tile's number may run
	/// from 1 to 4. Row 0, column 2 is "daisy". GetTileName uses this table whenever the width is
	/// 1, whatever the height.
	/// </summary>
	public string[,] Tile1x1SpriteName = 
	{
		{
			"acorn", "mushroom", "daisy" , "daisy"
		},
		{
			"starfish", "coral", "shellfish", "duck"
		},
		{
			"lollipop", "starcookie", "bean", "bean"
		},
		{
			"quaver", "semiquaver", "G clef", "G clef"
		},
		{
			"eye", "candle", "skeleton", "tree"
		},
		{
			"strawberry", "mudplanet", "silverplanet", "silverplanet"
		}
	};
	
	/// <summary>
	/// Used by GetTileName when the width is not 1 but the height is. The table is six themes by
	/// three entries, so the tile number may run from 1 to 3; theme 2 with number 2 reads [1,1],
	/// "bananaboat".
	/// </summary>
	public string[,] Tile2x1SpriteName = 
	{
		{
			"picket", "eggplant", "stone"
		},
		{
			"bucket", "bananaboat", "sandwall"
		},
		{
			"half sandocookie", "rollcake", "pepero"
		},
		{
			"xylophone", "recorder", "trumpet"
		},
		{
			"sickle", "broom", "lamp"
		},
		{
			"greenplanet", "chocoplanet", "bluehole"
		}
	};
	
	/// <summary>
	/// Fallback for every tile whose width and height both differ from 1, not only tiles that are
	/// exactly 2 by 2. It has the same six-by-three shape as the 2x1 table; theme 6 with number 3
	/// reads [5,2], "bluemoon".
	/// </summary>
	public string[,] Tile2x2SpriteName = 
	{
		{
			"windmill", "pumpkin", "boxes"
		},
		{
			"tube", "sandcastle", "anchor"
		},
		{
			"donut", "sandocookie", "Biscuits"
		},
		{
			"harp", "violin", "cymbals"
		},
		{
			"pumpkinface", "cross", "coffin"
		},
		{
			"brownplanet", "brownmoon", "bluemoon"
		}
	};

	/// <summary>
	/// Protected, so code outside this class and its subclasses cannot construct it with new. The
	/// working instance is the component Unity creates and Awake registers.
	/// </summary>
	protected DValueTableMng()
	{
	}

	/// <summary>
	/// Must be called before any Add or Get wrapper. The first call creates all seven containers
	/// with the combined key and seeds two of them through LoadData. Later calls still OR more bits
	/// into nKey, so GetKey reports the new value, but the containers keep the key they were built
	/// with and LoadData does not run again.
	/// </summary>
	public void SetKey(int _nKey)
	{
		// The bitwise OR merges the caller's bits into the existing key instead of replacing it.
		// For example, a key whose low bits are 0101 and an argument of 0011 leave low bits 0111.
		// The operation cannot be undone by a later call.
		nKey |= _nKey;
		// TowerInfo acts as the flag for all seven containers because they are created together in
		// this block. LoadData has to come after the creation lines, or its AddValue calls would
		// hit a null container.
		if (TowerInfo == null)
		{
			TowerInfo = new HUserInts(nKey);
			SpecialInfo = new HUserFloats(nKey);
			MonsterInfo = new HUserInts(nKey);
			CharacterInfo = new HUserInts(nKey);
			StageInfo = new HUserInts(nKey);
			ShopInfo = new HUserInts(nKey);
			CurrencyNumInfo = new HUserInts(nKey);

			LoadData();
		}
	}
	
	/// <summary>
	/// Returns the combined key. After more than one SetKey call, this may differ from the key the
	/// containers were created with.
	/// </summary>
	public int GetKey() {
		return nKey;
	}

	/// <summary>
	/// Fills two containers from the heads of their source arrays: seven monster values first, then
	/// seven tower values. Only the first SetKey call runs it, so each container receives these
	/// values once. Further values reach those containers only through AddMonsterInfo and
	/// AddTowerInfo.
	/// </summary>
	void LoadData()
	{
		// The bound 7 is a literal and is not tied to the array's length. The monster array is
		// longer, so only positions 0 to 6 are read.
		for (int i = 0; i < 7; ++i)
		{
			MonsterInfo.AddValue(nMonsterInfoArray[i]);
		}
		// Uses the same literal bound for the tower array, so TowerInfo gets the values at
		// positions 0 to 6 of nTowerInfoArray.
		for (int i = 0; i < 7; ++i)
		{
			TowerInfo.AddValue(nTowerInfoArray[i]);
		}
	}

	/// <summary>
	/// Picks one of three sprite-name tables from the tile's size, then indexes it by theme and
	/// tile number, both 1-based. Example: a tile 2 wide and 1 high with number 1, on a stage whose
	/// theme number is 3, reads Tile2x1SpriteName[2,0], which is "half sandocookie". A theme or
	/// tile number outside the table throws IndexOutOfRangeException; it does not fall back to the
	/// empty default.
	/// </summary>
	public string GetTileName(int nStageNum, int nWidth, int nHeight, int nNumber)
	{
		string sSpriteName = string.Empty;

		// Width is tested before height, so a tile 1 wide and 2 high still reads the 1x1 table.
		// Only the 1x1 table has a fourth column, so number 4 works only on this branch.
		if (1 == nWidth)
			sSpriteName = Tile1x1SpriteName[HSingleton<HMng>.I.GetThemeNum(nStageNum) - 1, nNumber - 1];
		else if (1 == nHeight)
			sSpriteName = Tile2x1SpriteName[HSingleton<HMng>.I.GetThemeNum(nStageNum) - 1, nNumber - 1];
		else
			sSpriteName = Tile2x2SpriteName[HSingleton<HMng>.I.GetThemeNum(nStageNum) - 1, nNumber - 1];

		return sSpriteName;
	}


	/// <summary>
	/// Runs before Start. The first instance claims the static slot. Any later copy destroys its
	/// whole GameObject, so every other component on that object goes with it.
	/// </summary>
	void Awake()
	{
		if (HSingleton<DValueTableMng>.m_Instance == null)
		{
			HSingleton<DValueTableMng>.m_Instance = this;
		}
		else
		{
			Destroy(this.gameObject);
		}
	}
		
	// Use this for initialization
	void Start()
	{
		// Keeps the object through scene loads, so the arrays, the keyed containers and
		// StageInfoDic survive a scene change without being rebuilt.
		DontDestroyOnLoad(this);
		// The dictionary is created here, not where the field is declared, so the stage builders
		// and getters rely on Start having run. Before that, any of them fails on null.
		StageInfoDic = new Dictionary<string, string>();

	}

	void OnDestroy()
	{
	}

	/// <summary>
	/// Forwards the value unchanged to CurrencyNumInfo, which exists only after SetKey.
	/// </summary>
	public void AddCurrencyInfo(int nValue)
	{
		CurrencyNumInfo.AddValue(nValue);
	}

	/// <summary>
	/// Writes the requested position to the Unity console on every call, then reads the value back
	/// from CurrencyNumInfo at that position.
	/// </summary>
	public int GetCurrencyInfo(int eCurrencyInfo)
	{
		Debug.Log(eCurrencyInfo);
		return CurrencyNumInfo.GetValue(eCurrencyInfo);
	}
	
	/// <summary>
	/// Checks only the upper bound against E_D_INTENTION_INFO.E_D_INTENTION_MAX: a position at or
	/// above that limit returns -1. A negative position, or one between the array's eight entries
	/// and a larger limit, throws IndexOutOfRangeException. For example, position 3 returns 4.
	/// </summary>
	public int GetIntentionInfo(int eIntentionInfo)
	{
		int nIndex = eIntentionInfo;
		if (nIndex < E_D_INTENTION_INFO.E_D_INTENTION_MAX)
		{
			return nIntentionInfoArray[nIndex];
		}
		return -1;
	}

	/// <summary>
	/// Overwrites one unlock value in place, with no range check, so a position outside 0 to 15
	/// throws IndexOutOfRangeException. The change lasts as long as this instance, which
	/// DontDestroyOnLoad keeps across scenes.
	/// </summary>
	public void SetTowerOpenStageInfo(int nIndex, int nValue)
	{
		nTowerOpenStageInfoArray[nIndex] = nValue;
	}
	
	/// <summary>
	/// Returns the unlock value for a tower position, or 99999 when the position cannot be served.
	/// Position 5 returns 9 and position 13 returns 40, unless SetTowerOpenStageInfo has changed
	/// them.
	/// </summary>
	public int GetTowerOpenStageInfo(int eTowerNameInfo)
	{
		int nIndex = eTowerNameInfo;
		// The try covers a position below E_D_MAX that still falls outside the array, such as a
		// negative one. The catch logs the requested position and drops through to the final
		// return, so the caller still gets 99999 and no exception.
		try
		{
			if (nIndex < (int)E_D_TOWER_NAME_IFNO.E_D_MAX)
			{
				return nTowerOpenStageInfoArray[nIndex];
			}
			return 99999;
		}
		catch
		{
			Debug.Log(eTowerNameInfo);
		}
		return 99999;
	}

	/// <summary>
	/// Replaces the name at a position in place, with no range check. Because sTowerNameInfoArray
	/// is public, callers can also write it directly, with the same effect.
	/// </summary>
	public void SetTowerNameInfo(int nIndex, string sName)
	{
		sTowerNameInfoArray[nIndex] = sName;
	}
	
	/// <summary>
	/// Casts the tower-name enum to its integer position and returns the name there. It returns the
	/// empty string when the position reaches E_D_TOWER_INFO.E_D_TOWER_MAX. Position 2 returns
	/// "StarAngel". A negative value passes the check and then throws on the array read.
	/// </summary>
	public string GetTowerNameInfo(E_D_TOWER_NAME_IFNO eTowerNameInfo)
	{
		int nIndex = (int)eTowerNameInfo;
		if (nIndex < E_D_TOWER_INFO.E_D_TOWER_MAX)
		{
			return sTowerNameInfoArray[nIndex];
		}
		return string.Empty;
	}

	/// <summary>
	/// Each Add/Get pair from here on forwards to one keyed container: Add passes the value through
	/// unchanged, and Get passes the caller's index through unchanged. Bounds and failures are
	/// whatever that container enforces, and every pair needs SetKey to have run first.
	/// </summary>
	public void AddStageInfo(int nValue)
	{
		StageInfo.AddValue(nValue);
	}

	/// <summary>
	/// Reads StageInfo by index. This container is separate from StageInfoDic; the stage records
	/// built below live only in the dictionary.
	/// </summary>
	public int GetStageInfo(int eStageInfo)
	{
		return StageInfo.GetValue(eStageInfo);
	}

	public void AddTowerInfo(int nValue)
	{
		TowerInfo.AddValue(nValue);
	}

	public int GetTowerInfo(int eTowerInfo)
	{
		return TowerInfo.GetValue(eTowerInfo);
	}

	/// <summary>
	/// The only float pair: SpecialInfo is an HUserFloats, so values go in and come out as float,
	/// unlike the int containers around it.
	/// </summary>
	public void AddSpecialInfo(float fValue)
	{
		SpecialInfo.AddValue(fValue);
	}
	
	public float GetSpecialInfo(int eSpecialInfo)
	{
		return SpecialInfo.GetValue(eSpecialInfo);
	}

	public void AddMonsterInfo(int nValue)
	{
		MonsterInfo.AddValue(nValue);
	}
	
	public int GetMonsterInfo(int eMonsterInfo)
	{
		return MonsterInfo.GetValue(eMonsterInfo);
	}

	/// <summary>
	/// Feeds CharacterInfo. Neither LoadData nor SetKey copies sCharacterInfoArray into it.
	/// </summary>
	public void AddChacterInfo(int nValue)
	{
		CharacterInfo.AddValue(nValue);
	}

	public int GetCharacterInfo(int eCharObjInfo)
	{
		return CharacterInfo.GetValue(eCharObjInfo);
	}

	public void AddShopInfo(int nValue)
	{
		ShopInfo.AddValue(nValue);
	}

	public int GetShopInfo(int eShopInfo)
	{
		return ShopInfo.GetValue(eShopInfo);
	}

    /// <summary>
    /// Same pattern as GetIntentionInfo, but against nTileInfoArray and E_D_TILE_INFO.E_D_TILE_MAX.
    /// Positions below the limit read the array and others get -1. For example, position 0 returns
    /// 13 and position 10 returns 1200.
    /// </summary>
    public int GetTileInfo(E_D_TILE_INFO eTileInfo)
    {
		int nIndex = (int)eTileInfo;
		if (nIndex < (int)E_D_TILE_INFO.E_D_TILE_MAX)
		{
			return nTileInfoArray[nIndex];
		}
		return -1;
    }

	/// <summary>
	/// Returns the first '&amp;' part of the stage record: the '/'-joined tower list with its
	/// trailing slash. After CreateStage, stage 2 gives "SeedShooter/MudShooter/". An unknown stage
	/// number throws KeyNotFoundException from the dictionary indexer.
	/// </summary>
	public string GetCreateTower(int nStageNum)
	{
		// Each getter splits the whole record again and caches no parsed form, so three getter
		// calls on one stage mean three splits of the same string.
		string[] sStageInfoArray = StageInfoDic["Stage" + nStageNum].Split('&');		
		return sStageInfoArray[0]; 
	}

	/// <summary>
	/// Returns the second part as text. It holds values such as "20", "260" or "X", so a caller
	/// that parses it must allow for a non-numeric value.
	/// </summary>
	public string GetWaveMaxCount(int nStageNum)
	{
		string[] sStageInfoArray = StageInfoDic["Stage" + nStageNum].Split('&');		
		return sStageInfoArray[1]; 
	}

	/// <summary>
	/// Missions start at part 2, so nMissionNum is 0-based: 0 gives mission 1 and 2 gives mission
	/// 3. For Stage1 from CreateStage, nMissionNum 2 returns the string that begins
	/// "CrashMission/UnTimeLimit/". A value of 3 or more runs past the five parts and throws
	/// IndexOutOfRangeException, as does a negative one.
	/// </summary>
	public string GetMissionInfo(int nStageNum, int nMissionNum)
	{
		string[] sStageInfoArray = StageInfoDic["Stage"+nStageNum].Split('&');		
		return sStageInfoArray[2 + nMissionNum];
	}

	/// <summary>
	/// Puts a '/' after every name, including the last, so Split('/') on the result yields one
	/// empty trailing element. With no arguments it returns the empty string.
	/// </summary>
	string SetCreateTower(params string[] sArray) // "타워이름/타워이름/타워이름/타워이름/"
	{
		StringBuilder sBuilder = new StringBuilder();
		for (int i = 0; i < sArray.Length; i++)
		{
			// Append returns the builder, so the two calls chain. Putting the separator after each
			// name, not between names, is what produces the trailing slash that readers must skip.
			sBuilder.Append(sArray[i]).Append("/");
		}
		return sBuilder.ToString();
	}

	/// <summary>
	/// Uses the same joiner as SetCreateTower. The number and order of fields depend on the mission
	/// kind the caller chooses, so a reader must check the first two fields before interpreting the
	/// rest.
	/// </summary>
	string SetMissionInfo(params string[] sArray)
	{
		StringBuilder sBuilder = new StringBuilder();
		for (int i = 0; i < sArray.Length; i++)
		{
			sBuilder.Append(sArray[i]).Append("/");
		}
		return sBuilder.ToString();
	}

	/// <summary>
	/// Joins the five parts with '&amp;' between them and none at the end. Split('&amp;') therefore
	/// yields exactly five parts, as long as no input contains '&amp;'; if one did, the part
	/// positions the getters rely on would shift.
	/// </summary>
	string MakeStageInfo(string sTowerInfo, string sWaveInfo, string sMissionInfo1, string sMissionInfo2, string sMissionInfo3)
	{
		StringBuilder sBuilder = new StringBuilder();
		// The order here is the contract the getters use: part 0 is the tower list, part 1 the
		// wave count, and parts 2 to 4 the missions.
		sBuilder.Append(sTowerInfo).Append('&').Append(sWaveInfo).Append('&').Append(sMissionInfo1).Append('&').Append(sMissionInfo2).Append('&').Append(sMissionInfo3);
		return sBuilder.ToString();
	}

	/// <summary>
	/// Rebuilds StageInfoDic with the full set of records, Stage1 to Stage100. Each block builds a
	/// tower list, a wave count and three mission strings, joins them with MakeStageInfo and adds
	/// the result under its key. The third field of every mission comes from
	/// HSingleton&lt;HMng&gt;.I.InfoStageDataList, which must hold entries up to index 99.
	/// Otherwise an index error stops the build partway and leaves only the earlier stages in the
	/// dictionary.
	/// </summary>
	public void CreateStage()
	{
		// Clearing first lets the method run again and lets it replace a guest set; without it,
		// Dictionary.Add would throw ArgumentException on the first key that already exists.
		StageInfoDic.Clear();
		string sCreateTower = SetCreateTower("SeedShooter");
		string sWaveMaxCount = "15";		
			// TowerBuildMission layout, six fields: kind, mode (MaxCount or UnderCount), the value
			// from InfoStageDataList, tower name, count, display text. Here it yields
			// "TowerBuildMission/MaxCount/<value>/SeedShooter/5/Build 5 SeedShooter (Max Level)/".
			string sMissionInfo1 = SetMissionInfo("TowerBuildMission", "MaxCount", HSingleton<HMng>.I.InfoStageDataList[0].mission1.ToString(), "SeedShooter", "5", "Build 5 SeedShooter (Max Level)");
			// MonsterKillMission with TowerKill puts the kill count before the tower name, the
			// reverse of the build layout: kind, mode, value, count, tower, text. A reader must
			// pick field positions by mission kind and mode; the tower name has no shared position
			// across kinds.
			string sMissionInfo2 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[0].mission2.ToString(), "50", "SeedShooter", "Use SeedShooter to kill 50 monsters");
			// CrashMission with UnTimeLimit, six fields: kind, mode, value, target name, count,
			// text. The target "mushroom" is spelt exactly as in Tile1x1SpriteName.
			string sMissionInfo3 = SetMissionInfo("CrashMission", "UnTimeLimit", HSingleton<HMng>.I.InfoStageDataList[0].mission3.ToString(), "mushroom", "1", "Destroy 1 Mushroom");
		string sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		// Keys are "Stage" plus the number with no padding, which matches the "Stage" + nStageNum
		// lookups in the three getters. Stage 1 is "Stage1", not "Stage01".
		StageInfoDic.Add("Stage1", sStageInfo);

		// From here, each block reuses the same five locals. Every one is reassigned before
		// MakeStageInfo, so no value carries over from the stage before.
		sCreateTower = SetCreateTower("SeedShooter", "MudShooter");
		sWaveMaxCount = "20";
			sMissionInfo1 = SetMissionInfo("TowerBuildMission", "MaxCount", HSingleton<HMng>.I.InfoStageDataList[1].mission1.ToString(), "MudShooter", "1", "Build a MudShooter (Max Level)");
			sMissionInfo2 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[1].mission2.ToString(), "50", "SeedShooter", "Use SeedShooter to kill 50 monsters");
			sMissionInfo3 = SetMissionInfo("CrashMission", "UnTimeLimit", HSingleton<HMng>.I.InfoStageDataList[1].mission3.ToString(), "mushroom", "2", "Destroy 2 Mushroom");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage2", sStageInfo);

		// Stage3 traced: GetCreateTower(3) returns "MudShooter/StarAngel/", GetWaveMaxCount(3)
		// returns "20", and GetMissionInfo(3, 1) returns the second build mission, which asks for
		// two MudShooter.
		sCreateTower = SetCreateTower("MudShooter", "StarAngel");
		sWaveMaxCount = "20";
			sMissionInfo1 = SetMissionInfo("TowerBuildMission", "MaxCount", HSingleton<HMng>.I.InfoStageDataList[2].mission1.ToString(), "StarAngel", "6", "Build 6 StarAngel (Max Level)");
			sMissionInfo2 = SetMissionInfo("TowerBuildMission", "MaxCount", HSingleton<HMng>.I.InfoStageDataList[2].mission2.ToString(), "MudShooter", "2", "Build 2 MudShooter (Max Level)");
			sMissionInfo3 = SetMissionInfo("CrashMission", "UnTimeLimit", HSingleton<HMng>.I.InfoStageDataList[2].mission3.ToString(), "picket", "2", "Destroy 2 Picket");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage3", sStageInfo);

		sCreateTower = SetCreateTower("SeedShooter", "MudShooter", "StarAngel");
		sWaveMaxCount = "25";
			sMissionInfo1 = SetMissionInfo("TowerBuildMission", "MaxCount", HSingleton<HMng>.I.InfoStageDataList[3].mission1.ToString(), "StarAngel", "7", "Build 7 StarAngel. (Max Level)");
			sMissionInfo2 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[3].mission2.ToString(), "80", "SeedShooter", "Use SeedShooter to kill 80 monsters.");
			sMissionInfo3 = SetMissionInfo("CrashMission", "UnTimeLimit", HSingleton<HMng>.I.InfoStageDataList[3].mission3.ToString(), "picket", "4", "Destroy 4 Picket");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage4", sStageInfo);

		sCreateTower = SetCreateTower("SeedShooter", "DragoLarva");
		sWaveMaxCount = "20";
			sMissionInfo1 = SetMissionInfo("TowerBuildMission", "MaxCount", HSingleton<HMng>.I.InfoStageDataList[4].mission1.ToString(), "SeedShooter", "2", "Build 2 SeedShooter (Max Level)");
			sMissionInfo2 = SetMissionInfo("CrashMission", "UnTimeLimit", HSingleton<HMng>.I.InfoStageDataList[4].mission2.ToString(), "pumpkin", "2", "Destroy 2 Pumpkin");
			// The crash layout also takes a tower name as its target. The display text here
			// describes finding the tower hidden in structs, while the stored fields keep the same
			// six-field shape.
			sMissionInfo3 = SetMissionInfo("CrashMission", "UnTimeLimit", HSingleton<HMng>.I.InfoStageDataList[4].mission3.ToString(), "StarAngel", "3", "Find 3 StarAngel hidden in Structs");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage5", sStageInfo);

		sCreateTower = SetCreateTower("SeedShooter", "MudShooter", "StarAngel", "DragoLarva");
		sWaveMaxCount = "30";
			// UnderCount uses the build layout too. The count field holds the limit, 4 here, and
			// the display text states it as a maximum.
			sMissionInfo1 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[5].mission1.ToString(), "DragoLarva", "4", "Don't build DragoLarva more than 4");
			sMissionInfo2 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[5].mission2.ToString(), "100", "StarAngel", "Use StarAngel to kill 100 monsters");
			sMissionInfo3 = SetMissionInfo("CrashMission", "UnTimeLimit", HSingleton<HMng>.I.InfoStageDataList[5].mission3.ToString(), "mushroom", "5", "Destroy 5 Mushroom");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage6", sStageInfo);

		sCreateTower = SetCreateTower("SeedShooter", "LaserSkull");
		sWaveMaxCount = "20";
			sMissionInfo1 = SetMissionInfo("TowerBuildMission", "MaxCount", HSingleton<HMng>.I.InfoStageDataList[6].mission1.ToString(), "LaserSkull", "6", "Build 6 LaserSkull (Max Level)");
			sMissionInfo2 = SetMissionInfo("CrashMission", "UnTimeLimit", HSingleton<HMng>.I.InfoStageDataList[6].mission2.ToString(), "acorn", "8", "Destroy 8 Acorn");
			// GetMoneyMission with TimeLimit, six fields: kind, mode, value, coin amount, seconds,
			// text. Here the amount is 2000 and the time is 120.
			sMissionInfo3 = SetMissionInfo("GetMoneyMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[6].mission3.ToString(), "2000", "120", "To earn 2000 Coin within 120 second");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage7", sStageInfo);

		sCreateTower = SetCreateTower("MudShooter", "DragoLarva", "LaserSkull");
		sWaveMaxCount = "25";
			sMissionInfo1 = SetMissionInfo("TowerBuildMission", "MaxCount", HSingleton<HMng>.I.InfoStageDataList[7].mission1.ToString(), "MudShooter", "3", "Build 3 MudShooter (Max Level)");
			sMissionInfo2 = SetMissionInfo("CrashMission", "UnTimeLimit", HSingleton<HMng>.I.InfoStageDataList[7].mission2.ToString(), "SeedShooter", "3", "Find 3 SeedShooter hidden in Structs");
			// CrashMission with TimeLimit inserts a seconds field after the count, giving seven
			// fields: kind, mode, value, target, count, seconds, text. A reader that took the text
			// as the sixth field would get "120" here.
			sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[7].mission3.ToString(), "StarAngel", "3" , "120", "Find 3 StarAngel hidden in Structs within 120 second");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage8", sStageInfo);

		sCreateTower = SetCreateTower("SeedShooter", "StarAngel", "DragoLarva", "LaserSkull");
		sWaveMaxCount = "20";
			sMissionInfo1 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[8].mission1.ToString(), "100", "SeedShooter", "Use SeedShooter to kill 100 monsters");
			sMissionInfo2 = SetMissionInfo("CrashMission", "UnTimeLimit", HSingleton<HMng>.I.InfoStageDataList[8].mission2.ToString(), "MudShooter", "8", "Find 8 MudShooter hidden in Structs");
			sMissionInfo3 = SetMissionInfo("CrashMission", "UnTimeLimit", HSingleton<HMng>.I.InfoStageDataList[8].mission3.ToString(), "windmill", "3", "Destroy 3 Windmill");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage9", sStageInfo);

		sCreateTower = SetCreateTower("SeedShooter", "WindBuster");
		sWaveMaxCount = "20";
			sMissionInfo1 = SetMissionInfo("TowerBuildMission", "MaxCount", HSingleton<HMng>.I.InfoStageDataList[9].mission1.ToString(), "WindBuster", "2", "Build 2 WindBuster (Max Level)");
			sMissionInfo2 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[9].mission2.ToString(), "80", "WindBuster", "Use WindBuster to kill 80 monsters");
			sMissionInfo3 = SetMissionInfo("CrashMission", "UnTimeLimit", HSingleton<HMng>.I.InfoStageDataList[9].mission3.ToString(), "HiddenTower", "6", "Find 6 hidden Tower in Structs");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage10", sStageInfo);

		// "RandomTower" goes into the tower list like any other name. Nothing here expands it, so
		// GetCreateTower(11) returns "RandomTower/" as stored.
		sCreateTower = SetCreateTower("RandomTower");
		sWaveMaxCount = "20";
		sMissionInfo1 = SetMissionInfo("TowerBuildMission", "MaxCount", HSingleton<HMng>.I.InfoStageDataList[10].mission1.ToString(), "SeedShooter", "6", "Build 6 SeedShooter (Max Level)");
		sMissionInfo2 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[10].mission2.ToString(), "90", "StarAngel", "Use StarAngel to kill 90 monsters");
		sMissionInfo3 = SetMissionInfo("TowerBuildMission", "MaxCount", HSingleton<HMng>.I.InfoStageDataList[10].mission3.ToString(), "WindBuster", "2", "Build 2 WindBuster (Max Level)");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage11", sStageInfo);
		
		sCreateTower = SetCreateTower("SeedShooter", "StarAngel", "LaserSkull", "WindBuster");
		sWaveMaxCount = "20";
		sMissionInfo1 = SetMissionInfo("TowerBuildMission", "MaxCount", HSingleton<HMng>.I.InfoStageDataList[11].mission1.ToString(), "LaserSkull", "8", "Build 8 LaserSkull (Max Level)");
		sMissionInfo2 = SetMissionInfo("TowerBuildMission", "MaxCount", HSingleton<HMng>.I.InfoStageDataList[11].mission2.ToString(), "WindBuster", "2", "Build 2 WindBuster (Max Level)");
		sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[11].mission3.ToString(), "mushroom", "2", "60", "Destroy 2 Mushroom within 60 second");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage12", sStageInfo);

		sCreateTower = SetCreateTower("SeedShooter", "MudShooter", "StarAngel", "WindBuster");
		sWaveMaxCount = "20";
		sMissionInfo1 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[12].mission1.ToString(), "WindBuster", "2", "Don't build WindBuster more than 2");
		sMissionInfo2 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[12].mission2.ToString(), "150", "StarAngel", "Use StarAngel to kill 150 monsters");
		sMissionInfo3 = SetMissionInfo("CrashMission", "UnTimeLimit", HSingleton<HMng>.I.InfoStageDataList[12].mission3.ToString(), "Money", "8", "Destroy 4 Small Purse and 4 Large Purse");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage13", sStageInfo);

		sCreateTower = SetCreateTower("MudShooter", "StarAngel", "DragoLarva", "LaserSkull", "WindBuster");
		// Wave counts are stored as text whatever their size. "150" here is returned by
		// GetWaveMaxCount exactly as written.
		sWaveMaxCount = "150";
		sMissionInfo1 = SetMissionInfo("CrashMission", "UnTimeLimit", HSingleton<HMng>.I.InfoStageDataList[13].mission1.ToString(), "SmallMoney", "2", "Destroy 2 Small Purse");
		sMissionInfo2 = SetMissionInfo("CrashMission", "UnTimeLimit", HSingleton<HMng>.I.InfoStageDataList[13].mission2.ToString(), "HiddenTower", "10", "Find 10 Tower hidden in Structs");
		sMissionInfo3 = SetMissionInfo("GetMoneyMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[18].mission3.ToString(), "3000", "120", "To earn 3000 Coin within 120 second");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage14", sStageInfo);

		sCreateTower = SetCreateTower("SeedShooter", "MudShooter", "StarAngel", "DragoLarva", "LaserSkull");
		sWaveMaxCount = "20";
		sMissionInfo1 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[14].mission1.ToString(), "SeedShooter", "4", "Don't build SeedShooter more than 4");
		sMissionInfo2 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[14].mission2.ToString(), "LaserSkull", "2", "Don't build LaserSkull more than 2");
		// The target "CrashObject" is a general object name, not a sprite name. The count 19 and
		// the 180 seconds fill the two numeric fields of the timed crash layout.
		sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[14].mission3.ToString(), "CrashObject", "19", "180", "Destroy 19 structs Structs within 180 second");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage15", sStageInfo);
		

		sCreateTower = SetCreateTower("DragoLarva", "GasTrooper", "LaserSkull");
		sWaveMaxCount = "20";
		sMissionInfo1 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[15].mission1.ToString(), "50", "GasTrooper", "Use GasTrooper to kill 50 monsters");
		sMissionInfo2 = SetMissionInfo("TowerBuildMission", "MaxCount", HSingleton<HMng>.I.InfoStageDataList[15].mission2.ToString(), "DragoLarva", "7", "Build 7 DragoLarva (Max Level)");
		sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[15].mission3.ToString(), "sandcastle", "3", "180", "Destroy 3 Sandcastle within 180 second");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage16", sStageInfo);

		sCreateTower = SetCreateTower("WindBuster", "MudShooter");
		sWaveMaxCount = "25";
		sMissionInfo1 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[16].mission1.ToString(), "30", "SeedShooter", "Use SeedShooter to kill 30 monsters");
		sMissionInfo2 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[16].mission2.ToString(), "WindBuster", "3", "Don't build WindBuster more than 3");
		sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[16].mission3.ToString(), "sandcastle", "2", "99", "Destroy 2 Sandcastle within 99 second");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage17", sStageInfo);

		// Nothing here checks that tower names used in missions also appear in the stage's tower
		// list or in sTowerNameInfoArray; each string goes into the record unchanged.
		sCreateTower = SetCreateTower("DragoLarva");
		sWaveMaxCount = "200";
		sMissionInfo1 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[17].mission1.ToString(), "30", "MudShooter", "Use MudShooter to kill 30 monsters");
		sMissionInfo2 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[17].mission2.ToString(), "DragoLarva", "6", "Don't build DragoLarva more than 6");
		sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[17].mission3.ToString(), "sandcastle", "3", "120","Destroy 3 Sandcastle within 120 second");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage18", sStageInfo);

		
		sCreateTower = SetCreateTower("MudShooter", "Firering", "DragoLarva");
		sWaveMaxCount = "20";
		sMissionInfo1 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[18].mission1.ToString(), "50", "DragoLarva", "Use DragoLarva to kill 50 monsters");
		sMissionInfo2 = SetMissionInfo("TowerBuildMission", "MaxCount", HSingleton<HMng>.I.InfoStageDataList[18].mission2.ToString(), "DragoLarva", "6", "Build 6 DragoLarva (Max Level)");
		sMissionInfo3 = SetMissionInfo("GetMoneyMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[18].mission3.ToString(), "1200", "99", "To earn 1200 Coin within 99 second");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage19", sStageInfo);
		
		sCreateTower = SetCreateTower("SeedShooter", "WindBuster", "Firering", "LaserSkull");
		sWaveMaxCount = "25";
		sMissionInfo1 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[19].mission1.ToString(), "100", "LaserSkull", "Use LaserSkull to kill 100 monsters");
		sMissionInfo2 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[19].mission2.ToString(), "Firering", "5", "Don't build Firering more than 5");
		sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[19].mission3.ToString(), "sandwall", "1", "240", "Destroy 1 Sandwall within 240 second");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage20", sStageInfo);

		sCreateTower = SetCreateTower("SeedShooter", "MudShooter", "StarAngel");
		sWaveMaxCount = "260";
		sMissionInfo1 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[20].mission1.ToString(), "30", "StarAngel", "Use StarAngel to kill 30 monsters");
		sMissionInfo2 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[20].mission2.ToString(), "SeedShooter", "1", "Don't build SeedShooter more than 1");
		sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[20].mission3.ToString(), "sandcastle", "4", "180", "Destroy 4 Sandcastles within 180 second");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage21", sStageInfo);

		sCreateTower = SetCreateTower("DragoLarva", "GasTrooper", "Firering");
		sWaveMaxCount = "30";
		sMissionInfo1 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[21].mission1.ToString(), "120", "DragoLarva", "Use DragoLarva to kill 120 monsters");
		sMissionInfo2 = SetMissionInfo("TowerBuildMission", "MaxCount", HSingleton<HMng>.I.InfoStageDataList[21].mission2.ToString(), "Firering", "4", "Build 4 Firering (Max Level)");
		sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[21].mission3.ToString(), "tube", "3", "99", "Destroy 3 Tubes within 180 second");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage22", sStageInfo);

		sCreateTower = SetCreateTower("SeedShooter", "StarAngel", "Thunderer");
		sWaveMaxCount = "20";
		sMissionInfo1 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[22].mission1.ToString(), "30", "StarAngel", "Use StarAngel to kill 30 monsters");
		sMissionInfo2 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[22].mission2.ToString(), "SeedShooter", "2", "Don't build SeedShooter more than 2");
		sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[22].mission3.ToString(), "sandcastle", "4", "120", "Destroy 4 Sandcastles within 120 second");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage23", sStageInfo);

		sCreateTower = SetCreateTower("Firering", "WindBuster", "Thunderer");
		sWaveMaxCount = "22";
		sMissionInfo1 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[23].mission1.ToString(), "30", "WindBuster", "Use WindBuster to kill 30 monsters");
		sMissionInfo2 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[23].mission2.ToString(), "Firering", "8", "Don't build Firering more than 8");
		// Stage24's third mission traced: GetMissionInfo(24, 2) returns
		// "CrashMission/TimeLimit/<value>/bucket/2/220/Destroy 2 Buckets within 220 second/".
		// Split('/') on that yields eight elements, the last one empty.
		sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[23].mission3.ToString(), "bucket", "2", "220", "Destroy 2 Buckets within 220 second");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage24", sStageInfo);

		sCreateTower = SetCreateTower("RandomTower");
		sWaveMaxCount = "25";
		sMissionInfo1 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[24].mission1.ToString(), "120", "Thunderer", "Use Thunderer to kill 120 monsters");
		sMissionInfo2 = SetMissionInfo("TowerBuildMission", "MaxCount", HSingleton<HMng>.I.InfoStageDataList[24].mission2.ToString(), "Firering", "6", "Build 6 Firering (Max Level)");
		sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[24].mission3.ToString(), "sandcastle", "1", "90", "Destroy 1 Sandcastle within 90 second");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage25", sStageInfo);
	

		sCreateTower = SetCreateTower("MudShooter", "LaserSkull", "Thunderer");
		sWaveMaxCount = "18";
		sMissionInfo1 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[25].mission1.ToString(), "90", "Thunderer", "Use Thunderer to kill 90 monsters");
		// A count of 0 with UnderCount is a real limit, forbidding the tower entirely as the text
		// says. It does not mean the value is missing.
		sMissionInfo2 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[25].mission2.ToString(), "MudShooter", "0", "Don't build MudShooter");
		sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[25].mission3.ToString(), "DragoLarva", "8", "70", "Find 8 hidden DragoLarvas in Structs within 70 second");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage26", sStageInfo);

		sCreateTower = SetCreateTower("LaserSeal", "WindBuster");
		sWaveMaxCount = "20";
		sMissionInfo1 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[26].mission1.ToString(), "130", "WindBuster", "Use WindBuster to kill 130 monsters");
		sMissionInfo2 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[26].mission2.ToString(), "WindBuster", "1", "Don't build WindBuster more than 1");
		sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[26].mission3.ToString(), "Thunderer", "2", "120", "Find 2 hidden Thunderer in Structs within 120 second");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage27", sStageInfo);
		
		sCreateTower = SetCreateTower("StarAngel");
		sWaveMaxCount = "100";
		sMissionInfo1 = SetMissionInfo("CrashMission", "UnTimeLimit", HSingleton<HMng>.I.InfoStageDataList[27].mission1.ToString(), "LaserSkull", "8", "Find 8 hidden LaserSkull in Structs.");
		sMissionInfo2 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[27].mission2.ToString(), "StarAngel", "2", "Don't build StarAngel more than 2");
		sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[27].mission3.ToString(), "LaserSeal", "12", "60", "Find 12 hidden LaserSeals in Structs within 60 second");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage28", sStageInfo);

		sCreateTower = SetCreateTower("LaserSkull", "GasTrooper", "Thunderer");
		// Some stages store "X" instead of a number as the wave count. The record keeps it as
		// text, and GetWaveMaxCount returns it unchanged.
		sWaveMaxCount = "X";
		// EveryKill drops the tower field and has five fields: kind, mode, value, count, text.
		// Compared with TowerKill, the display text moves from the sixth position to the fifth.
		sMissionInfo1 = SetMissionInfo("MonsterKillMission", "EveryKill", HSingleton<HMng>.I.InfoStageDataList[28].mission1.ToString(), "200", "Kill 200 Monsters");
		sMissionInfo2 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[28].mission2.ToString(), "LaserSeal", "3", "180", "Find 3 hidden LaserSeals in Structs within 180 second");
		sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit",	HSingleton<HMng>.I.InfoStageDataList[28].mission3.ToString(), "bucket", "3", "120", "Destroy 3 Buckets within 120 second");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage29", sStageInfo);
		
		sCreateTower = SetCreateTower("MudShooter", "Thunderer", "Firering", "LaserSeal");
		sWaveMaxCount = "19";
		sMissionInfo1 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[29].mission1.ToString(), "100", "Thunderer", "Use Thunderer to kill 100 monsters");
		// Target "All" takes a count and a time like any other timed crash target. Here the count
		// is 0 and the time is 350 seconds, both stored as given.
		sMissionInfo2 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[29].mission2.ToString(), "All", "0", "350", "Destroy all structs within 350 second");
		sMissionInfo3 = SetMissionInfo("GetMoneyMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[29].mission3.ToString(), "4000", "190", "To earn 4500 Coin within 190 second");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage30", sStageInfo);

		sCreateTower = SetCreateTower("SeedShooter", "MudShooter", "DragoLarva", "Frogger");
		sWaveMaxCount = "25";
		sMissionInfo1 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[30].mission2.ToString(), "DragoLarva", "2", "Don't build DragoLarva more than 2");
		sMissionInfo2 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[30].mission1.ToString(), "150", "Frogger", "Use Frogger to kill 150 monsters");
		sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[30].mission3.ToString(), "starcookie", "5", "150", "Destroy 5 Starcookies within 150 second");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage31", sStageInfo);
		
		// The tower list keeps the argument order, so Stage32's list begins
		// "StarAngel/WindBuster/" even though SeedShooter comes earlier in sTowerNameInfoArray.
		sCreateTower = SetCreateTower("StarAngel", "WindBuster", "Frogger", "SeedShooter", "LaserSeal");
		sWaveMaxCount = "25";
		sMissionInfo1 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[31].mission1.ToString(), "100", "SeedShooter", "Use SeedShooter to kill 100 monsters");
		sMissionInfo2 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[31].mission2.ToString(), "100", "LaserSeal", "Use LaserSeal to kill 100 monsters");
		sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[31].mission3.ToString(), "HiddenTower", "20", "150", "Find 20 hidden Tower in Structs within 60 second");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage32", sStageInfo);
		
		sCreateTower = SetCreateTower("WindBuster", "Frogger");
		sWaveMaxCount = "210";
		sMissionInfo1 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[32].mission1.ToString(), "Frogger", "2", "Don't build Frogger more than 2");
		sMissionInfo2 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[32].mission2.ToString(), "CrashObject", "10", "60","Destroy 10 structs within 60 second");
		sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[32].mission3.ToString(), "Thunderer", "6", "140", "Find 6 hidden Thunderer in Structs within 140 second");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage33", sStageInfo);

		sCreateTower = SetCreateTower("MudShooter", "WindBuster", "Thunderer", "Salamander");
		sWaveMaxCount = "25";
		sMissionInfo1 = SetMissionInfo("TowerBuildMission", "MaxCount", HSingleton<HMng>.I.InfoStageDataList[33].mission1.ToString(), "Salamander", "5", "Build 5 Salamander (Max Level)");
		sMissionInfo2 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[33].mission2.ToString(), "WindBuster", "0", "Don't build WindBuster");
		sMissionInfo3 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[33].mission3.ToString(), "140", "Salamander", "Use Salamander to kill 140 monsters");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage34", sStageInfo);

		sCreateTower = SetCreateTower("SeedShooter", "LaserSkull", "GasTrooper", "Salamander");
		sWaveMaxCount = "25";
		sMissionInfo1 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[34].mission1.ToString(), "Salamander", "2", "Don't build Salamander more than 2");
		sMissionInfo2 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[34].mission2.ToString(), "120", "Salamander", "Use Salamander to kill 120 monsters");
		sMissionInfo3 = SetMissionInfo("CrashMission", "UnTimeLimit", HSingleton<HMng>.I.InfoStageDataList[34].mission3.ToString(), "starcookie", "4", "Destroy 4 Starcookie");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage35", sStageInfo);

		sCreateTower = SetCreateTower("SeedShooter", "StarAngel", "LaserSkull", "Frogger");
		sWaveMaxCount = "39";
		sMissionInfo1 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[35].mission1.ToString(), "12", "StarAngel", "Use StarAngel to kill 12 monsters");
		sMissionInfo2 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[35].mission2.ToString(), "12", "Frogger", "Use Frogger to kill 12 monsters");
		sMissionInfo3 = SetMissionInfo("CrashMission", "UnTimeLimit", HSingleton<HMng>.I.InfoStageDataList[35].mission3.ToString(), "TimeUp", "5", "Find 5 hidden TimeUp item in Structs");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage36", sStageInfo);

		
		// Tower names and crash targets are case-sensitive strings: "Pumpkin" the tower here and
		// "pumpkin" the crash target in Stage5 are distinct values.
		sCreateTower = SetCreateTower("Pumpkin", "Frogger", "WindBuster");
		sWaveMaxCount = "20";
		sMissionInfo1 = SetMissionInfo("TowerBuildMission", "MaxCount", HSingleton<HMng>.I.InfoStageDataList[36].mission1.ToString(), "Pumpkin", "4", "Build 4 Pumpkin (Max Level)");
		sMissionInfo2 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[36].mission2.ToString(), "150", "Pumpkin", "Use Pumpkin to kill 150 monsters");
		sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[36].mission3.ToString(), "bean", "7", "120", "Destroy 7 Beans within 120 second");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage37", sStageInfo);

		sCreateTower = SetCreateTower("MudShooter", "LaserSeal", "Thunderer", "Pumpkin");
		sWaveMaxCount = "20";
		sMissionInfo1 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[37].mission1.ToString(), "LaserSeal", "2", "Don't build LaserSeal more than 2");
		sMissionInfo2 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[37].mission2.ToString(), "120", "Thunderer", "Use Thunderer to kill 120 monsters");
		sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[37].mission3.ToString(), "Money", "8", "260", "Destroy 4 Small Purse and 4 Large Purse");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage38", sStageInfo);

		sCreateTower = SetCreateTower("Firering", "LaserSeal", "GasTrooper", "Frogger", "Pumpkin");
		sWaveMaxCount = "20";
		sMissionInfo1 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[38].mission2.ToString(), "150", "SeedShooter", "Use SeedShooter to kill 150 monsters");
		sMissionInfo2 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[38].mission3.ToString(), "220", "Frogger", "Use Frogger to kill 220 monsters");
		sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[38].mission1.ToString(), "bean", "10", "240", "Destroy 10 Beans within 240 second");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage39", sStageInfo);
		
		sCreateTower = SetCreateTower("StarAngel", "GasTrooper", "Firering");
		sWaveMaxCount = "300";
		sMissionInfo1 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[39].mission1.ToString(), "Firering", "4", "Don't build Firering more than 4");
		sMissionInfo2 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[39].mission2.ToString(), "HiddenTower", "30", "220", "Find 30 hidden Tower in Structs within 220 second");
		// Money amounts are strings as well. "9999" here sits in the amount field and "120" in the
		// seconds field.
		sMissionInfo3 = SetMissionInfo("GetMoneyMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[39].mission3.ToString(), "9999", "120", "To earn 9999 Coin within 120 second");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage40", sStageInfo);
		
		sCreateTower = SetCreateTower("Spikefish", "SeedShooter", "MudShooter");
		sWaveMaxCount = "20";
		sMissionInfo1 = SetMissionInfo("TowerBuildMission", "MaxCount", HSingleton<HMng>.I.InfoStageDataList[40].mission1.ToString(), "Spikefish", "5", "Build 5 Spikefish (Max Level)");
		sMissionInfo2 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[40].mission2.ToString(), "80", "SeedShooter", "Use SeedShooter to kill 80 monsters");
		sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[40].mission3.ToString(), "bean", "11", "240", "Destroy 11 Beans within 240 second.");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage41", sStageInfo);

		// Six names give "Firering/Salamander/LaserSeal/Frogger/Pumpkin/Spikefish/", which
		// Split('/') turns into seven elements, the last one empty.
		sCreateTower = SetCreateTower("Firering", "Salamander", "LaserSeal", "Frogger", "Pumpkin", "Spikefish");
		sWaveMaxCount = "15";
		sMissionInfo1 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[41].mission1.ToString(), "LaserSeal", "0", "Don't build LaserSeal");
		sMissionInfo2 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[41].mission2.ToString(), "100", "Salamander", "Use Salamander to kill 100 monsters");
		sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[41].mission3.ToString(), "bean", "2", "150", "Destroy 2 Beans within 150 second");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage42", sStageInfo);
		

		sCreateTower = SetCreateTower("MudShooter", "WindBuster", "GasTrooper");
		sWaveMaxCount = "20";
		sMissionInfo1 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[42].mission1.ToString(), "GasTrooper", "0", "Don't build GasTrooper");
		sMissionInfo2 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[42].mission2.ToString(), "60", "Spikefish", "Use Spikefish to kill 60 monsters");
		sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[42].mission3.ToString(), "CrashObject", "30", "200", "Destroy 30 structs within 200 second");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage43", sStageInfo);

		sCreateTower = SetCreateTower("RandomTower");
		sWaveMaxCount = "20";
		sMissionInfo1 = SetMissionInfo("TowerBuildMission", "MaxCount", HSingleton<HMng>.I.InfoStageDataList[43].mission1.ToString(), "WindBuster", "3", "Build 3 WindBuster (Max Level)");
		sMissionInfo2 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[43].mission2.ToString(), "100", "Frogger", "Use Frogger to kill 100 monsters");
		sMissionInfo3 = SetMissionInfo("GetMoneyMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[43].mission3.ToString(), "12000", "240", "To earn 12000 Coin within 240 second");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage44", sStageInfo);
		
		sCreateTower = SetCreateTower("SeedShooter", "DragoLarva", "WindBuster", "Firering", "Pumpkin");
		sWaveMaxCount = "X";
		// Stage45 combines an "X" wave count with an EveryKill mission, so both its wave part and
		// its first mission use the less common forms a reader has to handle.
		sMissionInfo1 = SetMissionInfo("MonsterKillMission", "EveryKill", HSingleton<HMng>.I.InfoStageDataList[44].mission1.ToString(), "300", "Kill 300 monsters");
		sMissionInfo2 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[44].mission2.ToString(), "HiddenTower", "15", "200", "Find 15 hidden Towers in Structs within 200 second");
		sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[44].mission3.ToString(), "donut", "4", "200", "Destroy 4 Donuts within 200 second");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage45", sStageInfo);

		sCreateTower = SetCreateTower("SeedShooter", "WindBuster");
		sWaveMaxCount = "15";
		sMissionInfo1 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[45].mission2.ToString(), "240", "SeedShooter", "Use SeedShooter to kill 240 monsters");
		sMissionInfo2 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[45].mission2.ToString(), "200", "WindBuster", "Use WindBuster to kill 200 monsters");
		sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[45].mission3.ToString(), "bean", "6", "240", "Destroy 6 Beans within 240 second");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage46", sStageInfo);

		sCreateTower = SetCreateTower("Firering", "LaserSeal", "Spikefish");
		sWaveMaxCount = "20";
		sMissionInfo1 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[46].mission3.ToString(), "160", "LaserSeal", "Use LaserSeal to kill 160 monsters");
		sMissionInfo2 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[46].mission1.ToString(), "HiddenTower", "10", "160", "Find 10 hidden Towers in Structs within 160 second");
		// The target "Biscuits" is spelt as in Tile2x2SpriteName, including the capital B.
		sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[46].mission2.ToString(), "Biscuits", "2", "220", "Destroy 2 Biscuitss within 220 second");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage47", sStageInfo);

		sCreateTower = SetCreateTower("SeedShooter", "DragoLarva", "Frogger", "Pumpkin");
		sWaveMaxCount = "20";
		sMissionInfo1 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[47].mission2.ToString(), "30", "SeedShooter", "Use SeedShooter to kill 30 monsters");
		sMissionInfo2 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[47].mission1.ToString(), "HiddenTower", "16", "150", "Find 16 hidden Tower item in Structs within 150 second");
		sMissionInfo3 = SetMissionInfo("GetMoneyMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[47].mission3.ToString(), "20000", "120", "To earn 20000 Coin within 120 second");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage48", sStageInfo);

		sCreateTower = SetCreateTower("SeedShooter", "GasTrooper", "Salamander", "Thunderer", "Pumpkin", "Spikefish");
		sWaveMaxCount = "X";
			sMissionInfo1 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[48].mission1.ToString(), "GasTrooper", "2", "Don't build GasTrooper more than 2");
			sMissionInfo2 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[48].mission3.ToString(), "Money", "5", "420", "Destroy 5 Purses within 420 second");
			// The seconds field always holds seconds: "900" here, while the display text phrases
			// the same limit as 15 minutes.
			sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[48].mission3.ToString(), "Castle", "1", "900", "Destroy 1 Castle within 15 minute");
			sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage49", sStageInfo);
		
		sCreateTower = SetCreateTower("MudShooter", "Frogger", "Pumpkin", "Spikefish");
		sWaveMaxCount = "22";
		sMissionInfo1 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[49].mission1.ToString(), "MudShooter", "0", "Don't build MudShooter");
		sMissionInfo2 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[49].mission2.ToString(), "100", "Pumpkin", "Use Pumpkin to kill 100 monsters");
		sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[49].mission3.ToString(), "HiddenTower", "12", "300", "Find 12 hidden Towers in Structs within 300 second");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage50", sStageInfo);
		
		sCreateTower = SetCreateTower("WindBuster", "GasTrooper", "Firering", "LaserSeal", "Salamander");
		sWaveMaxCount = "16";
		sMissionInfo1 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[50].mission1.ToString(), "150", "Salamander", "Use Salamander to kill 150 monsters");
		sMissionInfo2 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[50].mission2.ToString(), "GasTrooper", "1", "Don't build GasTrooper more than 1");
		sMissionInfo3 = SetMissionInfo("GetMoneyMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[50].mission3.ToString(), "9000", "240", "To earn 9000 Coin within 240 second");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage51", sStageInfo);

		sCreateTower = SetCreateTower("LaserSkull", "DragoLarva", "Thunderer");
		sWaveMaxCount = "240";
		sMissionInfo1 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[51].mission1.ToString(), "20", "Salamander", "Use Salamander to kill 20 monsters");
		sMissionInfo2 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[51].mission2.ToString(), "LaserSkull", "1", "Don't build LaserSkull more than 1");
		// "Bomb" is another plain-string target. Its count of 1 and its 30 seconds go in the same
		// positions as the count and time for structs.
		sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[51].mission3.ToString(), "Bomb", "1", "30", "Find hidden Bomb in Structs within 30 second");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage52", sStageInfo);

		// The tower list has no length limit: seven names here, and Stage83 and Stage97 pass ten
		// and eleven.
		sCreateTower = SetCreateTower("SeedShooter", "WindBuster", "StarAngel", "Salamander", "Firering", "GasTrooper", "LaserSkull");
		sWaveMaxCount = "20";
		sMissionInfo1 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[52].mission2.ToString(), "GasTrooper", "1", "Don't build GasTrooper more than 1");
		sMissionInfo2 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[52].mission3.ToString(), "violin", "3", "140", "Destroy 3 Violins within 140 second");
		sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[52].mission3.ToString(), "All", "30", "320", "Destroy all structs within 320 second");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage53", sStageInfo);
		
		sCreateTower = SetCreateTower("WindBuster", "Thunderer", "GasTrooper", "StarAngel", "LaserSeal");
		sWaveMaxCount = "22";
		sMissionInfo1 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[53].mission1.ToString(), "150", "LaserSeal", "Use LaserSeal to kill 150 monsters");
		sMissionInfo2 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[53].mission2.ToString(), "GasTrooper", "1", "Don't build GasTrooper more than 1");
		sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[53].mission3.ToString(), "harp", "2", "300", "Destroy 2 Harps within 300 second");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage54", sStageInfo);
		
		sCreateTower = SetCreateTower("SeedShooter", "StarAngel", "LaserSkull", "DragoLarva", "Firering");
		sWaveMaxCount = "X";
		sMissionInfo1 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[54].mission1.ToString(), "50", "StarAngel", "Use StarAngel to kill 50 monsters");
		sMissionInfo2 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[54].mission2.ToString(), "Castle", "1", "900", "Destroy Castle within 15 minute");
		sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[54].mission3.ToString(), "All", "1", "400", "Destroy all structs within 400 second");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage55", sStageInfo);
		
		sCreateTower = SetCreateTower("SeedShooter");
		sWaveMaxCount = "100";
		sMissionInfo1 = SetMissionInfo("TowerBuildMission", "MaxCount", HSingleton<HMng>.I.InfoStageDataList[55].mission2.ToString(), "SeedShooter", "5", "Build 5 SeedShooter (Max Level)");
		sMissionInfo2 = SetMissionInfo("TowerBuildMission", "MaxCount", HSingleton<HMng>.I.InfoStageDataList[55].mission2.ToString(), "LaserSeal", "1", "Build 1 LaserSeal (Max Level)");
		sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[55].mission3.ToString(), "harp", "2", "20", "Destroy 2 Harp within 20 second");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage56", sStageInfo);
		
		sCreateTower = SetCreateTower("SeedShooter", "Thunderer", "Frogger");
		sWaveMaxCount = "20";
		sMissionInfo1 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[56].mission1.ToString(), "90", "Thunderer", "Use Thunderer to kill 90 monsters");
		sMissionInfo2 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[56].mission3.ToString(), "trumpet", "5", "200", "Destroy 5 Trumpet within 200 second");
		sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[56].mission3.ToString(), "All", "24", "240", "Destroy all structs within 240 second");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage57", sStageInfo);
		
		sCreateTower = SetCreateTower("SeedShooter", "GasTrooper", "Thunderer", "Firering", "Pumpkin", "StarAngel");
		sWaveMaxCount = "15";
		sMissionInfo1 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[57].mission2.ToString(), "GasTrooper", "2", "Don't build GasTrooper more than 2");
		sMissionInfo2 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[57].mission3.ToString(), "All", "17", "400", "Destroy all structs within 240 second");
		sMissionInfo3 = SetMissionInfo("GetMoneyMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[57].mission3.ToString(), "10000", "240", "To earn 10000 Coin within 240 second");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage58", sStageInfo);

		sCreateTower = SetCreateTower("SeedShooter", "WindBuster", "Frogger");
		sWaveMaxCount = "200";
		sMissionInfo1 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[58].mission1.ToString(), "70", "SeedShooter", "Use SeedShooter to kill 70 monsters");
		sMissionInfo2 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[58].mission1.ToString(), "50", "WindBuster", "Use WindBuster to kill 50 monsters");
		sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[58].mission3.ToString(), "All", "24", "200", "Destroy all structs within 200 second");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage59", sStageInfo);
		
		sCreateTower = SetCreateTower("Thunderer", "LaserSeal", "WindBuster", "DragoLarva");
		sWaveMaxCount = "X";
		sMissionInfo1 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[59].mission1.ToString(), "WindBuster", "1", "Don't build WindBuster more than 1");
		sMissionInfo2 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[59].mission2.ToString(), "Castle", "1", "720", "Destroy Castle within 12 minute");
		sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[59].mission3.ToString(), "violin", "4", "360", "Destroy 4 Violin within 360 second");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage60", sStageInfo);

		sCreateTower = SetCreateTower("WindBuster", "GasTrooper");
		sWaveMaxCount = "5";
		sMissionInfo1 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[60].mission1.ToString(), "50", "WindBuster", "Use WindBuster to kill 50 monsters");
		// A wave count of "5" and a "BigMoney" target with count 1 in 80 seconds. Both are stored
		// as strings in their fixed positions.
		sMissionInfo2 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[60].mission3.ToString(), "BigMoney", "1", "80", "Destroy 1 Large Purse within 80 second");		
		sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[60].mission3.ToString(), "All", "1", "150", "Destroy all structs within 150 second");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage61", sStageInfo);

		sCreateTower = SetCreateTower("RandomTower");
		sWaveMaxCount = "22";
		sMissionInfo1 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[61].mission1.ToString(), "90", "SeedShooter", "Use SeedShooter to kill 90 monsters");
		sMissionInfo2 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[61].mission1.ToString(), "60", "LaserSeal", "Use LaserSeal to kill 60 monsters");
		// "MiddleObject" is a further general target name, used with count 8 and 200 seconds in
		// the timed crash layout.
		sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[61].mission3.ToString(), "MiddleObject", "8", "200", "Destroy 8 Middle structs within 200 second");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage62", sStageInfo);
		
		sCreateTower = SetCreateTower("SeedShooter", "WindBuster", "DragoLarva", "Thunderer", "GasTrooper", "LaserSeal", "Salamander");
		sWaveMaxCount = "16";
		sMissionInfo1 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[62].mission1.ToString(), "50", "WindBuster", "Use WindBuster to kill 50 monsters");
		sMissionInfo2 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[62].mission1.ToString(), "150", "LaserSeal", "Use LaserSeal to kill 150 monsters");
		sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[62].mission3.ToString(), "All", "44", "200", "Destroy all structs within 200 second");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage63", sStageInfo);
		
		sCreateTower = SetCreateTower("Thunderer", "LaserSeal", "StarAngel", "Firering", "DragoLarva", "LaserSkull");
		sWaveMaxCount = "19";
		sMissionInfo1 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[63].mission1.ToString(), "90", "SeedShooter", "Use SeedShooter to kill 90 monsters");
		sMissionInfo2 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[63].mission3.ToString(), "All", "54", "280", "Destroy all structs within 280 second");
		sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[63].mission3.ToString(), "GasTrooper", "1", "30", "Find 1 hidden GasTrooper in Structs within 30 second");
		sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
		StageInfoDic.Add("Stage64", sStageInfo);

        
        sCreateTower = SetCreateTower("SeedShooter", "MudShooter", "DragoLarva", "Thunderer", "Spikefish", "Pumpkin");
        sWaveMaxCount = "15";
        sMissionInfo1 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[64].mission2.ToString(), "200", "DragoLarva", "Use DragoLarva to kill 200 monsters");
        // EveryKill can sit in any of the three mission slots. Here it is mission 2, so
        // GetMissionInfo(65, 1) returns the five-field form.
        sMissionInfo2 = SetMissionInfo("MonsterKillMission", "EveryKill", HSingleton<HMng>.I.InfoStageDataList[64].mission1.ToString(), "250", "Kill 250 monsters");
        sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[64].mission3.ToString(), "BigMoney", "2", "150", "Destroy 2 Large Purse within 150 second");
        sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
        StageInfoDic.Add("Stage65", sStageInfo);

        sCreateTower = SetCreateTower("SeedShooter", "GasTrooper", "DragoLarva", "Magneticker");
        sWaveMaxCount = "20";
        sMissionInfo1 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[65].mission1.ToString(), "SeedShooter", "0", "Don't build SeedShooter");
        sMissionInfo2 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[65].mission2.ToString(), "GasTrooper", "2", "Don't build GasTrooper more than 2");
        sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[65].mission3.ToString(), "All", "26", "200", "Destroy all structs within 200 second");
        sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
        StageInfoDic.Add("Stage66", sStageInfo);

        sCreateTower = SetCreateTower("SeedShooter", "GasTrooper", "DragoLarva", "Magneticker", "MudShooter", "LaserSkull");
        sWaveMaxCount = "25";
        sMissionInfo1 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[66].mission1.ToString(), "GasTrooper", "1", "Don't build GasTrooper more than 1");
        sMissionInfo2 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[66].mission3.ToString(), "HiddenTower", "7", "130", "Find 7 hidden Tower in Structs within 130 second");
        // "pumpkinface" is spelt as in Tile2x2SpriteName's fifth row.
        sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[66].mission3.ToString(), "pumpkinface" , "2", "65", "Destroy 2 Pumpkinface within 65 second");
        sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
        StageInfoDic.Add("Stage67", sStageInfo);

        sCreateTower = SetCreateTower("DragoLarva", "StarAngel", "WindBuster");
        sWaveMaxCount = "22";
        sMissionInfo1 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[67].mission1.ToString(), "DragoLarva", "4", "Don't build DragoLarva more than 4");
        sMissionInfo2 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[67].mission2.ToString(), "WindBuster", "3", "Don't build WindBuster more than 3");
        sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[67].mission3.ToString(), "HiddenTower", "4", "110", "Find 4 hidden Tower in Structs within 110 second");
        sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
        StageInfoDic.Add("Stage68", sStageInfo);
        

        sCreateTower = SetCreateTower("SeedShooter", "GasTrooper", "DragoLarva", "StarAngel", "MudShooter", "LaserSkull");
        sWaveMaxCount = "16";
        sMissionInfo1 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[68].mission1.ToString(), "80", "SeedShooter", "Use SeedShooter to kill 80 monsters");
        sMissionInfo2 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[68].mission3.ToString(), "BigMoney", "1", "150", "Destroy 1 Large Purse within 150 second");
        sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[68].mission3.ToString(), "All", "11", "290", "Destroy all structs within 290 second");
        sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
        StageInfoDic.Add("Stage69", sStageInfo);

        sCreateTower = SetCreateTower("SeedShooter", "WindBuster", "DragoLarva", "Salamander", "LaserSkull");
        sWaveMaxCount = "20";
        sMissionInfo1 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[69].mission1.ToString(), "SeedShooter", "0", "Don't build SeedShooter");
        sMissionInfo2 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[69].mission2.ToString(), "GasTrooper", "1", "120", "Find 1 hidden GasTrooper in Structs within 120 second");
        sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[69].mission3.ToString(), "All", "33", "180", "Destroy all structs within 180 second");
        sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
        StageInfoDic.Add("Stage70", sStageInfo);
        
        
        sCreateTower = SetCreateTower("SeedShooter", "Frogger", "DragoLarva", "MudShooter", "StarAngel");
        sWaveMaxCount = "20";
        sMissionInfo1 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[70].mission1.ToString(), "MudShooter", "3", "Don't build MudShooter more than 3");
        sMissionInfo2 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[70].mission2.ToString(), "80", "StarAngel", "Use StarAngel to kill 80 monsters");
        sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[70].mission3.ToString(), "All", "0", "260", "Destroy all structs within 260 second");
        sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
        StageInfoDic.Add("Stage71", sStageInfo);

        // Stage72 pairs an "X" wave count with a 900-second "Castle" mission in the third slot,
        // which GetMissionInfo(72, 2) returns.
        sCreateTower = SetCreateTower("LaserSkull", "GasTrooper", "Magneticker", "Salamander", "Thunderer");
        sWaveMaxCount = "X";
        sMissionInfo1 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[71].mission1.ToString(), "Salamander", "6", "Don't build Salamander more than 6");
        sMissionInfo2 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[71].mission2.ToString(), "lamp", "6", "210", "Destroy 6 Lamps within 210 second");
        sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[71].mission3.ToString(), "Castle", "1", "900", "Destroy Castle within 15 minute");
        sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
        StageInfoDic.Add("Stage72", sStageInfo);
        
        sCreateTower = SetCreateTower("Frogger", "Salamander", "Firering");
        sWaveMaxCount = "150";
        sMissionInfo1 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[72].mission1.ToString(), "10", "LaserSkull", "Use LaserSkull to kill 10 monsters");
        sMissionInfo2 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[72].mission3.ToString(), "Bomb", "3", "30", "Find 3 hidden Bomb in Structs within 30 second");
        sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[72].mission3.ToString(), "HiddenTower", "6", "99", "Find 6 hidden Tower in Structs within 99 second");
        sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
        StageInfoDic.Add("Stage73", sStageInfo);

        sCreateTower = SetCreateTower("LaserSkull", "GasTrooper", "Magneticker", "Salamander", "Thunderer");
        sWaveMaxCount = "20";
        sMissionInfo1 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[73].mission1.ToString(), "GasTrooper", "0", "Don't build GasTrooper");
        sMissionInfo2 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[73].mission2.ToString(), "100", "Thunderer", "Use Thunderer to kill 100 monsters");
        sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[73].mission3.ToString(), "sickle", "5", "200", "Destroy 5 Sickles within 200 second");
        sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
        StageInfoDic.Add("Stage74", sStageInfo);

        sCreateTower = SetCreateTower("SeedShooter", "StarAngel", "WindBuster", "Thunderer");
        sWaveMaxCount = "X";
        sMissionInfo1 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[74].mission1.ToString(), "300", "SeedShooter", "Use SeedShooter to kill 300 monsters");
        sMissionInfo2 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[74].mission2.ToString(), "cross", "3", "160", "Destroy 3 Crosses within 160 second");
        sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[74].mission3.ToString(), "Castle", "1", "900", "Destroy Castle within 15 minute");
        sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
        StageInfoDic.Add("Stage75", sStageInfo);
        
        sCreateTower = SetCreateTower("RandomTower");
        sWaveMaxCount = "20";
        sMissionInfo1 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[75].mission1.ToString(), "80", "Salamander", "Use Salamander to kill 80 monsters");
        sMissionInfo2 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[75].mission2.ToString(), "Salamander", "2", "200", "Find 2 hidden Salamander in Structs within 200 second");
        sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[75].mission3.ToString(), "lamp", "2", "75", "Destroy 2 Lamps within 75 second");
        sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
        StageInfoDic.Add("Stage76", sStageInfo);

        sCreateTower = SetCreateTower("SeedShooter", "DragoLarva", "GasTrooper", "Magneticker");
        sWaveMaxCount = "20";
        sMissionInfo1 = SetMissionInfo("TowerBuildMission", "MaxCount", HSingleton<HMng>.I.InfoStageDataList[76].mission1.ToString(), "Magneticker", "4", "Build 4 Magneticker (Max Level)");
        sMissionInfo2 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[76].mission2.ToString(), "8", "Frogger", "Find 8 Frogger hidden in Structs");
        sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[76].mission3.ToString(), "TimeUp", "9", "130", "Find 9 hidden TimeUp items in Structs within 130 second");
        sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
        StageInfoDic.Add("Stage77", sStageInfo);

        sCreateTower = SetCreateTower("SeedShooter", "MudShooter", "StarAngel", "Thunderer", "Magneticker", "Firering");
        sWaveMaxCount = "19";
        sMissionInfo1 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[77].mission1.ToString(), "MudShooter", "2", "Don't build MudShooter more than 2");
        sMissionInfo2 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[77].mission2.ToString(), "All", "0", "250", "Destroy all structs within 250 second");
        sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[77].mission3.ToString(), "pumpkinface", "1", "130", "Destroy 1 Pumpkinface within 130 second");
        sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
        StageInfoDic.Add("Stage78", sStageInfo);

        sCreateTower = SetCreateTower("DragoLarva", "GasTrooper", "LaserSkull", "WindBuster");
        sWaveMaxCount = "X";
        sMissionInfo1 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[78].mission1.ToString(), "150", "LaserSkull", "Use LaserSkull to kill 150 monsters");
        sMissionInfo2 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[78].mission2.ToString(), "GasTrooper", "0", "Don't build GasTrooper");
        sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[78].mission3.ToString(), "All", "33", "300", "Destroy all structs within 300 second");
        sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
        StageInfoDic.Add("Stage79", sStageInfo);

        sCreateTower = SetCreateTower("DragoLarva", "Salamander", "LaserSkull", "WindBuster", "LaserSeal");
        sWaveMaxCount = "20";
        sMissionInfo1 = SetMissionInfo("TowerBuildMission", "MaxCount", HSingleton<HMng>.I.InfoStageDataList[79].mission1.ToString(), "Salamander", "10", "Build 10 Salamander (Max Level)");
        sMissionInfo2 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[79].mission2.ToString(), "90", "LaserSeal", "Use LaserSeal to kill 90 monsters");
        sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[79].mission3.ToString(), "All", "7", "100", "Destroy all structs within 100 second");
        sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
        StageInfoDic.Add("Stage80", sStageInfo);

        sCreateTower = SetCreateTower("WindBuster", "Salamander", "GasTrooper", "Pumpkin", "Frogger");
        sWaveMaxCount = "18";
        sMissionInfo1 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[80].mission1.ToString(), "70", "WindBuster", "Use WindBuster to kill 70 monsters");
        sMissionInfo2 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[80].mission2.ToString(), "GasTrooper", "1", "Don't build GasTrooper more than 1");
        // "brownplanet" matches the spelling in Tile2x2SpriteName's sixth row, while the display
        // text capitalises it differently.
        sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[80].mission3.ToString(), "brownplanet", "2", "210", "Destroy 2 BrownPlanets within 210 second");
        sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
        StageInfoDic.Add("Stage81", sStageInfo);

        
        // "Creamer" is the last entry of sTowerNameInfoArray, and this is the first stage list in
        // the method that includes it.
        sCreateTower = SetCreateTower("SeedShooter", "StarAngel", "LaserSkull", "LaserSeal", "Frogger", "Magneticker", "Creamer");
        sWaveMaxCount = "20";
        sMissionInfo1 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[81].mission1.ToString(), "100", "StarAngel", "Use StarAngel to kill 100 monsters");
        sMissionInfo2 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[81].mission2.ToString(), "Creamer", "2", "Don't build Creamer more than 2");
        sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[81].mission3.ToString(), "All", "30", "320", "Destroy all structs within 320 second");
        sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
        StageInfoDic.Add("Stage82", sStageInfo);
        
        // Ten names give a list with ten slashes, and Split('/') on it yields eleven elements, the
        // last one empty.
        sCreateTower = SetCreateTower("SeedShooter", "MudShooter", "DragoLarva", "LaserSkull", "Thunderer", "Pumpkin", "Salamander", "Firering", "WindBuster", "GasTrooper");
        sWaveMaxCount = "19";
        sMissionInfo1 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[82].mission1.ToString(), "10", "Thunderer", "Use Thunderer to kill 10 monsters");
        sMissionInfo2 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[82].mission2.ToString(), "GasTrooper", "1", "Don't build GasTrooper more than 1");
        sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[82].mission3.ToString(), "All", "15", "240", "Destroy all structs within 240 second");
        sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
        StageInfoDic.Add("Stage83", sStageInfo);
        
        sCreateTower = SetCreateTower("SeedShooter", "StarAngel", "LaserSkull", "LaserSeal", "Salamander", "GasTrooper", "Frogger", "Spikefish");
        sWaveMaxCount = "18";
        sMissionInfo1 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[83].mission3.ToString(), "180", "Spikefish", "Use Spikefish to kill 180 monsters");
        sMissionInfo2 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[83].mission2.ToString(), "GasTrooper", "1", "Don't build GasTrooper more than 1");
        sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[83].mission1.ToString(), "bluehole", "4", "230", "Destroy 4 Blueholes within 230 second");
        sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
        StageInfoDic.Add("Stage84", sStageInfo);

        sCreateTower = SetCreateTower("SeedShooter", "DragoLarva", "LaserSkull", "Firering", "LaserSeal", "Pumpkin", "Magneticker", "Creamer");
        sWaveMaxCount = "X";
        sMissionInfo1 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[84].mission1.ToString(), "20", "Creamer", "Use Creamer to kill 20 monsters");
        sMissionInfo2 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[84].mission2.ToString(), "brownplanet", "7", "210", "Destroy 7 Brwonplanets within 210 second");
        sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[84].mission3.ToString(), "Castle", "1", "800", "Destroy Castle within 800 second");
        sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
        StageInfoDic.Add("Stage85", sStageInfo);

        sCreateTower = SetCreateTower("SeedShooter", "MudShooter");
        sWaveMaxCount = "18";
        sMissionInfo1 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[85].mission1.ToString(), "100", "SeedShooter", "Use SeedShooter to kill 100 monsters");
        sMissionInfo2 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[85].mission2.ToString(), "Salamander", "4", "160", "Find 4 hidden Salamander in Structs within 160 second");
        sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[85].mission3.ToString(), "bluehole", "8", "180", "Destroy 8 Blueholes within 180 second");
        sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
        StageInfoDic.Add("Stage86", sStageInfo);
        
        sCreateTower = SetCreateTower("Magneticker", "Creamer", "WindBuster");
        sWaveMaxCount = "18";
        sMissionInfo1 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[86].mission3.ToString(), "brownplanet", "2", "260", "Destroy 2 Brownplanets within 260 second");
        sMissionInfo2 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[86].mission2.ToString(), "Spikefish", "2", "200", "Find 2 hidden Spikefish in Structs within 200 second");
        sMissionInfo3 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[86].mission1.ToString(), "40", "Magneticker", "Use Magneticker to kill 40 monsters");
        sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
        StageInfoDic.Add("Stage87", sStageInfo);
        
        sCreateTower = SetCreateTower("LaserSkull", "Spikefish", "Pumpkin");
        sWaveMaxCount = "240";
        sMissionInfo1 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[87].mission1.ToString(), "LaserSkull", "3", "Don't build LaserSkull more than 3");
        sMissionInfo2 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[87].mission2.ToString(), "bluehole", "2", "80", "Destroy 2 Blueholes within 80 second");
        sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[87].mission3.ToString(), "All", "21", "150", "Destroy all structs within 150 second");
        sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
        StageInfoDic.Add("Stage88", sStageInfo);
        
        sCreateTower = SetCreateTower("Frogger", "Spikefish", "SeedShooter");
        sWaveMaxCount = "19";
        sMissionInfo1 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[88].mission1.ToString(), "Frogger", "1", "Don't build Frogger more than 1");
        sMissionInfo2 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[88].mission2.ToString(), "Salamander", "2", "210", "Find 2 hidden Salamander in Structs within 210 second");
        sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[88].mission3.ToString(), "All", "26", "290", "Destroy all structs within 290 second");
        sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
        StageInfoDic.Add("Stage89", sStageInfo);
        
        sCreateTower = SetCreateTower("DragoLarva", "LaserSkull", "Magneticker", "StarAngel");
        sWaveMaxCount = "25";
        sMissionInfo1 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[89].mission1.ToString(), "DragoLarva", "4", "Don't build DragoLarva more than 4");
        // "strawberry" matches the first column of Tile1x1SpriteName's sixth row.
        sMissionInfo2 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[89].mission2.ToString(), "strawberry", "5", "110", "Destroy 5 Strawberry within 110 second");
        sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[89].mission3.ToString(), "All", "31", "400", "Destroy all structs within 400 second");
        sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
        StageInfoDic.Add("Stage90", sStageInfo);

        sCreateTower = SetCreateTower("MudShooter", "GasTrooper", "WindBuster");
        sWaveMaxCount = "19";
        sMissionInfo1 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[90].mission1.ToString(), "60", "Thunderer", "Use Thunderer to kill 60 monsters");
        sMissionInfo2 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[90].mission2.ToString(), "bluemoon", "1", "150", "Destroy 1 Bluemoons within 150 second");
        sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[90].mission3.ToString(), "All", "31", "300", "Destroy all structs within 300 second");
        sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
        StageInfoDic.Add("Stage91", sStageInfo);
        
        sCreateTower = SetCreateTower("SeedShooter", "GasTrooper", "LaserSkull", "Spikefish", "Salamander", "Pumpkin", "Thunderer", "Firering");
        sWaveMaxCount = "18";
        sMissionInfo1 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[91].mission1.ToString(), "GasTrooper", "1", "Don't build GasTrooper more than 1");
        sMissionInfo2 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[91].mission2.ToString(), "BigMoney", "4", "100", "Destroy 4 Large purse within 100 second");
        sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[91].mission3.ToString(), "All", "41", "240", "Destroy all structs within 240 second");
        sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
        StageInfoDic.Add("Stage92", sStageInfo);
        
        sCreateTower = SetCreateTower("RandomTower");
        sWaveMaxCount = "X";
        // A stage can combine a "RandomTower" list, an "X" wave count and an EveryKill first
        // mission, so all three parts may need special handling by one reader.
        sMissionInfo1 = SetMissionInfo("MonsterKillMission", "EveryKill", HSingleton<HMng>.I.InfoStageDataList[92].mission1.ToString(), "300", "Kill 300 Monsterss");
        sMissionInfo2 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[92].mission2.ToString(), "Bomb", "1", "60", "Find 1 hidden Bomb in Structs within 60 second");
        sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[92].mission3.ToString(), "chocoplanet", "1", "220", "Destroy 1 Chocoplanets within 220 second");
        sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
        StageInfoDic.Add("Stage93", sStageInfo);
        
        sCreateTower = SetCreateTower("LaserSeal", "Firering", "WindBuster");
        sWaveMaxCount = "13";
        sMissionInfo1 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[93].mission1.ToString(), "40", "SeedShooter", "Use SeedShooter to kill 40 monsters");
        sMissionInfo2 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[93].mission2.ToString(), "Bomb", "5", "60", "Find 5 hidden Bomb in Structs within 60 second");
        sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[93].mission3.ToString(), "All", "48", "180", "Destroy all structs within 180 second");
        sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
        StageInfoDic.Add("Stage94", sStageInfo);
        
        sCreateTower = SetCreateTower("Pumpkin", "SeedShooter");
        sWaveMaxCount = "200";
        sMissionInfo1 = SetMissionInfo("MonsterKillMission", "TowerKill", HSingleton<HMng>.I.InfoStageDataList[94].mission1.ToString(), "5", "SeedShooter", "Use SeedShooter to kill 5 monsters");
        sMissionInfo2 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[94].mission2.ToString(), "brownplanet", "4", "80", "Destroy 4 Brownplanets within 80 second");
        sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[94].mission3.ToString(), "HiddenTower", "16", "80", "Find 16 hidden Towers in Structs within 80 second");
        sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
        StageInfoDic.Add("Stage95", sStageInfo);
        
        sCreateTower = SetCreateTower("SeedShooter", "DragoLarva", "Salamander", "Magneticker");
        sWaveMaxCount = "20";
        sMissionInfo1 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[95].mission1.ToString(), "DragoLarva", "5", "Don't build DragoLarva more than 5");
        sMissionInfo2 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[95].mission2.ToString(), "GasTrooper", "2", "60", "Find 2 hidden GasTrooper in Structs within 60 second");
        sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[95].mission3.ToString(), "strawberry", "5", "210", "Destroy 5 Strawberries within 210 second");
        sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
        StageInfoDic.Add("Stage96", sStageInfo);
        
        // Eleven names is the longest tower list in this method.
        sCreateTower = SetCreateTower("SeedShooter", "MudShooter", "DragoLarva", "LaserSkull", "WindBuster", "GasTrooper", "Salamander", "Firering", "Frogger", "Pumpkin", "Spikefish");
        sWaveMaxCount = "18";
        sMissionInfo1 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[96].mission1.ToString(), "DragoLarva", "2", "Don't build DragoLarva more than 2");
        sMissionInfo2 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[96].mission2.ToString(), "Bomb", "1", "90", "Find 1 hidden Bomb in Structs within 90 second");
        sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[96].mission3.ToString(), "strawberry", "12", "200", "Destroy 12 Strawberries within 200 second");
        sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
        StageInfoDic.Add("Stage97", sStageInfo);
        
        sCreateTower = SetCreateTower("SeedShooter");
        sWaveMaxCount = "19";
        sMissionInfo1 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[97].mission1.ToString(), "SeedShooter", "5", "Don't build SeedShooter more than 5");
        sMissionInfo2 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[97].mission3.ToString(), "Bomb", "1", "130", "Find 1 hidden Bomb in Structs within 130 second");
        sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[97].mission3.ToString(), "brownplanet", "4", "220", "Destroy 4 Brownplanets within 220 second");
        sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
        StageInfoDic.Add("Stage98", sStageInfo);

        sCreateTower = SetCreateTower("SeedShooter", "StarAngel", "LaserSkull", "WindBuster", "GasTrooper", "Thunderer");
        sWaveMaxCount = "X";
        sMissionInfo1 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[98].mission1.ToString(), "GasTrooper", "1", "Don't build GasTrooper more than 1");
        sMissionInfo2 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[98].mission2.ToString(), "strawberry", "7", "300", "Destroy 7 Strawberries within 300 second");
        // At 1500 seconds, this is the longest time limit stored by this method.
        sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[98].mission3.ToString(), "Castle", "1", "1500", "Destroy Castle within 25 minute");
        sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
        StageInfoDic.Add("Stage99", sStageInfo);

        
        sCreateTower = SetCreateTower("SeedShooter", "Thunderer", "Firering", "LaserSeal", "Salamander", "Pumpkin", "Creamer");
        sWaveMaxCount = "15";
        sMissionInfo1 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[99].mission1.ToString(), "SeedShooter", "0", "Don't build SeedShooter");
        sMissionInfo2 = SetMissionInfo("TowerBuildMission", "UnderCount", HSingleton<HMng>.I.InfoStageDataList[99].mission2.ToString(), "Salamander", "9", "Don't build Salamander more than 9");
        sMissionInfo3 = SetMissionInfo("CrashMission", "TimeLimit", HSingleton<HMng>.I.InfoStageDataList[99].mission3.ToString(), "BigMoney", "1", "45", "Destroy 1 Large purse within 45 second");
        sStageInfo = MakeStageInfo(sCreateTower, sWaveMaxCount, sMissionInfo1, sMissionInfo2, sMissionInfo3);
        // The last Add. After a complete run the dictionary holds exactly 100 records, Stage1 to
        // Stage100, and any higher stage number makes the getters throw KeyNotFoundException.
        StageInfoDic.Add("Stage100", sStageInfo);
	}

	/// <summary>
	/// Builds a smaller set, Stage1 to Stage15, that needs no HMng data: every mission's third
	/// field is the literal "5" and every display text is the same sentence. It clears the
	/// dictionary first, so calling it after CreateStage removes Stage16 onward, and lookups of
	/// those stages then throw KeyNotFoundException.
	/// </summary>
	public void CreateGuestStage()
	{
		// Clears for the same reason as CreateStage: it avoids duplicate-key exceptions from Add
		// whichever builder ran before.
		StageInfoDic.Clear();
		// The parts are built inline as MakeStageInfo arguments. The resulting layout matches
		// CreateStage's (tower list, wave count, three missions), so the same getters read both
		// sets.
		string sStageInfo = MakeStageInfo(SetCreateTower("SeedShooter"), "15", SetMissionInfo("TowerBuildMission", "MaxCount", "5", "SeedShooter", "5", "This is MissionText"), 
		                                  SetMissionInfo("MonsterKillMission", "TowerKill", "5", "50", "SeedShooter", "This is MissionText"), 
		                                  SetMissionInfo("CrashMission", "UnTimeLimit", "5", "mushroom", "1", "This is MissionText"));
		StageInfoDic.Add("Stage1", sStageInfo);

		sStageInfo = MakeStageInfo(SetCreateTower("SeedShooter", "MudShooter"), "20", SetMissionInfo("TowerBuildMission", "MaxCount", "5", "MudShooter", "1", "This is MissionText"), 
		                                  SetMissionInfo("MonsterKillMission", "TowerKill", "5", "50", "SeedShooter", "This is MissionText"), 
		                                  SetMissionInfo("CrashMission", "UnTimeLimit", "5", "mushroom", "2", "This is MissionText"));
		StageInfoDic.Add("Stage2", sStageInfo);
		
		sStageInfo = MakeStageInfo(SetCreateTower("MudShooter", "StarAngel"), "20", SetMissionInfo("TowerBuildMission", "MaxCount", "5", "StarAngel", "6", "This is MissionText"), 
		                                  SetMissionInfo("TowerBuildMission", "MaxCount", "5", "MudShooter", "2", "This is MissionText"), 
		                                  SetMissionInfo("CrashMission", "UnTimeLimit", "5", "picket", "2", "This is MissionText"));
		StageInfoDic.Add("Stage3", sStageInfo);
		
		sStageInfo = MakeStageInfo(SetCreateTower("SeedShooter", "MudShooter", "StarAngel"), "25", SetMissionInfo("TowerBuildMission", "MaxCount", "5", "StarAngel", "7", "This is MissionText"), 
		                                  SetMissionInfo("MonsterKillMission", "TowerKill", "5", "80", "SeedShooter", "This is MissionText"), 
		                                  SetMissionInfo("CrashMission", "UnTimeLimit", "5", "picket", "4", "This is MissionText"));
		StageInfoDic.Add("Stage4", sStageInfo);
		
		sStageInfo = MakeStageInfo(SetCreateTower("SeedShooter", "DragoLarva"), "20", SetMissionInfo("TowerBuildMission", "MaxCount", "5", "SeedShooter", "2", "This is MissionText"), 
		                                  SetMissionInfo("CrashMission", "UnTimeLimit", "5", "pumpkin", "2", "This is MissionText"), 
		                                  SetMissionInfo("CrashMission", "UnTimeLimit", "5", "HiddenTower", "3", "This is MissionText"));
		StageInfoDic.Add("Stage5", sStageInfo);
		
		sStageInfo = MakeStageInfo(SetCreateTower("SeedShooter", "MudShooter", "StarAngel", "DragoLarva"), "30", SetMissionInfo("TowerBuildMission", "UnderCount", "5", "DragoLarva", "4", "This is MissionText"), 
		                                  SetMissionInfo("MonsterKillMission", "TowerKill", "5", "100", "StarAngel", "This is MissionText"), 
		                                  SetMissionInfo("CrashMission", "UnTimeLimit", "5", "mushroom", "6", "This is MissionText"));
		StageInfoDic.Add("Stage6", sStageInfo);
		
		sStageInfo = MakeStageInfo(SetCreateTower("SeedShooter", "LaserSkull"), "25", SetMissionInfo("TowerBuildMission", "MaxCount", "5", "LaserSkull", "6", "This is MissionText"), 
		                                  SetMissionInfo("CrashMission", "UnTimeLimit", "5", "acorn", "8", "This is MissionText"), 
		                                  SetMissionInfo("GetMoneyMission", "TimeLimit", "5", "2000", "120", "This is MissionText"));
		StageInfoDic.Add("Stage7", sStageInfo);
		
		// The third mission here uses the seven-field timed crash layout, with "120" in the
		// seconds field and the fixed "5" as its value.
		sStageInfo = MakeStageInfo(SetCreateTower("MudShooter", "DragoLarva", "LaserSkull"), "25", SetMissionInfo("TowerBuildMission", "MaxCount", "5", "MudShooter", "3", "This is MissionText"), 
		                                  SetMissionInfo("CrashMission", "UnTimeLimit", "5", "eggplant", "3", "This is MissionText"), 
		                                  SetMissionInfo("CrashMission", "TimeLimit", "5", "SeedShooter", "3", "120", "This is MissionText"));
		StageInfoDic.Add("Stage8", sStageInfo);
		
		sStageInfo = MakeStageInfo(SetCreateTower("SeedShooter", "StarAngel", "DragoLarva", "LaserSkull"), "20", SetMissionInfo("TowerBuildMission", "MaxCount", "5", "MudShooter", "2", "This is MissionText"), 
		                                  SetMissionInfo("CrashMission", "UnTimeLimit", "5", "SeedShooter", "8", "This is MissionText"), 
		                                  SetMissionInfo("CrashMission", "UnTimeLimit", "5", "windmill", "3", "This is MissionText"));
		StageInfoDic.Add("Stage9", sStageInfo);
		
		sStageInfo = MakeStageInfo(SetCreateTower("SeedShooter", "WindBuster"), "20", SetMissionInfo("TowerBuildMission", "MaxCount", "5", "WindBuster", "2", "This is MissionText"), 
		                                  SetMissionInfo("MonsterKillMission", "TowerKill", "5", "80", "WindBuster", "This is MissionText"), 
		                                  SetMissionInfo("CrashMission", "UnTimeLimit", "5", "HiddenTower", "6", "This is MissionText"));
		StageInfoDic.Add("Stage10", sStageInfo);
		
		// "RandomTower" again stands alone in the list, so GetCreateTower(11) returns
		// "RandomTower/" for the guest set too.
		sStageInfo = MakeStageInfo(SetCreateTower("RandomTower"), "20", SetMissionInfo("TowerBuildMission", "MaxCount", "5", "SeedShooter", "6", "This is MissionText"), 
		                                  SetMissionInfo("MonsterKillMission", "TowerKill", "5", "90", "StarAngel", "This is MissionText"), 
		                                  SetMissionInfo("TowerBuildMission", "MaxCount", "5", "WindBuster", "2", "This is MissionText"));
		StageInfoDic.Add("Stage11", sStageInfo);

		// The timed crash layout applies unchanged in the guest set, with "60" in the seconds
		// field before the display text.
		sStageInfo = MakeStageInfo(SetCreateTower("SeedShooter", "StarAngel", "LaserSkull", "WindBuster"), "20", SetMissionInfo("TowerBuildMission", "MaxCount", "5", "LaserSkull", "8", "This is MissionText"), 
		                                  SetMissionInfo("TowerBuildMission", "MaxCount", "5", "WindBuster", "2", "This is MissionText"), 
		                                  SetMissionInfo("CrashMission", "TimeLimit", "5", "mushroom", "2", "60", "This is MissionText"));
		StageInfoDic.Add("Stage12", sStageInfo);

		sStageInfo = MakeStageInfo(SetCreateTower("SeedShooter", "MudShooter", "StarAngel", "WindBuster"), "20", SetMissionInfo("TowerBuildMission", "UnderCount", "5", "WindBuster", "2", "This is MissionText"), 
		                                  SetMissionInfo("MonsterKillMission", "TowerKill", "5", "150", "StarAngel", "This is MissionText"), 
		                                  SetMissionInfo("CrashMission", "UnTimeLimit", "5", "Money", "8", "This is MissionText"));
		StageInfoDic.Add("Stage13", sStageInfo);

		sStageInfo = MakeStageInfo(SetCreateTower("MudShooter", "StarAngel", "DragoLarva", "LaserSkull", "WindBuster"), "150", SetMissionInfo("CrashMission", "UnTimeLimit", "5", "SmallMoney", "2", "This is MissionText"), 
		                                  SetMissionInfo("CrashMission", "UnTimeLimit", "5", "HiddenTower", "10", "This is MissionText"), 
		                                  SetMissionInfo("GetMoneyMission", "TimeLimit", "5", "3000", "120", "This is MissionText"));
		StageInfoDic.Add("Stage14", sStageInfo);

		// Target "EveryTower" with count 19 sits in the ordinary build-mission layout. Like every
		// target, it is stored as plain text.
		sStageInfo = MakeStageInfo(SetCreateTower("SeedShooter", "MudShooter", "DragoLarva", "WindBuster"), "20", SetMissionInfo("TowerBuildMission", "MaxCount", "5", "SeedShooter", "4", "This is MissionText"), 
		                                  SetMissionInfo("TowerBuildMission", "UnderCount", "5", "LaserSkull", "2", "This is MissionText"), 
		                                  SetMissionInfo("TowerBuildMission", "MaxCount", "5", "EveryTower", "19", "This is MissionText"));
		// The last guest record. After CreateGuestStage the dictionary holds exactly these fifteen
		// keys, Stage1 to Stage15.
		StageInfoDic.Add("Stage15", sStageInfo);
	}
}
