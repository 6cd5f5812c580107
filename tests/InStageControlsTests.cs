using System.Linq;
using UnityEngine;
using Xunit;

// In-stage controls: a built tower's menu (upgrade, sell), targeting an object or a monster, the skills, and the
// speed, pause, resume, restart, home, help and mission buttons, all touched through the player in stage 1.
public class InStageControlsTests
{
	static readonly string[] s_sTowers = { "SeedShooter", "MudShooter", "StarAngel", "DragoLarva", "LaserSkull", "WindBuster",
		"GasTrooper", "Firering", "Thunderer", "LaserSeal", "Frogger", "Salamander", "Pumpkin", "Spikefish", "Magneticker", "Creamer" };

	[Fact]
	public void AnUpgradeShortOfItsPriceTakesNoTouch()
	{
		StartStage();
		DTowerBaseController pTower = Build("SeedShooter", 1, 1);

		HSingleton<DCurStageMng>.I.nMoney = Table(E_D_TOWER_INFO.E_D_BASICTOWER_UPGRADE1_MONEY, pTower.nTowerType) - 1;
		OpenMenu(pTower);
		Player.Click(pTower.transform.parent.name + "DUpgradeBtn(Clone)");
		Player.Frames(40);
		Assert.Equal(0, pTower.nUpgradeCount);
	}

	[Fact]
	public void EveryTowerFamilyUpgradesAndRefundsByItsOwnTableEntries()
	{
		StartStage();
		DCurStageMng pStage = HSingleton<DCurStageMng>.I;
		foreach (string sTower in s_sTowers)
		{
			pStage.nMoney = 100000;
			OpenBuildMenu(1, 1);
			HSingleton<HPrefabMng>.I.CreatePrefab("DTowerBtnLine1", E_H_RESOURCELOAD.E_4_GameScene, "5_UI/TowerBtn/D" + sTower + "BtnPrefab", Vector3.zero, Vector3.one, sTower + "Test");
			Player.Frames(1);
			Player.Click(sTower + "Test(Clone)");
			Player.Frames(35);
			DTowerBaseController pTower = pStage.CreateTowerList.LastOrDefault(t => t != null && t.sTowerSpriteName == sTower);
			Assert.True(pTower != null, sTower + " not built");
			int nT = pTower.nTowerType;
			for (int n = 1; n <= 2; n++)
			{
				int nSpendable = pStage.nMoney - pStage.nGetMoney;
				OpenMenu(pTower);
				Player.Click(pTower.transform.parent.name + "DUpgradeBtn(Clone)");
				Player.Frames(40);
				Assert.True(Table(E_D_TOWER_INFO.E_D_BASICTOWER_BUY_MONEY + n, nT) == nSpendable - (pStage.nMoney - pStage.nGetMoney), sTower + " upgrade " + n + " price");
				Assert.True(Table(E_D_TOWER_INFO.E_D_BASICTOWER_ATT, nT) + n * Table(E_D_TOWER_INFO.E_D_BASICTOWER_UPGRADE_ATT, nT) == pTower.nTowerBaseAttackDamage, sTower + " damage");
				Assert.True(Table(E_D_TOWER_INFO.E_D_BASICTOWER_DIST, nT) + n * Table(E_D_TOWER_INFO.E_D_BASICTOWER_UPGRADE_DIST, nT) == pTower.nAttackDistance, sTower + " range");
				// The laser skull adds a beam a level, and every beam shoots with the tower's damage and delay.
				if (pTower is DLaserSkullStateControl pLaser)
					Assert.True(pLaser.MissileArray.Take(n + 1).All(b => b.nBasicAttack == pTower.nTowerBaseAttackDamage && b.fHitDelay == pTower.m_fShotDelay), "LaserSkull beams");
			}
			Assert.True(1 == pStage.TowerBuildMissionDic[sTower + "_Max"], sTower + " max count");

			OpenMenu(pTower);
			int nRefund = (int)((Table(E_D_TOWER_INFO.E_D_BASICTOWER_BUY_MONEY, nT) + Table(E_D_TOWER_INFO.E_D_BASICTOWER_UPGRADE1_MONEY, nT)
				+ Table(E_D_TOWER_INFO.E_D_BASICTOWER_UPGRADE2_MONEY, nT)) * 0.8f);
			Assert.True(nRefund.ToString() == pTower.UpgradUIInfo.DestroyLabel.text, sTower + " refund shown");
			int nBefore = pStage.nMoney - pStage.nGetMoney;
			Player.Click(pTower.transform.parent.name + "DDestroyBtn(Clone)");
			Player.Frames(35);
			Assert.True(nRefund == pStage.nMoney - pStage.nGetMoney - nBefore, sTower + " refund paid");
			Assert.True(0 == pStage.TowerBuildMissionDic[sTower] && 0 == pStage.TowerBuildMissionDic[sTower + "_Max"], sTower + " counts");
		}
	}

