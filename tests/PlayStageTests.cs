using System;
using UnityEngine;
using Xunit;

// Playing a stage: the board built from stage 1's data, the countdown and the waves, a SeedShooter built beside the
// road killing monsters for money, the carrot's life, the missions, and the end in a clear or a fail.
public class PlayStageTests
{
	// The countdown shows 3, 2, 1, Go and plays each step's sound (the scene's sounds, by E_D_SOUND_GAME).
	[Fact]
	public void TheCountdownShowsEachStepAndPlaysItsSound()
	{
		TestGame.GuestToStageSelect(TestGame.StartServer());
		HSingleton<DSharePrefMng>.I.SaveData("Tutorial", "1");
		HSingleton<HMng>.I.nPlayingStage = 1;
		HSingleton<HEtcMng>.I.LoadLevelAsync("4_GameScene");
		Assert.True(RunUntil(() => GameObject.Find("GameSound") != null, 100), "no game scene");
		Transform pSounds = GameObject.Find("GameSound").transform;
		for (int n = 0; n < 4; n++)
			pSounds.GetChild(n).gameObject.SetActive(false);

		string sSteps = "";
		RunUntil(() =>
		{
			for (int n = 0; n < 4; n++)
			{
				if (!pSounds.GetChild(n).gameObject.activeSelf) continue;
				pSounds.GetChild(n).gameObject.SetActive(false);
				sSteps += ((DCountDown3Go)UnityEngine.Object.FindObjectOfType(typeof(DCountDown3Go))).pCountDownSprite.spriteName + ":" + n + " ";
			}
			return HSingleton<DCurStageMng>.I.bIsGameStart;
		}, 300);
		Assert.Equal("IGT3Sprite:3 IGT2Sprite:2 IGT1Sprite:1 IGTGoSprite:0 ", sSteps);
	}

	[Fact]
	public void ATowerBuiltBesideTheRoadKillsTheFirstMonsterAndTheKillPays()
	{
		DCurStageMng pStage = StartStage();
		int nMoney = pStage.nMoney;

		Build("207");
		Assert.Single(pStage.CreateTowerList);
		Assert.Equal(nMoney - HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_BASICTOWER_BUY_MONEY), pStage.nMoney);

