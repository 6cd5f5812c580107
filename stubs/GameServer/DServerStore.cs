// Stand-in for the game server's database: the game tables it serves and its users, kept in memory.
using System;
using System.Collections.Generic;
using TowerCommon;

/// <summary>
/// A player on the server: the shared user record plus what only the server keeps.
/// </summary>
class DServerUser : PTypes_User
{
	public string sGuestId = string.Empty;
	public int nAttendanceCount = 0;
	public DateTime tAttendanceDay = DateTime.MinValue;
	public HashSet<string> InvitedSet = new HashSet<string>();
	// 클리어한 스테이지 : stage number -> record
	public SortedDictionary<int, PStage> StageDic = new SortedDictionary<int, PStage>();
	public List<DServerMail> MailList = new List<DServerMail>();
}

class DServerMail
{
	public int nIndex;
	public string sFromUser;
	public string sMsg;
	public int nItemNum;
	public DateTime tDate;
}

/// <summary>
/// Item numbers are intention * 100 + index, as HMng.GetIntentionCalc builds them: characters 1xx,
/// skills 2xx (sets 250, 251), gems 4xx, hearts 5xx, monsters 6xx, promotions 7xx, stage locks 8xx.
/// </summary>
class DServerStore
{
	public PTypes_Data pData = new PTypes_Data();
	public Dictionary<long, DServerUser> UserDic = new Dictionary<long, DServerUser>();

	// Refill seconds left for a heart count, as the game's HMng.HeartTime.
	public static readonly int[] HeartTime = { 2400, 1500, 900, 480, 180, 0 };
	public int[] nTowerOpenStageArray = { 0, 1, 2, 4, 6, 9, 15, 18, 22, 26, 30, 33, 36, 40, 65, 70 };
	// Seconds or rates for E_D_SPECIALINFO 0 to 9.
	public string[] sSpecialInfoArray = { "5.0", "5.0", "0.8", "5", "5.0", "2.0", "10.0", "8.0", "8.0", "6.0" };
	// 출석 보상 : day 1 to 7 -> item number
	public int[] nAttendanceItemArray = { 400, 500, 200, 201, 202, 203, 250 };
	// 친구 초대 보상 : invited friends -> item number
	public int[,] nInviteRewardArray = { { 1, 507 }, { 5, 400 }, { 10, 250 }, { 20, 502 } };

	long nNextUser = 1;
	int nNextMail = 1;