	[Fact]
	public void TouchingAnObjectMakesTheTowersInRangeShootItAndTouchingItAgainClearsIt()
	{
		StartStage();
		DCurStageMng pStage = HSingleton<DCurStageMng>.I;
		pStage.nMoney = 100000;
		DTowerBaseController pNear = Build("SeedShooter", 1, 7);
		DTowerBaseController pFar = Build("SeedShooter", 6, 12);
		DTile pMushroom = Named("D1x1_ObjMushroomPrefab").transform.FindChild("MotionState").GetComponent<DTile>();
		int nHP = pMushroom.nHP;

		TouchUntil("D1x1_ObjMushroomPrefab", () => pStage.CompulsionTargetObj != null);
		Assert.Same(pMushroom, pStage.CompulsionTargetObj);
		Assert.True(pStage.TargetDisplayGame.gameObject.activeSelf);
		Assert.Same(pMushroom.transform.parent, pStage.TargetDisplayGame.transform.parent);
		bool bShot = false;
		for (int f = 0; f < 60; f++)
		{
			Player.Frames(1);
			bShot |= pNear.GetCurrentScene().ClassName() == "DSeedShooterTargetShotState";
			Assert.DoesNotContain("Target", pFar.GetCurrentScene().ClassName());
		}
		Assert.True(bShot);
		Assert.Same(pMushroom, pNear.BasicTowerObj);
		Assert.True(pMushroom.nHP < nHP);

		// The same touch again clears the target, and the tower goes back to standing.
		Player.Click("D1x1_ObjMushroomPrefab");
		Player.Frames(1);
		Assert.Null(pStage.CompulsionTargetObj);
		Assert.False(pStage.TargetDisplayGame.gameObject.activeSelf);
		Player.Frames(5);
		Assert.DoesNotContain("Target", pNear.GetCurrentScene().ClassName());

		// A monster is a target as well.
		WaitForMonsters(1);
		DMonsterStateControl pMonster = pStage.MonsterList[0];
		TouchUntil(pMonster.transform.parent.name, () => pStage.CompulsionTargetObj != null);
		Assert.Same(pMonster, pStage.CompulsionTargetObj);
	}

	[Fact]
	public void EachSkillDoesItsWorkIsCountedAndReportedAndCoolsDown()
	{
		StartStage(2);
		DCurStageMng pStage = HSingleton<DCurStageMng>.I;
		pStage.nMoney = 100000;
		DTowerBaseController pTower = Build("SeedShooter", 2, 6);

		// Thunder: every monster below the boss loses 1000 life.
		DMonsterStateControl pMonster = WaitForMonsters(1)[0];
		Player.Click("Skill1Btn");
		Player.Frames(5);
		Assert.True(pMonster.nHP <= 0 || !pStage.MonsterList.Contains(pMonster));
		Assert.Equal(1, HSingleton<HMng>.I.UserTable.SkillSlot[0]);
		Assert.Equal(1, HSingleton<DSharePrefMng>.I.GetIntData("slot1"));
		Assert.Equal(HSingleton<HMng>.I.GetIntentionCalc(E_D_INTENTION_INFO.E_D_INTENTION_SKILL, 0).ToString(), pStage.sLastUseSkill);
		// Cooling down: no touch until 60 seconds of the game timer have passed.
		Assert.False(Named("Skill1Btn").GetComponent<BoxCollider>().enabled);
		Player.Click("Skill1Btn");
		Assert.Equal(1, HSingleton<HMng>.I.UserTable.SkillSlot[0]);

		// Heal: a heart flies to the carrot and adds a life.
		pStage.nCarrotLife = 5;
		pStage.bIsChangeHP = true;
		Player.Frames(1);
		Player.Click("Skill2Btn");
		Player.Frames(60);
		Assert.Equal(6, pStage.nCarrotLife);
		Assert.Equal(1, HSingleton<HMng>.I.UserTable.SkillSlot[1]);

		// Haste: the towers shoot twice as often, for the table's haste time.
		Player.Click("Skill3Btn");
		Player.Frames(2);
		Assert.Equal(2, pTower.nSkillSpeedUp);

		// Freeze and slow: the monsters on the board stop, then walk at half speed.
		pMonster = WaitForMonsters(1)[0];
		Player.Click("Skill4Btn");
		Player.Frames(2);
		Assert.True(pMonster.bIsFreezing);
		Assert.Equal(HSingleton<DValueTableMng>.I.GetSpecialInfo(E_D_SPECIALINFO.E_D_SKILLFREEZETIME), pMonster.fFreezingTimer, 1);
		Player.Click("Skill5Btn");
		Player.Frames(2);
		Assert.Equal(2, pMonster.nSlow);
		Assert.Equal(new[] { 1, 1, 1, 1, 1 }, HSingleton<HMng>.I.UserTable.SkillSlot.Take(5));

		Player.Frames(30 * 61);
		Assert.Equal(1, pTower.nSkillSpeedUp);
		Assert.True(Named("Skill1Btn").GetComponent<BoxCollider>().enabled);
	}

