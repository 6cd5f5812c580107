using System.Linq;
using UnityEngine;
using Xunit;

// Towers in a stage: a touch on a free tile opens the build menu, a button pays and builds the tower there, the tower
// aims at a monster in range and its missile hits it; a tile that takes no tower says so, and a build the money
// can't pay takes no touch.
public class TowerTests
{
	static readonly string[] s_sTowers = { "SeedShooter", "MudShooter", "StarAngel", "DragoLarva", "LaserSkull", "WindBuster",
		"GasTrooper", "Firering", "Thunderer", "LaserSeal", "Frogger", "Salamander", "Pumpkin", "Spikefish", "Magneticker", "Creamer" };

	const int c_nLife = 1000000;

	[Fact]
	public void EveryTowerIsBuiltOnAFreeTileAndItsMissileHitsAMonsterBeside()
	{
		StartStage();
		HSingleton<DCurStageMng>.I.nMoney = 100000;
		string sMissed = "";
		foreach (string sTower in s_sTowers)
		{
			DMonsterStateControl pMonster = PlaceMonster(5, 2);
			int nMoney = HSingleton<DCurStageMng>.I.nMoney;

			DTowerBaseController pTower = Build(sTower, 4, 2);
			Assert.True(pTower != null, sTower + " not built");
			Assert.True(HSingleton<DCurStageMng>.I.nMoney < nMoney, sTower + " cost nothing");
			Assert.Equal(1, HSingleton<DCurStageMng>.I.TowerBuildMissionDic[sTower]);

			// Until the first hit: at most the slowest tower's shot delay and its missile's flight.
			for (int f = 0; f < 200 && pMonster.nHP == c_nLife; f++)
				Player.Frames(1);
			if (pMonster.nHP == c_nLife || pMonster.sLastHitMissileName == null || !pMonster.sLastHitMissileName.StartsWith(sTower))
				sMissed += sTower + " ";

			Remove(pMonster.transform.parent.gameObject);
			Remove(pTower.transform.parent.gameObject);
		}
		Assert.Equal("", sMissed);
	}

	// A Pumpkin anchor that hits a monster throws its split shots, and they fly to tiles and hit them.
	[Fact]
	public void PumpkinsSplitShotsFlyToTilesAndHitThem()
	{
		StartStage();
		HSingleton<DCurStageMng>.I.nMoney = 100000;
		DMonsterStateControl pMonster = PlaceMonster(5, 2);
		DTowerBaseController pTower = Build("Pumpkin", 4, 2);
		var nTileHP = HSingleton<DCurStageMng>.I.TileList.ToDictionary(t => t, t => t.nHP);
		for (int f = 0; f < 400 && !HSingleton<DCurStageMng>.I.TileList.Exists(t => t.sLastHitMissileName == "PumpkinSemi"); f++)
			Player.Frames(1);
		Assert.True(pMonster.nHP < c_nLife);
		// A tile hit once by a split shot has lost that shot's damage, half the Pumpkin's attack, and no more.
		Assert.Contains(HSingleton<DCurStageMng>.I.TileList, t => t.sLastHitMissileName == "PumpkinSemi"
			&& t.nHP == nTileHP[t] - pTower.nTowerBaseAttackDamage / 2);
	}

	// At double speed the magnet's homing shot steps further than its hit window, and it still reaches the monster.
	[Fact]
	public void AtDoubleSpeedTheMagnetsHomingShotStillHits()
	{
		StartStage();
		HSingleton<DCurStageMng>.I.nMoney = 100000;
		DGameTimer.I.nGameSpeed = 2;
		DMonsterStateControl pMonster = PlaceMonster(2, 2);
		Build("Magneticker", 4, 2);
		for (int f = 0; f < 200 && pMonster.nHP == c_nLife; f++)
			Player.Frames(1);
		Assert.True(pMonster.nHP < c_nLife);
	}

	// Two monsters gone in the same frame both leave the tower's targets.
	[Fact]
	public void TwoMonstersGoneInOneFrameBothLeaveTheTowersTargets()
	{
		StartStage();
		HSingleton<DCurStageMng>.I.nMoney = 100000;
		DMonsterStateControl pFirst = PlaceMonster(5, 2);
		DMonsterStateControl pSecond = PlaceMonster(5, 3);
		DTowerBaseController pTower = Build("SeedShooter", 4, 2);
		Assert.Equal(2, pTower.m_TransList.Count);
		pFirst.transform.parent.gameObject.SetActive(false);
		pSecond.transform.parent.gameObject.SetActive(false);
		Player.Frames(1);
		Assert.Empty(pTower.m_TransList);
	}

	[Fact]
	public void ATileThatTakesNoTowerShowsNotBuildAndABuildTheMoneyCantPayTakesNoTouch()
	{
		StartStage();
		DCurStageMng pStage = HSingleton<DCurStageMng>.I;

		// The middle of the tile the monsters start from: nothing there takes a tower.
		EngineLoop.Touch(TilePoint(3, 0) + new Vector3(25, -25, 0));
		Player.Frames(2);
		DNotBuildUIPrefab pNotBuild = (DNotBuildUIPrefab)Object.FindObjectOfType(typeof(DNotBuildUIPrefab));
		Assert.True(pNotBuild != null && pNotBuild.gameObject.activeInHierarchy);
		Assert.False(pStage.CreateTowerUIGame.gameObject.activeSelf);

		pStage.nMoney = 10;
		Player.Click("DBlankObjPrefab402(Clone)");
		Player.Frames(2);
		Assert.True(pStage.CreateTowerUIGame.gameObject.activeSelf);
		GameObject pBtn = GameObject.Find("SeedShooter(Clone)");
		Assert.False(pBtn.GetComponent<BoxCollider>().enabled);
		Player.Click("SeedShooter(Clone)");
		Player.Frames(5);
		Assert.Empty(pStage.CreateTowerList);
		Assert.Equal(10, pStage.nMoney);
	}