	public DServerStore()
	{
		string[] sMonsterNameArray = { "Normal", "Fly", "Heavy", "NormalBig", "FlyBig", "HeavyBig", "Boss" };
		int[] nMonsterArray = { 6, 90, 5, 140, 10, 72, 250, 90, 230, 100, 50, 90, 150, 72 };	// hp, speed
		for (int i = 0; i < sMonsterNameArray.Length; i++)
			pData.MonsterData.Add(600 + i, new PInfoMonster { num = 600 + i, name = sMonsterNameArray[i], hp = nMonsterArray[i * 2], speed = nMonsterArray[i * 2 + 1] });

		// Open stages are cumulative: theme 2 holds stages 16 to 30, theme 7 follows stage 100.
		int[] nThemeOpenArray = { 0, 15, 30, 50, 65, 80, 100 };
		for (int i = 0; i < nThemeOpenArray.Length; i++)
			pData.ThemeData.Add(i + 1, new PInfoTheme { theme = i + 1, stage = i + 1 < nThemeOpenArray.Length ? nThemeOpenArray[i + 1] - nThemeOpenArray[i] : 0, openstage = nThemeOpenArray[i] });

		string[] sTowerNameArray = { "SeedShooter", "MudShooter", "StarAngel", "DragoLarva", "LaserSkull", "WindBuster", "GasTrooper", "Firering",
			"Thunderer", "LaserSeal", "Frogger", "Salamander", "Pumpkin", "Spikefish", "Magneticker", "Creamer" };
		// attack, attack up, range, range up, attack speed, attack speed up, build, upgrade 1, upgrade 2
		int[] nTowerArray = {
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
			3, 2, 100, 25, 500, 0, 220, 260, 320 };
		for (int i = 0; i < sTowerNameArray.Length; i++)
		{
			int n = i * 9;
			pData.TowerData.Add(300 + i, new PInfoTower { num = 300 + i, name = sTowerNameArray[i], attack = nTowerArray[n], attack_up = nTowerArray[n + 1],
				range = nTowerArray[n + 2], range_up = nTowerArray[n + 3], speedattack = nTowerArray[n + 4], speedattack_up = nTowerArray[n + 5],
				constructionexpenses = nTowerArray[n + 6], upgrade_1 = nTowerArray[n + 7], upgrade_2 = nTowerArray[n + 8] });
		}

		// The mission values are each mission's gem reward.
		for (int i = 1; i <= 100; i++)
			pData.StageData.Add(i, new PInfoStage { num = i, mission1 = 5, mission2 = 5, mission3 = 5 });

		// Currency numbers follow E_D_CURRENCY's order, from 1.
		int[] nLockStageArray = { 31, 51, 66, 81 };
		for (int i = 0; i < nLockStageArray.Length; i++)
			pData.StageLockData.Add(800 + i, new PStageLock { num = 800 + i, stage = nLockStageArray[i], cash = 1, time = 2, currencynum = 1 + i });

		pData.CharacterData.Add(100, new PCharacter { num = 100, name = "Max", price = 0, cash = 0, hp = 10, state = true });
		pData.CharacterData.Add(101, new PCharacter { num = 101, name = "Rolf", price = 30, cash = 2, hp = 10, state = true, currencynum = 5 });
		pData.CharacterData.Add(102, new PCharacter { num = 102, name = "Pipin", price = 50, cash = 3, hp = 12, state = true, currencynum = 6 });
		pData.CharacterData.Add(103, new PCharacter { num = 103, name = "Amy", price = 75, cash = 4, hp = 10, state = true, currencynum = 7 });

		int[] nGemCountArray = { 10, 55, 120, 250 };
		int[] nGemCashArray = { 1, 5, 10, 20 };
		for (int i = 0; i < nGemCountArray.Length; i++)
			pData.GemData.Add(400 + i, new PShopGem { num = 400 + i, count = nGemCountArray[i], cash = nGemCashArray[i], state = true, currencynum = 8 + i });

		// 500 is bought with gems, 501 and 502 with cash; 507 (one heart) is a gift, not on sale.
		pData.HeartData.Add(500, new PShopHeart { num = 500, count = 5, price = 10, state = true });
		pData.HeartData.Add(501, new PShopHeart { num = 501, count = 10, cash = 1, state = true, currencynum = 12 });
		pData.HeartData.Add(502, new PShopHeart { num = 502, count = 0, cash = 3, infinite = true, state = true, currencynum = 13 });
		pData.HeartData.Add(507, new PShopHeart { num = 507, count = 1, state = false });

		string[] sSkillNameArray = { "Thunder", "Heal", "Haste", "Freeze", "Slow" };
		int[] nSkillPriceArray = { 3, 3, 4, 4, 5 };
		int[] nSkillOpenArray = { 3, 6, 10, 15, 20 };
		for (int i = 0; i < sSkillNameArray.Length; i++)
			pData.SkillData.Add(200 + i, new PShopSkill { num = 200 + i, name = sSkillNameArray[i], count = 1, price = nSkillPriceArray[i], openstage = nSkillOpenArray[i], slot = i + 1, state = true });

		pData.SkillSetData.Add(250, new PShopSkillSet { num = 250, name = "SilverPack", price = 20, thunder = 2, heal = 2, haste = 2, freeze = 2, slow = 2, state = true });
		pData.SkillSetData.Add(251, new PShopSkillSet { num = 251, name = "GoldPack", price = 45, thunder = 5, heal = 5, haste = 5, freeze = 5, slow = 5, state = true });

		for (int i = 0; i < 9; i++)
			pData.PromotionData.Add(700 + i, new PShopPromotion { num = 700 + i, name = "Promotion" + (i + 1), productnum = 700 + i, currencynum = 14 + i });

		// Other players, so rankings and friends have someone in them: the two friends of the
		// Facebook stand-in's profile, and one stranger. The stand-in's own player has no account yet.
		SeedUser("100000000000002", "Friend One", 24, 60, new int[] { 100, 101 });
		SeedUser("100000000000003", "Friend Two", 8, 15, new int[] { 100 });
		SeedUser("100000000000009", "Top Ranker", 45, 120, new int[] { 100, 102 });
	}