	[Fact]
	public void ASkillWithNoneLeftOffersToBuyItAndPausesUntilClosed()
	{
		StartStage(0);
		Player.Click("Skill4Btn");
		Player.Frames(1);
		GameObject pPopup = Named("5_UI/BuyPopup/DSkillBuyPopupPrefab(Clone)");
		Assert.NotNull(pPopup);
		Assert.Equal(3, pPopup.GetComponent<DSkillBuyPopupPrefab>().nSkillIndex);
		Assert.True(DGameTimer.I.m_bIsTimerPause);
		Assert.Equal(0, HSingleton<HMng>.I.UserTable.SkillSlot[3]);

		Player.Click("ExitBtn");
		Player.Frames(5);
		Assert.Null(Named("5_UI/BuyPopup/DSkillBuyPopupPrefab(Clone)"));
		Assert.False(DGameTimer.I.m_bIsTimerPause);
		Assert.False(HSingleton<DCurStageMng>.I.bIsCreatePausePopup);
	}

	[Fact]
	public void SpeedAndPauseRunTheGameTimerAndThePopupsHoldIt()
	{
		StartStage();
		Assert.Equal(1.0, TimerAfterASecond(), 3);
		Player.Click("DSpeedBtn");
		Assert.Equal(2.0, TimerAfterASecond(), 3);

		Player.Click("DPauseBtn");
		Assert.Equal(0.0, TimerAfterASecond(), 3);
		// Speed set while paused is kept for the resume.
		Player.Click("DSpeedBtn");
		Assert.Equal(1, DGameTimer.I.nSaveGameSpeed);
		Player.Click("DPauseBtn");
		Assert.Equal(1.0, TimerAfterASecond(), 3);

		// The pause pop-up holds the timer until resume; help opens over it.
		Player.Click("DPausePopupBtn");
		Assert.NotNull(Named("5_UI/DPausePopupPrefab(Clone)"));
		Assert.Equal(0.0, TimerAfterASecond(), 3);
		Player.Click("DHelpBtn");
		Assert.NotNull(Named("DUIHelpPrefab(Clone)"));
		Player.Click("DResumeBtn");
		Player.Frames(5);
		Assert.Null(Named("5_UI/DPausePopupPrefab(Clone)"));
		Assert.Equal(1.0, TimerAfterASecond(), 3);

		// The mission pop-up shows the stage's three missions and holds the timer until it closes.
		Player.Click("DMissionPopupBtn");
		Assert.True(HSingleton<DCurStageMng>.I.MissionPopupGame.activeSelf);
		Assert.NotNull(Named("DMissionPrefab2(Clone)"));
		Assert.Equal(0.0, TimerAfterASecond(), 3);
		Player.Click("DMissionPopupCloseBtn");
		Player.Frames(5);
		Assert.False(HSingleton<DCurStageMng>.I.MissionPopupGame.activeSelf);
		Assert.Equal(1.0, TimerAfterASecond(), 3);
	}

	[Fact]
	public void RestartReplaysTheStageAndHomeAfterABuildCostsAHeart()
	{
		StartStage();
		DCurStageMng pFirst = HSingleton<DCurStageMng>.I;
		WaitForMonsters(1);
		Player.Click("DPausePopupBtn");
		Player.Click("DRestartBtn");
		Player.Frames(60);
		Assert.Equal("4_GameScene", Application.loadedLevelName);
		Assert.True(HSingleton<HMng>.I.bIsRestart);
		Assert.NotSame(pFirst, HSingleton<DCurStageMng>.I);
		// The replayed stage's waves come again.
		Player.Frames(90);
		Assert.True(HSingleton<DCurStageMng>.I.bIsGameStart);
		WaitForMonsters(1);
		Build("SeedShooter", 1, 1);
		// Eight hearts, as after the five-heart pack: the one left behind leaves seven, with no refill pending.
		HSingleton<HMng>.I.UserTable.heart = 8;
		Player.Click("DPausePopupBtn");
		Player.Click("DHomeBtn");
		Assert.NotNull(Named("DMessagePopupPrefab(Clone)"));
		Player.Click("OkBtn");
		Player.Frames(60);
		Assert.Equal("3_StageSelectScene", Application.loadedLevelName);
		Assert.False(HSingleton<HMng>.I.bIsRestart);
		Assert.Equal(7, HSingleton<HMng>.I.UserTable.heart);
		Assert.Equal("0", HSingleton<DSharePrefMng>.I.GetStringData("hearttime"));
	}

