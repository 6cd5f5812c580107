// Stand-in for the game server's scripts: one handler per path, each giving the XML nodes that the game's matching P*Response handler reads.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security;
using System.Text;
using TowerCommon;

/// <summary>
/// A node's ret is the result: above 0 is success (for login and register it is the user number),
/// 0 or below is failure with a retmsg. Cash purchases always answer unpaid.
/// </summary>
class DServerHandlers
{
	// Every reply opens with these: the server is up (servercheck ret 2 would stop the game) and
	// no other device holds the account (overlap ret -5 would).
	public const string ServerCheckNode = "<servercheck><ret>1</ret><retmsg>ok</retmsg><servermsg>ok</servermsg></servercheck><overlap><ret>1</ret><retmsg>ok</retmsg></overlap>";

	DServerStore pStore;
	Dictionary<string, Func<DRequest, string>> HandlerDic = new Dictionary<string, Func<DRequest, string>>();

	public DServerHandlers(DServerStore _pStore)
	{
		pStore = _pStore;

		HandlerDic.Add("account/account_login.php", Login);
		HandlerDic.Add("account/account_logout.php", Logout);
		HandlerDic.Add("account/account_register.php", Register);
		HandlerDic.Add("account/account_guest_login.php", GuestLogin);
		HandlerDic.Add("account/account_guest_register.php", GuestRegister);
		HandlerDic.Add("account/account_facebook_bind.php", FacebookBind);
		HandlerDic.Add("account/account_reset.php", GameReset);

		HandlerDic.Add("user/user_info.php", UserInfo);
		HandlerDic.Add("user/heart_update.php", HeartUpdate);
		HandlerDic.Add("user/heart_info.php", HeartInfo);
		HandlerDic.Add("user/heart_send.php", HeartSend);
		HandlerDic.Add("user/stage_lock_update.php", StageLock);
		HandlerDic.Add("user/friend_invite.php", FriendInvite);
		HandlerDic.Add("user/friend_info.php", FriendInfo);
		HandlerDic.Add("user/friend_add.php", FriendAdd);

		HandlerDic.Add("mailbox/mail_import.php", MailImport);
		HandlerDic.Add("mailbox/mail_receive.php", MailReceive);

		HandlerDic.Add("game/game_start.php", GameStart);
		HandlerDic.Add("game/game_result_success.php", GameResultSuccess);
		HandlerDic.Add("game/game_result_fail.php", GameResultFail);
		HandlerDic.Add("game/game_skill.php", GameSkill);

		HandlerDic.Add("shop/character_change.php", CharacterChange);
		HandlerDic.Add("shop/shop_character_buy.php", CharacterBuy);
		HandlerDic.Add("shop/shop_heart_buy.php", HeartBuy);
		HandlerDic.Add("shop/shop_skill_buy.php", SkillBuy);
		HandlerDic.Add("shop/shop_skill_set_buy.php", SkillBuy);
		HandlerDic.Add("shop/shop_character_buy_cash.php", p => Fail("char", "unpaid"));
		HandlerDic.Add("shop/shop_heart_buy_cash.php", p => Fail("info", "unpaid"));
		HandlerDic.Add("shop/shop_gem_buy.php", p => Fail("info", "unpaid"));
		HandlerDic.Add("shop/promotion_buy.php", p => Fail("info", "unpaid"));
		HandlerDic.Add("shop/shop_stage_lock_buy_cash.php", p => Fail("stage", "unpaid"));

		HandlerDic.Add("info/info_all.php", InfoAll);
		HandlerDic.Add("info/info_shop.php", InfoShop);
		HandlerDic.Add("info/info_ranking.php", InfoRanking);

		HandlerDic.Add("log/log.php", Log);
		HandlerDic.Add("log/log_mface.php", Log);
	}

	public bool HasPath(string sPath)
	{
		return HandlerDic.ContainsKey(sPath);
	}

	public string Handle(string sPath, DRequest p)
	{
		return HandlerDic[sPath](p);
	}

	//=============================================
	//                 XML
	//=============================================