		nMoney = pStage.nMoney;
		Assert.True(RunUntil(() => pStage.nMonsterKillCount == 1, 900), "the first monster never died");
		Assert.Equal(nMoney + 10, pStage.nMoney);
		Assert.Empty(pStage.MonsterList);
		Assert.Equal(10, pStage.nCarrotLife);
	}

	[Fact]
	public void EachMissileHitTakesTheTowersDamageOffTheMonster()
	{
		DCurStageMng pStage = StartStage();
		Build("207");
		DTowerBaseController pTower = pStage.CreateTowerList[0];
		Assert.True(RunUntil(() => pStage.MonsterList.Count == 1 && pStage.MonsterList[0].nHP < pStage.MonsterList[0].nMaxHP, 900), "no hit");

		DMonsterStateControl pMonster = pStage.MonsterList[0];
		Assert.Equal(pMonster.nMaxHP - pTower.nTowerBaseAttackDamage, pMonster.nHP);
		Assert.Equal("SeedShooter", pMonster.sLastHitMissileName);
	}

	[Fact]
	public void AMonsterThatReachesTheCarrotTakesOneLifeWithoutTheTamperWarning()
	{
		DCurStageMng pStage = StartStage();
		Assert.True(RunUntil(() => pStage.nCarrotLife < 10, 1500), "no monster reached the carrot");
		Player.Frames(2);

		Assert.Equal(9, pStage.nCarrotLife);
		Assert.Empty(pStage.MonsterList);
		Assert.True(pStage.bIsHeartDiscount);
		Assert.Null(GameObject.Find("DMessagePopupPrefab(Clone)"));
	}

	[Fact]
	public void ClearingEveryWaveShowsTheClearAndSavesTheResultOnTheDevice()
	{
		DCurStageMng pStage = StartStage();
		foreach (string sTile in new[] { "207", "404", "408" })
			Build(sTile);

		Assert.True(RunUntil(() => UnityEngine.Object.FindObjectOfType(typeof(DStageClearPrefab)) != null, 6000), "no clear");
		Assert.True(DStaticResult.bIsGameClear);
		Assert.Equal(15, DStaticResult.nCurStageMaxWave);
		Assert.Equal(1, HSingleton<HMng>.I.UserTable.stage);
		Assert.Equal(1, HSingleton<DSharePrefMng>.I.GetIntData("stage"));
		Assert.Equal(3, HSingleton<DSharePrefMng>.I.GetIntData("rank1"));
		Assert.Equal(3, HSingleton<HMng>.I.GetStageAchieveData(1)[0]);
		Assert.Equal(5, HSingleton<HMng>.I.UserTable.heart);
		// A later run loads the kill total that the clear saved.
		HSingleton<HEtcMng>.I.dUserRequest.SendUserInfo();
		Assert.Equal(15, HSingleton<HMng>.I.UserTable.AchieveData.monsterkill);

		// The clear's next stage button starts stage 2.
		Player.Click("DNextStageBtn");
		Player.Frames(5);
		Assert.Equal(2, HSingleton<HMng>.I.nPlayingStage);
		Assert.Equal(20, HSingleton<DCurStageMng>.I.nMaxWave);
	}

	[Fact]
	public void AReplayClearsAgainAndNeverLowersTheStagesBestRankOrAWonMission()
	{
		StartStage();
		foreach (string sTile in new[] { "207", "404", "408" })
			Build(sTile);
		Assert.True(RunUntil(() => UnityEngine.Object.FindObjectOfType(typeof(DStageClearPrefab)) != null, 6000), "no clear");
		// A later run finds stage 2 reached.
		HSingleton<DSharePrefMng>.I.SaveData("stage", "2");
		HSingleton<HEtcMng>.I.dUserRequest.SendUserInfo();

		// Stage 1 again with two towers, at rank 1: first breaking the mushroom for mission 3, then with it won before.
		for (int nRun = 0; nRun < 2; nRun++)
		{
			LoadStage1();
			Build("207");
			if (nRun == 0)
			{
				Player.Click("D1x1_ObjMushroomPrefab");
				Player.Frames(2);
			}
			Build("404");
			Assert.True(RunUntil(() => UnityEngine.Object.FindObjectOfType(typeof(DStageClearPrefab)) != null, 6000), "no clear on replay " + nRun);
		}
		Assert.Equal(new[] { 3, 0, 0, 1, 0 }, HSingleton<HMng>.I.GetStageAchieveData(1));
		Assert.Equal(3, HSingleton<DSharePrefMng>.I.GetIntData("rank1"));
		Assert.Equal(1, HSingleton<DSharePrefMng>.I.GetIntData("mission31"));
		Assert.Equal(0, HSingleton<DSharePrefMng>.I.GetIntData("rank2"));

		// A clear that breaks every object counts once for the stage, in this run and after a reload.
		int nObjectDestroy = HSingleton<HMng>.I.UserTable.AchieveData.objectdestroy;
		for (int nRun = 0; nRun < 2; nRun++)
		{
			HSingleton<HEtcMng>.I.dGameRequest.SendGameResultSuccess("1", "1", "0", "0", "0", "1", "0", "0", "0", "0");
			HSingleton<HEtcMng>.I.dUserRequest.SendUserInfo();
		}
		Assert.Equal(nObjectDestroy + 1, HSingleton<HMng>.I.UserTable.AchieveData.objectdestroy);
	}

	[Fact]
	public void LosingTheCarrotsLifeShowsTheFailAndCostsAHeart()
	{
		DCurStageMng pStage = StartStage();

		Assert.True(RunUntil(() => UnityEngine.Object.FindObjectOfType(typeof(YMissionFailedPrefab)) != null, 9000), "no fail");
		Assert.False(DStaticResult.bIsGameClear);
		Assert.False(pStage.bIsGameStart);
		Assert.Equal(4, HSingleton<HMng>.I.UserTable.heart);
		Assert.Equal(4, HSingleton<DSharePrefMng>.I.GetIntData("heart"));
		Assert.Equal(0, HSingleton<HMng>.I.UserTable.stage);
		Assert.Null(HSingleton<HMng>.I.GetStageAchieveData(1));
	}

	[Fact]
	public void MissionsCountBuildsKillsAndTheObjectBrokenOnTheTowersForcedTarget()
	{
		DCurStageMng pStage = StartStage();
		Build("207");
		Assert.Equal(1, pStage.TowerBuildMissionDic["SeedShooter"]);

		// The mushroom beside the tower is touched: the tower shoots it until it breaks, and mission 3 is cleared.
		int nMoney = pStage.nMoney;
		Player.Click("D1x1_ObjMushroomPrefab");
		Player.Frames(2);
		Assert.Equal("D1x1_ObjMushroomPrefab", pStage.CompulsionTargetObj.transform.parent.name);
		Assert.True(RunUntil(() => pStage.CrashObjectMissionDic["mushroom"] == 1, 1500), "the mushroom never broke");
		Player.Frames(2);
		Assert.Equal(1, pStage.MissionOffset.MissionCommon[2].nIsClear);
		Assert.True(pStage.nMoney >= nMoney + 50);
		Assert.NotNull(GameObject.Find("DBlankObjPrefab106(Clone)"));

		Assert.True(RunUntil(() => pStage.nMonsterKillCount == 2, 1500), "no kills");
		Assert.Equal(2, pStage.TowerKillCountMissionDic["SeedShooter"]);
		Assert.Equal(0, pStage.MissionOffset.MissionCommon[1].nIsClear);
	}

	[Fact]
	public void AStatThatDoesNotMatchTheTableShowsTheWarning()
	{
		DCurStageMng pStage = StartStage();
		Build("207");
		Assert.Null(GameObject.Find("DMessagePopupPrefab(Clone)"));

		pStage.CreateTowerList[0].nTowerBaseAttackDamage = 1000;
		Player.Frames(2);
		Assert.NotNull(GameObject.Find("DMessagePopupPrefab(Clone)"));
	}

	[Fact]
	public void ACarrotLifeChangedOutsideTheGameShowsTheWarning()
	{
		DCurStageMng pStage = StartStage();
		pStage.nCarrotLife = 20;
		Player.Frames(2);
		Assert.NotNull(GameObject.Find("DMessagePopupPrefab(Clone)"));
	}

	// A road placed off the 50 grid takes the row its point rounds up to: y -40 is row 4 (y -20), whose blank slot goes.
	[Fact]
	public void ARoadOffTheGridTakesTheRowItsPointRoundsUpTo()
	{
		StartStage();
		Assert.NotNull(GameObject.Find("DBlankObjPrefab405(Clone)"));

		GameObject pRoad = new GameObject("Road");
		new GameObject("Sprite").AddComponent<UISprite>().transform.parent = pRoad.transform;
		pRoad.transform.localPosition = new Vector3(-50f, -40f, 0f);
		DRoad pRoadScript = pRoad.AddComponent<DRoad>();
		Player.Frames(2);
		Assert.Equal(5, pRoadScript.nXIndex);
		Assert.Equal(4, pRoadScript.nYIndex);
		Assert.Null(GameObject.Find("DBlankObjPrefab405(Clone)"));
	}

	// The guest reaches stage select, stage 1 starts as the stage popup's start button does it (the tutorial already
	// seen), and the countdown runs to the start.
	static DCurStageMng StartStage()
	{
		string sServer = TestGame.StartServer();
		TestGame.GuestToStageSelect(sServer);
		HSingleton<DSharePrefMng>.I.SaveData("Tutorial", "1");
		return LoadStage1();
	}

	// Stage 1 loads, and the countdown runs to the start.
	static DCurStageMng LoadStage1()
	{
		HSingleton<HMng>.I.nPlayingStage = 1;
		HSingleton<HEtcMng>.I.LoadLevelAsync("4_GameScene");
		Assert.True(RunUntil(() => HSingleton<DCurStageMng>.I != null && HSingleton<DCurStageMng>.I.bIsGameStart, 300), "the stage never started");
		return HSingleton<DCurStageMng>.I;
	}

	// A touch on the tile's build slot opens the menu; a touch on the SeedShooter button builds it there.
	static void Build(string sTile)
	{
		Player.Click("DBlankObjPrefab" + sTile + "(Clone)");
		Player.Frames(2);
		Player.Click("SeedShooter(Clone)");
		Player.Frames(40);
	}

	static bool RunUntil(Func<bool> bDone, int nMaxFrames)
	{
		for (int n = 0; n < nMaxFrames; n++)
		{
			if (bDone()) return true;
			Player.Frames(1);
		}
		return bDone();
	}
}