	// A Facebook player's heart is taken by the server, also past five: here ten, with the heart pack bought with a
	// mail's gems.
	[Fact]
	public void HomeAfterABuildCostsAServerHeartPastFive()
	{
		FriendsAndSettingsTests.FacebookToStageSelect(TestGame.StartServer());
		Player.Click("DMailBtn");
		Player.Frames(10);
		Player.Click("MailReceiveBtn");
		Player.Frames(10);
		HSingleton<HEtcMng>.I.ShopRequest.SendHeartBuy(HSingleton<HMng>.I.UserTable.user.ToString());
		Player.Frames(10);
		Assert.Equal(10, HSingleton<HMng>.I.UserTable.heart);

		PlayStage1();
		WaitForMonsters(1);
		Build("SeedShooter", 1, 1);
		Player.Click("DPausePopupBtn");
		Player.Click("DHomeBtn");
		Player.Click("OkBtn");
		Player.Frames(60);
		Assert.Equal("3_StageSelectScene", Application.loadedLevelName);
		Assert.Equal(9, HSingleton<HMng>.I.UserTable.heart);
	}

	// The guest reaches stage select, then plays stage 1.
	static void StartStage(int nSkills = 2)
	{
		string sServer = TestGame.StartServer();
		TestGame.GuestToStageSelect(sServer);
		PlayStage1(nSkills);
	}

	// With that many of each skill (all unlocked), stage 1 starts as the stage popup's start button does it, and runs
	// past the countdown.
	static void PlayStage1(int nSkills = 2)
	{
		HSingleton<DSharePrefMng>.I.SaveData("Tutorial", "1");
		for (int i = 0; i < 5; i++)
		{
			HSingleton<HMng>.I.bSkillUnlock[i] = true;
			HSingleton<HMng>.I.UserTable.SkillSlot[i] = nSkills;
		}
		HSingleton<HMng>.I.nPlayingStage = 1;
		HSingleton<HEtcMng>.I.LoadLevelAsync("4_GameScene");
		Player.Frames(150);
		Assert.True(HSingleton<DCurStageMng>.I.bIsGameStart);
	}

	static int Table(int nEntry, int nTowerType)
	{
		return HSingleton<DValueTableMng>.I.GetTowerInfo(nEntry + nTowerType);
	}

	// An active object by its whole name (names made from prefab paths hold '/').
	static GameObject Named(string sName)
	{
		return Object.FindObjectsOfType(typeof(GameObject)).Cast<GameObject>().FirstOrDefault(go => go.name == sName);
	}

	// Touches until it is so: a touch first closes whatever menu is open.
	static void TouchUntil(string sName, System.Func<bool> fDone)
	{
		for (int n = 0; n < 3 && !fDone(); n++)
		{
			Player.Click(sName);
			Player.Frames(1);
		}
		Assert.True(fDone(), "touching " + sName);
	}

	static void OpenBuildMenu(int nY, int nX)
	{
		TouchUntil("DBlankObjPrefab" + nY + nX.ToString("00") + "(Clone)", () => HSingleton<DCurStageMng>.I.CreateTowerUIGame.gameObject.activeSelf);
	}

	// The build menu on a free tile, then its button; the menu's closing clip runs a second.
	static DTowerBaseController Build(string sTower, int nY, int nX)
	{
		OpenBuildMenu(nY, nX);
		Player.Click(sTower + "(Clone)");
		Player.Frames(35);
		DTowerBaseController pTower = HSingleton<DCurStageMng>.I.CreateTowerList.LastOrDefault(t => t != null && t.sTowerSpriteName == sTower);
		Assert.True(pTower != null, sTower + " not built");
		return pTower;
	}

	// A touch on the tower opens its menu (the menu's pop-up tween then runs a frame).
	static void OpenMenu(DTowerBaseController pTower)
	{
		TouchUntil(pTower.transform.parent.name, () => pTower.UpgradUIInfo.gameObject.activeSelf);
		Player.Frames(1);
	}

	static System.Collections.Generic.List<DMonsterStateControl> WaitForMonsters(int nCount)
	{
		for (int f = 0; f < 900 && HSingleton<DCurStageMng>.I.MonsterList.Count < nCount; f++)
			Player.Frames(1);
		Assert.True(HSingleton<DCurStageMng>.I.MonsterList.Count >= nCount, "no monster came");
		return HSingleton<DCurStageMng>.I.MonsterList;
	}

	// How far the game timer runs in one second of frames.
	static double TimerAfterASecond()
	{
		double dStart = DGameTimer.I.DefaultGameTime;
		Player.Frames(30);
		return dStart - DGameTimer.I.DefaultGameTime;
	}
}