	/// <summary>
	/// One node from name/value pairs, where a pair list may stand among them: Node("info", "ret", 1,
	/// "gem", 5) gives &lt;info&gt;&lt;ret&gt;1&lt;/ret&gt;&lt;gem&gt;5&lt;/gem&gt;&lt;/info&gt;. A bool is written 1 or 0.
	/// </summary>
	static string Node(string sName, params object[] arrPair)
	{
		List<object> PairList = new List<object>();
		foreach (object pItem in arrPair)
		{
			if (pItem is object[])
				PairList.AddRange((object[])pItem);
			else
				PairList.Add(pItem);
		}

		StringBuilder sBuilder = new StringBuilder();
		sBuilder.Append('<').Append(sName).Append('>');
		for (int i = 0; i < PairList.Count; i += 2)
		{
			object pValue = PairList[i + 1] is bool ? ((bool)PairList[i + 1] ? 1 : 0) : PairList[i + 1];
			sBuilder.Append('<').Append(PairList[i]).Append('>');
			sBuilder.Append(SecurityElement.Escape(Convert.ToString(pValue, CultureInfo.InvariantCulture)));
			sBuilder.Append("</").Append(PairList[i]).Append('>');
		}
		return sBuilder.Append("</").Append(sName).Append('>').ToString();
	}

	static string Fail(string sName, string sMsg)
	{
		return Node(sName, "ret", -1, "retmsg", sMsg);
	}

	const string NoUser = "<info><ret>-1</ret><retmsg>no such user</retmsg></info>";