	// The random button builds through its effect: one of the stage's random towers on that tile, for the random price.
	[Fact]
	public void TheRandomButtonBuildsOneOfTheStagesRandomTowersForItsPrice()
	{
		StartStage();
		DCurStageMng pStage = HSingleton<DCurStageMng>.I;
		pStage.nMoney = 1000;
		Player.Click("DBlankObjPrefab402(Clone)");
		Player.Frames(2);
		HSingleton<HPrefabMng>.I.CreatePrefab("DTowerBtnLine1", E_H_RESOURCELOAD.E_4_GameScene, "5_UI/TowerBtn/DRandomTowerBtnPrefab",
			Vector3.zero, Vector3.one, "RandomTest");
		Player.Frames(1);
		Player.Click("RandomTest(Clone)");
		Player.Frames(40);

		DTowerBaseController pTower = Assert.Single(pStage.CreateTowerList);
		Assert.Contains(pTower.sTowerSpriteName, pStage.sRandTowerBuildList);
		Assert.Equal(pTower.transform.parent.position, TilePoint(4, 2));
		Assert.Equal(1000 - HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_RANDOMTOWER_BUY_MONEY), pStage.nMoney);
		Assert.Equal(1, pStage.TowerBuildMissionDic[pTower.sTowerSpriteName]);
	}

	// The guest reaches stage select, stage 1 starts as the stage popup's start button starts it, and the countdown
	// runs out.
	static void StartStage()
	{
		string sServer = TestGame.StartServer();
		TestGame.GuestToStageSelect(sServer);
		HSingleton<DSharePrefMng>.I.SaveData("Tutorial", "1");
		HSingleton<HMng>.I.nPlayingStage = 1;
		HSingleton<HEtcMng>.I.LoadLevelAsync("4_GameScene");
		Player.Frames(160);
		Assert.True(HSingleton<DCurStageMng>.I.bIsGameStart);
		// A monster out of every tower's reach keeps the wave going while towers come and go.
		PlaceMonster(6, 12);
	}

	static Vector3 TilePoint(int nY, int nX)
	{
		return GameObject.Find("Tile" + nY + "Line").transform.FindChild("Tile" + nX.ToString("00")).position;
	}

	// A monster standing still on a tile, with life enough for every shot.
	static DMonsterStateControl PlaceMonster(int nY, int nX)
	{
		GameObject pGame = EngineLoop.BuildFromText("Monster", "Monster BoxCollider2D\n  MotionState DMonsterStateControl\n    Sprite UISprite\n"
			+ "GameObject.tag = \"Monster\"\nMotionState/GameObject.layer = 8\nMotionState/DMonsterStateControl.MySprite = MotionState/Sprite\n");
		pGame.transform.parent = HSingleton<DCurStageMng>.I.MonsterOffsetTrans;
		Player.Frames(1);
		DMonsterStateControl pMonster = pGame.transform.FindChild("MotionState").GetComponent<DMonsterStateControl>();
		pGame.transform.position = TilePoint(nY, nX);
		pMonster.bIsFreezing = true;
		pMonster.fFreezingTimer = 100000;
		pMonster.nHP = c_nLife;
		return pMonster;
	}

	static void Remove(GameObject pGame)
	{
		Transform pMotion = pGame.transform.FindChild("MotionState");
		HSingleton<DCurStageMng>.I.MonsterList.Remove(pMotion.GetComponent<DMonsterStateControl>());
		Object.Destroy(pGame);
		Player.Frames(1);
	}

	// A touch on the tile's build slot opens the menu; a touch on the tower's button, put in the menu's first line,
	// builds it there.
	static DTowerBaseController Build(string sTower, int nY, int nX)
	{
		Player.Click("DBlankObjPrefab" + nY + nX.ToString("00") + "(Clone)");
		Player.Frames(1);
		Assert.True(HSingleton<DCurStageMng>.I.CreateTowerUIGame.gameObject.activeSelf, "no build menu on tile " + nY + "," + nX);
		HSingleton<HPrefabMng>.I.CreatePrefab("DTowerBtnLine1", E_H_RESOURCELOAD.E_4_GameScene, "5_UI/TowerBtn/D" + sTower + "BtnPrefab",
			Vector3.zero, Vector3.one, sTower + "Test");
		Player.Frames(1);
		Player.Click(sTower + "Test(Clone)");
		// The menu closes with its animation, a second later.
		Player.Frames(40);
		Assert.False(HSingleton<DCurStageMng>.I.CreateTowerUIGame.gameObject.activeSelf);
		return HSingleton<DCurStageMng>.I.CreateTowerList.Find(t => t != null && t.sTowerSpriteName == sTower);
	}
}