	void SeedUser(string sFbId, string sName, int nStage, int nGem, int[] nCharArray)
	{
		DServerUser u = AddUser(sFbId, string.Empty);
		u.name = sName;
		u.gem = nGem;
		u.character = nCharArray[nCharArray.Length - 1];
		foreach (int nChar in nCharArray)
			if (nChar != 100)
				u.CharacterData.Add(pData.CharacterData[nChar]);
		for (int i = 1; i <= nStage; i++)
		{
			u.StageDic[i] = new PStage { rank = i % 3 + 1, mission1 = 1, mission2 = i % 2, mission3 = 0, objectdestroy = i % 2 };
			if (i % 3 + 1 == 3)
				u.AchieveData.goldstage++;
		}
		u.stage = nStage;
		u.AchieveData.object_ = nStage * 3;
		u.AchieveData.gold = nStage * 900;
		u.AchieveData.monsterkill = nStage * 40;
	}

	/// <summary>
	/// A new player: the first character, five hearts, no gems, no stage cleared, and a welcome mail.
	/// </summary>
	public DServerUser AddUser(string sFbId, string sGuestId)
	{
		DServerUser u = new DServerUser();
		u.user = nNextUser++;
		u.fbid = sFbId;
		u.sGuestId = sGuestId;
		u.name = "Guest" + u.user;
		u.email = string.Empty;
		u.character = 100;
		u.heart = 5;
		u.createaccount = DateTime.Now;
		u.CharacterData.Add(pData.CharacterData[100]);
		UserDic.Add(u.user, u);
		AddMail(u, "Game", "Welcome!", 400);
		return u;
	}

	public DServerUser FindUser(string sUser)
	{
		long nUser;
		DServerUser u;
		return long.TryParse(sUser, out nUser) && UserDic.TryGetValue(nUser, out u) ? u : null;
	}

	public DServerUser FindByFbId(string sFbId)
	{
		foreach (DServerUser u in UserDic.Values)
			if (sFbId != string.Empty && u.fbid == sFbId)
				return u;
		return null;
	}

	public DServerUser FindByGuestId(string sGuestId)
	{
		foreach (DServerUser u in UserDic.Values)
			if (sGuestId != string.Empty && u.sGuestId == sGuestId)
				return u;
		return null;
	}

	public void AddMail(DServerUser u, string sFromUser, string sMsg, int nItemNum)
	{
		u.MailList.Add(new DServerMail { nIndex = nNextMail++, sFromUser = sFromUser, sMsg = sMsg, nItemNum = nItemNum, tDate = DateTime.Now });
	}

	public bool HasChar(DServerUser u, int nNum)
	{
		foreach (PCharacter pChar in u.CharacterData)
			if (pChar.num == nNum)
				return true;
		return false;
	}

	/// <summary>
	/// Gives an item by its number: gems, hearts (502 is a week of endless hearts), a skill, a
	/// skill set or a character.
	/// </summary>
	public void GiveItem(DServerUser u, int nNum)
	{
		if (pData.GemData.ContainsKey(nNum))
			u.gem += pData.GemData[nNum].count;
		else if (pData.HeartData.ContainsKey(nNum))
		{
			if (pData.HeartData[nNum].infinite)
			{
				u.heartinfinite = true;
				u.heartinfinitetime = DateTime.Now;
			}
			else
			{
				u.heart += pData.HeartData[nNum].count;
				u.hearttime = u.heart >= 5 ? 0 : HeartTime[u.heart];
			}
		}
		else if (pData.SkillData.ContainsKey(nNum))
			u.SkillSlot[pData.SkillData[nNum].slot - 1] += pData.SkillData[nNum].count;
		else if (pData.SkillSetData.ContainsKey(nNum))
		{
			PShopSkillSet pSet = pData.SkillSetData[nNum];
			int[] nCountArray = { pSet.thunder, pSet.heal, pSet.haste, pSet.freeze, pSet.slow };
			for (int i = 0; i < 5; i++)
				u.SkillSlot[i] += nCountArray[i];
		}
		else if (pData.CharacterData.ContainsKey(nNum) && HasChar(u, nNum) == false)
			u.CharacterData.Add(pData.CharacterData[nNum]);
	}
}