	static string Time14(DateTime t)
	{
		return t.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture);
	}

	// A week of endless hearts runs out here.
	static bool Endless(DServerUser u)
	{
		if (u.heartinfinite && (DateTime.Now - u.heartinfinitetime).Days >= 7)
			u.heartinfinite = false;
		return u.heartinfinite;
	}

	// The heart fields every heart reply carries.
	static object[] HeartPairs(DServerUser u)
	{
		bool bEndless = Endless(u);
		return new object[] { "heart", u.heart, "hearttime", u.hearttime, "heartinfinite", bEndless,
			"heartinfinitetime", bEndless ? Time14(u.heartinfinitetime) : string.Empty };
	}

	static string SkillNode(DServerUser u)
	{
		return Node("skill", "ret", 1, "slot1", u.SkillSlot[0], "slot2", u.SkillSlot[1], "slot3", u.SkillSlot[2], "slot4", u.SkillSlot[3], "slot5", u.SkillSlot[4]);
	}

	static string AchieveNode(DServerUser u)
	{
		PAchieve a = u.AchieveData;
		return Node("achieve", "ret", 1, "goldstage", a.goldstage, "mission", a.mission, "object", a.object_, "gold", a.gold,
			"monsterkill", a.monsterkill, "objectdestroy", a.objectdestroy,
			"stagelock30", a.stagelock30, "stagelock50", a.stagelock50, "stagelock65", a.stagelock65, "stagelock80", a.stagelock80);
	}

	static string StageNode(int nStage, PStage s)
	{
		return Node("stage", "ret", 1, "stage", nStage, "rank", s.rank, "mission1", s.mission1, "mission2", s.mission2, "mission3", s.mission3, "objectdestroy", s.objectdestroy);
	}

	// Login and register answer the user number with the session keys the game sets from them
	// (token: 8 characters or more, token2: a number).
	static string AccountNode(DServerUser u)
	{
		return Node("info", "ret", u.user, "retmsg", "ok", "token", "tk" + u.user.ToString("D6"), "token2", 4096 + u.user);
	}

	//=============================================
	//                 account
	//=============================================

	string Login(DRequest p)
	{
		DServerUser u = pStore.FindByFbId(p.GetString("fbid"));
		if (u == null)
			return Fail("info", "no account");
		return AccountNode(u);
	}

	string Logout(DRequest p)
	{
		return Node("info", "ret", 1, "retmsg", "logout");
	}

	// Name and email come base64 encoded; a guest account of the same device id becomes this one.
	string Register(DRequest p)
	{
		if (pStore.FindByFbId(p.GetString("fbid")) != null)
			return Fail("info", "already registered");
		DServerUser u = pStore.FindByGuestId(p.GetString("guestid"));
		if (u == null || u.fbid != string.Empty)
			u = pStore.AddUser(p.GetString("fbid"), p.GetString("guestid"));
		u.fbid = p.GetString("fbid");
		u.name = Encoding.UTF8.GetString(Convert.FromBase64String(p.GetString("fbname")));
		u.email = Encoding.UTF8.GetString(Convert.FromBase64String(p.GetString("fbemail")));
		return AccountNode(u);
	}

	string GuestLogin(DRequest p)
	{
		DServerUser u = pStore.FindByGuestId(p.GetString("guestid"));
		if (u == null)
			return Fail("info", "no account");
		return AccountNode(u);
	}

	string GuestRegister(DRequest p)
	{
		if (pStore.FindByGuestId(p.GetString("guestid")) != null)
			return Fail("info", "already registered");
		DServerUser u = pStore.AddUser(string.Empty, p.GetString("guestid"));
		return AccountNode(u);
	}

	// The guest account takes the Facebook id, unless another account already has it.
	string FacebookBind(DRequest p)
	{
		DServerUser u = pStore.FindByGuestId(p.GetString("guestid"));
		if (u == null)
			u = pStore.FindByFbId(p.GetString("fbid"));
		DServerUser pOwner = pStore.FindByFbId(p.GetString("fbid"));
		if (u == null || (pOwner != null && pOwner != u))
			return Fail("info", "cannot bind");
		u.fbid = p.GetString("fbid");
		u.name = Encoding.UTF8.GetString(Convert.FromBase64String(p.GetString("fbname")));
		u.email = Encoding.UTF8.GetString(Convert.FromBase64String(p.GetString("fbemail")));
		return Node("info", "ret", u.user, "retmsg", "ok");
	}

	// Progress starts over; gems and skills stay.
	string GameReset(DRequest p)
	{
		DServerUser u = pStore.FindUser(p.GetString("user"));
		if (u == null)
			return NoUser;
		u.character = 100;
		u.heart = 5;
		u.hearttime = 0;
		u.heartinfinite = false;
		u.stage = 0;
		u.CharacterData.Clear();
		u.CharacterData.Add(pStore.pData.CharacterData[100]);
		u.AchieveData = new PAchieve();
		u.StageDic.Clear();
		return Node("info", "ret", 1, "retmsg", "reset");
	}

	//=============================================
	//                 user
	//=============================================

	/// <summary>
	/// The first look of a day is that day's attendance: its count moves on (1 to 7, then 1 again),
	/// its reward goes to the mailbox, and attendance 1 tells the game to show the reward board.
	/// </summary>
	string UserInfo(DRequest p)
	{
		DServerUser u = pStore.FindUser(p.GetString("user"));
		if (u == null)
			return NoUser;

		bool bAttendance = u.tAttendanceDay != DateTime.Today;
		if (bAttendance)
		{
			u.tAttendanceDay = DateTime.Today;
			u.nAttendanceCount = u.nAttendanceCount % pStore.nAttendanceItemArray.Length + 1;
			pStore.AddMail(u, "Game", "Attendance day " + u.nAttendanceCount, pStore.nAttendanceItemArray[u.nAttendanceCount - 1]);
		}

		StringBuilder sBuilder = new StringBuilder();
		sBuilder.Append(Node("info", "ret", u.user, "character", u.character, "gem", u.gem, HeartPairs(u),
			"stage", u.stage, "attendance", bAttendance, "attendancecount", u.nAttendanceCount, "invitecount", u.InvitedSet.Count));
		foreach (PCharacter pChar in u.CharacterData)
			sBuilder.Append(Node("char", "ret", 1, "num", pChar.num));
		sBuilder.Append(AchieveNode(u));
		sBuilder.Append(SkillNode(u));
		foreach (KeyValuePair<int, PStage> kv in u.StageDic)
			sBuilder.Append(StageNode(kv.Key, kv.Value));
		return sBuilder.ToString();
	}

	// The game asks when its refill timer runs out: one heart more.
	string HeartUpdate(DRequest p)
	{
		DServerUser u = pStore.FindUser(p.GetString("user"));
		if (u == null)
			return NoUser;
		if (u.heart < 5)
		{
			u.heart++;
			u.hearttime = DServerStore.HeartTime[u.heart];
		}
		return Node("info", "ret", 1, HeartPairs(u));
	}

	string HeartInfo(DRequest p)
	{
		DServerUser u = pStore.FindUser(p.GetString("user"));
		if (u == null)
			return NoUser;
		return Node("info", "ret", 1, HeartPairs(u));
	}

	// A heart for a friend arrives in the friend's mailbox.
	string HeartSend(DRequest p)
	{
		DServerUser u = pStore.FindUser(p.GetString("user"));
		DServerUser pFriend = pStore.FindByFbId(p.GetString("friendfbid"));
		if (u == null || pFriend == null)
			return Fail("info", "no such user");
		pStore.AddMail(pFriend, u.name, "A heart from " + u.name, 507);
		return Node("info", "ret", 1, "retmsg", "sent");
	}

	// Stage 31, 51, 66 or 81 opens: stagelock30, 50, 65 or 80 becomes 1.
	string StageLock(DRequest p)
	{
		DServerUser u = pStore.FindUser(p.GetString("user"));
		if (u == null)
			return NoUser;
		switch (p.GetInt("stage"))
		{
			case 31: u.AchieveData.stagelock30 = 1; break;
			case 51: u.AchieveData.stagelock50 = 1; break;
			case 66: u.AchieveData.stagelock65 = 1; break;
			case 81: u.AchieveData.stagelock80 = 1; break;
			default: return Fail("info", "no lock at this stage");
		}
		return Node("info", "ret", 1, "retmsg", "unlocked");
	}

	// Each friend counts once; reaching a reward's count mails that reward.
	string FriendInvite(DRequest p)
	{
		DServerUser u = pStore.FindUser(p.GetString("user"));
		if (u == null)
			return NoUser;
		if (u.InvitedSet.Add(p.GetString("friendfbid")))
		{
			for (int i = 0; i < pStore.nInviteRewardArray.GetLength(0); i++)
				if (pStore.nInviteRewardArray[i, 0] == u.InvitedSet.Count)
					pStore.AddMail(u, "Game", "Invited " + u.InvitedSet.Count + " friends", pStore.nInviteRewardArray[i, 1]);
		}
		return Node("info", "ret", 1, "retmsg", "invited");
	}

	string FriendNode(DServerUser pFriend)
	{
		return Node("friend", "ret", pFriend.user, "fbid", pFriend.fbid, "goldstage", pFriend.AchieveData.goldstage,
			"mission", pFriend.AchieveData.mission, "object", pFriend.AchieveData.object_, "stage", pFriend.stage);
	}

	string FriendInfo(DRequest p)
	{
		DServerUser u = pStore.FindUser(p.GetString("user"));
		if (u == null)
			return NoUser;
		StringBuilder sBuilder = new StringBuilder();
		foreach (PFriend pFriend in u.FriendData)
			sBuilder.Append(FriendNode(pStore.UserDic[pFriend.friendindex]));
		return sBuilder.ToString();
	}

	/// <summary>
	/// The request is a bare list: the user number, then Facebook ids. Each id that plays becomes a
	/// friend both ways; one that doesn't play answers ret -2.
	/// </summary>
	string FriendAdd(DRequest p)
	{
		DServerUser u = p.arrList.Length > 0 ? pStore.FindUser(p.arrList[0].ToString()) : null;
		if (u == null)
			return Fail("friend", "no such user");
		StringBuilder sBuilder = new StringBuilder();
		for (int i = 1; i < p.arrList.Length; i++)
		{
			DServerUser pFriend = pStore.FindByFbId(p.arrList[i].ToString());
			if (pFriend == null || pFriend == u)
			{
				sBuilder.Append(Node("friend", "ret", -2, "retmsg", "not a player"));
				continue;
			}
			if (u.FriendData.Exists(f => f.friendindex == pFriend.user) == false)
			{
				u.FriendData.Add(new PFriend { user = u.user, friendindex = pFriend.user, friendfbid = pFriend.fbid, addtime = DateTime.Now });
				pFriend.FriendData.Add(new PFriend { user = pFriend.user, friendindex = u.user, friendfbid = u.fbid, addtime = DateTime.Now });
			}
			sBuilder.Append(FriendNode(pFriend));
		}
		return sBuilder.ToString();
	}

	//=============================================
	//                 mailbox
	//=============================================

	// A mail is kept for 7 days.
	string MailImport(DRequest p)
	{
		DServerUser u = pStore.FindUser(p.GetString("user"));
		if (u == null)
			return NoUser;
		u.MailList.RemoveAll(m => (DateTime.Now - m.tDate).Days >= 7);
		StringBuilder sBuilder = new StringBuilder();
		foreach (DServerMail m in u.MailList)
			sBuilder.Append(Node("mail", "ret", 1, "index", m.nIndex, "fromuser", m.sFromUser, "msg", m.sMsg, "itemnum", m.nItemNum,
				"date", Time14(m.tDate), "duedate", Time14(m.tDate.AddDays(7))));
		return sBuilder.ToString();
	}

	string MailReceive(DRequest p)
	{
		DServerUser u = pStore.FindUser(p.GetString("user"));
		if (u == null)
			return NoUser;
		DServerMail pMail = u.MailList.Find(m => m.nIndex == p.GetInt("index"));
		if (pMail == null)
			return Fail("info", "no such mail");
		u.MailList.Remove(pMail);
		pStore.GiveItem(u, pMail.nItemNum);
		return Node("info", "ret", 1, "gem", u.gem, HeartPairs(u)) + SkillNode(u);
	}

	//=============================================
	//                 game
	//=============================================

	// A game needs a heart (or endless hearts); the heart is taken when the game is lost.
	string GameStart(DRequest p)
	{
		DServerUser u = pStore.FindUser(p.GetString("user"));
		if (u == null)
			return NoUser;
		if (u.heart <= 0 && Endless(u) == false)
			return Fail("info", "no heart");
		return Node("info", "ret", 1, "retmsg", "start");
	}

	/// <summary>
	/// Records a won stage: best rank (a first rank 3 counts a gold stage), missions done for the
	/// first time pay their gem reward (all three done counts a mission stage), a first object
	/// destroyed counts, and the game's gold, kills, objects and gems are added.
	/// </summary>
	string GameResultSuccess(DRequest p)
	{
		DServerUser u = pStore.FindUser(p.GetString("user"));
		if (u == null)
			return NoUser;
		int nStage = p.GetInt("stage");
		PInfoStage pInfo;
		if (pStore.pData.StageData.TryGetValue(nStage, out pInfo) == false)
			return Fail("info", "no such stage");

		PStage pOld;
		u.StageDic.TryGetValue(nStage, out pOld);
		PStage pNew = pOld;
		if (p.GetInt("rank") > pOld.rank)
		{
			pNew.rank = p.GetInt("rank");
			if (pNew.rank == 3)
				u.AchieveData.goldstage++;
		}
		int nDone = 0;
		if (pOld.mission1 == 1) nDone++; else if (p.GetInt("mission1") == 1) { pNew.mission1 = 1; u.gem += pInfo.mission1; nDone++; }
		if (pOld.mission2 == 1) nDone++; else if (p.GetInt("mission2") == 1) { pNew.mission2 = 1; u.gem += pInfo.mission2; nDone++; }
		if (pOld.mission3 == 1) nDone++; else if (p.GetInt("mission3") == 1) { pNew.mission3 = 1; u.gem += pInfo.mission3; nDone++; }
		if (nDone == 3 && (pOld.mission1 & pOld.mission2 & pOld.mission3) != 1)
			u.AchieveData.mission++;
		if (pOld.objectdestroy != 1 && p.GetInt("objectdestroy") == 1)
		{
			pNew.objectdestroy = 1;
			u.AchieveData.objectdestroy++;
		}
		u.StageDic[nStage] = pNew;
		u.stage = Math.Max(u.stage, nStage);

		u.AchieveData.object_ += p.GetInt("objectcount");
		u.AchieveData.gold += p.GetInt("gold");
		u.AchieveData.monsterkill += p.GetInt("kill");
		u.gem += p.GetInt("gem");

		return Node("info", "ret", 1, "character", u.character, "gem", u.gem, "stage", u.stage) + AchieveNode(u) + SkillNode(u) + StageNode(nStage, pNew);
	}

	// A lost game costs a heart, unless hearts are endless.
	string GameResultFail(DRequest p)
	{
		DServerUser u = pStore.FindUser(p.GetString("user"));
		if (u == null)
			return NoUser;
		if (Endless(u) == false && u.heart > 0)
		{
			u.heart--;
			u.hearttime = u.heart >= 5 ? 0 : DServerStore.HeartTime[u.heart];
		}
		return Node("info", "ret", 1, HeartPairs(u));
	}

	// Using a skill spends one of its slot.
	string GameSkill(DRequest p)
	{
		DServerUser u = pStore.FindUser(p.GetString("user"));
		PShopSkill pSkill;
		if (u == null || pStore.pData.SkillData.TryGetValue(p.GetInt("num"), out pSkill) == false || u.SkillSlot[pSkill.slot - 1] <= 0)
			return Fail("skill", "no skill left");
		u.SkillSlot[pSkill.slot - 1]--;
		return SkillNode(u);
	}

	//=============================================
	//                 shop
	//=============================================

	string CharacterChange(DRequest p)
	{
		DServerUser u = pStore.FindUser(p.GetString("user"));
		if (u == null)
			return NoUser;
		if (pStore.HasChar(u, p.GetInt("num")) == false)
			return Fail("info", "character not owned");
		u.character = p.GetInt("num");
		return Node("info", "ret", 1, "character", u.character);
	}

	// Pays gems first; the answer lists every character the player owns.
	string CharacterBuy(DRequest p)
	{
		DServerUser u = pStore.FindUser(p.GetString("user"));
		PCharacter pChar;
		if (u == null || pStore.pData.CharacterData.TryGetValue(p.GetInt("num"), out pChar) == false)
			return Fail("info", "no such character");
		if (pStore.HasChar(u, pChar.num))
			return Fail("info", "already owned");
		if (u.gem < pChar.price)
			return Fail("info", "not enough gems");
		u.gem -= pChar.price;
		pStore.GiveItem(u, pChar.num);
		StringBuilder sBuilder = new StringBuilder(Node("info", "ret", 1, "gem", u.gem));
		foreach (PCharacter pOwned in u.CharacterData)
			sBuilder.Append(Node("char", "ret", 1, "num", pOwned.num));
		return sBuilder.ToString();
	}

	// The heart pack sold for gems (500).
	string HeartBuy(DRequest p)
	{
		DServerUser u = pStore.FindUser(p.GetString("user"));
		if (u == null)
			return NoUser;
		PShopHeart pHeart = pStore.pData.HeartData[500];
		if (u.gem < pHeart.price)
			return Fail("info", "not enough gems");
		u.gem -= pHeart.price;
		pStore.GiveItem(u, pHeart.num);
		return Node("info", "ret", 1, "gem", u.gem, HeartPairs(u));
	}

	// A skill (200 to 204) or a skill set (250, 251), paid with gems.
	string SkillBuy(DRequest p)
	{
		DServerUser u = pStore.FindUser(p.GetString("user"));
		if (u == null)
			return NoUser;
		int nNum = p.GetInt("num");
		int nPrice;
		if (pStore.pData.SkillData.ContainsKey(nNum))
			nPrice = pStore.pData.SkillData[nNum].price;
		else if (pStore.pData.SkillSetData.ContainsKey(nNum))
			nPrice = pStore.pData.SkillSetData[nNum].price;
		else
			return Fail("info", "no such skill");
		if (u.gem < nPrice)
			return Fail("info", "not enough gems");
		u.gem -= nPrice;
		pStore.GiveItem(u, nNum);
		return Node("info", "ret", 1, "gem", u.gem) + SkillNode(u);
	}

	//=============================================
	//                 info
	//=============================================

	// The game tables. Order matters: the game appends each section's values to its own tables.
	string InfoAll(DRequest p)
	{
		PTypes_Data d = pStore.pData;
		StringBuilder sBuilder = new StringBuilder();
		foreach (PInfoMonster m in d.MonsterData.Values)
			sBuilder.Append(Node("monster", "ret", 1, "num", m.num, "hp", m.hp, "speed", m.speed));
		foreach (PInfoTheme t in d.ThemeData.Values)
			sBuilder.Append(Node("theme", "ret", 1, "_theme", t.theme, "stage", t.stage, "openstage", t.openstage));
		int i = 0;
		foreach (PInfoTower t in d.TowerData.Values)
			sBuilder.Append(Node("tower", "ret", 1, "name", t.name, "attack", t.attack, "attackup", t.attack_up, "range", t.range, "rangeup", t.range_up,
				"speedattack", t.speedattack, "speedattackup", t.speedattack_up, "constructionexpenses", t.constructionexpenses,
				"upgrade1", t.upgrade_1, "upgrade2", t.upgrade_2, "openstage", pStore.nTowerOpenStageArray[i++]));
		foreach (PInfoStage s in d.StageData.Values)
			sBuilder.Append(Node("stageinfo", "ret", 1, "num", s.num, "mission1", s.mission1, "mission2", s.mission2, "mission3", s.mission3));
		foreach (PStageLock l in d.StageLockData.Values)
			sBuilder.Append(Node("stagelock", "ret", 1, "num", l.num, "stage", l.stage, "currencynum", l.currencynum));
		for (i = 0; i < pStore.sSpecialInfoArray.Length; i++)
			sBuilder.Append(Node("stageskillinfo", "ret", 1, "index", i, "time", pStore.sSpecialInfoArray[i]));
		for (i = 0; i < pStore.nAttendanceItemArray.Length; i++)
			sBuilder.Append(Node("attendance", "ret", 1, "day", i + 1, "itemnum", pStore.nAttendanceItemArray[i]));
		for (i = 0; i < pStore.nInviteRewardArray.GetLength(0); i++)
			sBuilder.Append(Node("friendinvite", "ret", 1, "friendcount", pStore.nInviteRewardArray[i, 0], "itemnum", pStore.nInviteRewardArray[i, 1]));
		return sBuilder.ToString();
	}

	// The shop tables; cash prices go as whole numbers, as the game reads them.
	string InfoShop(DRequest p)
	{
		PTypes_Data d = pStore.pData;
		StringBuilder sBuilder = new StringBuilder();
		foreach (PCharacter c in d.CharacterData.Values)
			sBuilder.Append(Node("character", "ret", 1, "num", c.num, "state", c.state, "price", c.price, "cash", (int)c.cash, "openstage", c.openstage, "hp", c.hp, "currencynum", c.currencynum));
		foreach (PShopGem g in d.GemData.Values)
			sBuilder.Append(Node("gem", "ret", 1, "num", g.num, "state", g.state, "cash", (int)g.cash, "count", g.count, "currencynum", g.currencynum));
		foreach (PShopHeart h in d.HeartData.Values)
			sBuilder.Append(Node("heart", "ret", 1, "num", h.num, "state", h.state, "count", h.count, "price", h.price, "cash", (int)h.cash, "infinite", h.infinite, "currencynum", h.currencynum));
		foreach (PShopSkill s in d.SkillData.Values)
			sBuilder.Append(Node("skill", "ret", 1, "num", s.num, "state", s.state, "slot", s.slot, "price", s.price, "openstage", s.openstage, "count", s.count));
		foreach (PShopSkillSet s in d.SkillSetData.Values)
			sBuilder.Append(Node("skillset", "ret", 1, "num", s.num, "state", s.state, "price", s.price, "thunder", s.thunder, "heal", s.heal, "haste", s.haste, "freeze", s.freeze, "slow", s.slow));
		foreach (PShopPromotion pr in d.PromotionData.Values)
			sBuilder.Append(Node("promotion", "ret", 1, "num", pr.num, "currencynum", pr.currencynum));
		return sBuilder.ToString();
	}

	/// <summary>
	/// Players with a Facebook id, by highest stage, then gold stages: the first 50, and the
	/// asking player's own place.
	/// </summary>
	string InfoRanking(DRequest p)
	{
		DServerUser u = pStore.FindUser(p.GetString("user"));
		List<DServerUser> RankList = new List<DServerUser>();
		foreach (DServerUser pUser in pStore.UserDic.Values)
			if (pUser.fbid != string.Empty)
				RankList.Add(pUser);
		RankList.Sort((a, b) => a.stage != b.stage ? b.stage.CompareTo(a.stage) : a.AchieveData.goldstage != b.AchieveData.goldstage ? b.AchieveData.goldstage.CompareTo(a.AchieveData.goldstage) : a.user.CompareTo(b.user));

		StringBuilder sBuilder = new StringBuilder();
		for (int i = 0; i < RankList.Count && i < 50; i++)
			sBuilder.Append(RankNode("worldranking", RankList[i], i + 1));
		if (u != null && RankList.Contains(u))
			sBuilder.Append(RankNode("myranking", u, RankList.IndexOf(u) + 1));
		return sBuilder.ToString();
	}

	static string RankNode(string sName, DServerUser u, int nRank)
	{
		return Node(sName, "ret", 1, "user", u.user, "rank", nRank, "character", u.character, "name", u.name, "stage", u.stage,
			"goldstage", u.AchieveData.goldstage, "mission", u.AchieveData.mission, "object", u.AchieveData.object_);
	}

	//=============================================
	//                 log
	//=============================================

	// Logs are printed; the game reads no answer to them.
	string Log(DRequest p)
	{
		StringBuilder sBuilder = new StringBuilder("  log");
		foreach (KeyValuePair<string, object> kv in p.dicParam)
			sBuilder.Append(' ').Append(kv.Key).Append('=').Append(kv.Value);
		Console.WriteLine(sBuilder.ToString());
		return Node("info", "ret", 1, "retmsg", "logged");
	}
}
