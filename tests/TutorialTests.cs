using UnityEngine;
using Xunit;

// The tutorial: a new player's first stage walks through preview, build, upgrade, attack, target and untarget, each
// step waiting for its touch, and is shown again on stage 1 until that stage is cleared; the menu's help popup switches
// its guided tabs.
public class TutorialTests
{
	[Fact]
	public void StepsFollowEachOtherOnTheirTouches()
	{
		StartFirstStage();
		Assert.Equal(E_D_TUTORIAL_STATE.E_D_TUTO_UIPREVIEW, Step());

		Player.Click("DTutorialUIPreviewPopupPrefab");
		Player.Frames(200);
		Assert.Equal(E_D_TUTORIAL_STATE.E_D_TUTO_TOWERBUILD, Step());
		Assert.True(HSingleton<DCurStageMng>.I.bIsGameStart);

		Player.Click("DBuildTutorialGround");
		Player.Click("DTutorialBasicTowerBuild");
		Player.Frames(2);
		Assert.NotNull(GameObject.Find("DTutoBasicTowerPrefab(Clone)"));
		Assert.Equal(E_D_TUTORIAL_STATE.E_D_TUTO_TOWERUPGRADE, Step());

		Player.Click("DUpgradeTutorialGround");
		Player.Click("UpgradeBtn");
		Player.Frames(2);
		Assert.Equal(1, GameObject.Find("DTutoBasicTowerPrefab(Clone)").transform.FindChild("MotionState").GetComponent<DTutoBasicTowerStateControl>().nUpgradeCount);
		Assert.Equal(E_D_TUTORIAL_STATE.E_D_TUTO_TOWERATTACK, Step());

		// The attack step lasts until the second wave comes.
		Player.Frames(600);
		Assert.Equal(E_D_TUTORIAL_STATE.E_D_TUTO_TARGETSETTING, Step());
		Player.Click("DTargetSettingGround");
		Player.Frames(2);
		Assert.Equal("D1x1_ObjIceCreamPrefab", HSingleton<DCurStageMng>.I.CompulsionTargetObj.transform.parent.name);

		Player.Frames(300);
		Assert.Equal(E_D_TUTORIAL_STATE.E_D_TUTO_TARGETUNSETTING, Step());
		Player.Click("DTargetUnSettingGround");
		Player.Frames(10);
		Assert.Null(HSingleton<DCurStageMng>.I.CompulsionTargetObj);
		Assert.Equal("DTutorialNoneScene", DTutorialStateMng.I.cSceneCurrent.GetClassName());
		Assert.False(DGameTimer.I.m_bIsTimerPause);

		// At its end the board's own targeting is free again.
		TouchBoard("D1x1_ObjIceCreamPrefab");
		Assert.NotNull(HSingleton<DCurStageMng>.I.CompulsionTargetObj);
	}

	[Fact]
	public void TouchOutOfTurnDoesNothing()
	{
		StartFirstStage();
		Player.Click("DTutorialUIPreviewPopupPrefab");
		Player.Frames(200);

		// While a step's popup is up, a free tile of the board opens no build menu.
		TouchBoard("DBlankObjPrefab501(Clone)");
		Assert.False(HSingleton<DCurStageMng>.I.CreateTowerUIGame.gameObject.activeSelf);
		Assert.Equal(E_D_TUTORIAL_STATE.E_D_TUTO_TOWERBUILD, Step());

		// The touch beside the build button goes back to the first page, and the step stays.
		Player.Click("DBuildTutorialGround");
		Player.Click("DBuildTutorialBack");
		Assert.NotNull(GameObject.Find("DBuildTutorialGround"));
		Assert.Equal(E_D_TUTORIAL_STATE.E_D_TUTO_TOWERBUILD, Step());

		Player.Click("DBuildTutorialGround");
		Player.Click("DTutorialBasicTowerBuild");
		Player.Click("DUpgradeTutorialGround");
		Player.Click("UpgradeBtn");
		Player.Frames(2);
		Assert.Equal(E_D_TUTORIAL_STATE.E_D_TUTO_TOWERATTACK, Step());

		// Before the target step, the ice cream on the board takes no target.
		TouchBoard("D1x1_ObjIceCreamPrefab");
		Assert.Null(HSingleton<DCurStageMng>.I.CompulsionTargetObj);
		Assert.Equal(E_D_TUTORIAL_STATE.E_D_TUTO_TOWERATTACK, Step());
	}

	[Fact]
	public void ShownAgainUntilTheFirstStageIsCleared()
	{
		StartFirstStage();
		Assert.NotNull(DTutorialStateMng.I);

		// The same new player comes back to the first stage before clearing it: the tutorial again.
		HSingleton<HEtcMng>.I.LoadLevelAsync("4_GameScene");
		Player.Frames(30);
		Assert.NotNull(DTutorialStateMng.I);

		// With stage 1 cleared: the countdown, no tutorial.
		HSingleton<HMng>.I.UserTable.stage = 1;
		HSingleton<HEtcMng>.I.LoadLevelAsync("4_GameScene");
		Player.Frames(30);
		Assert.Null(DTutorialStateMng.I);
		Player.Frames(200);
		Assert.True(HSingleton<DCurStageMng>.I.bIsGameStart);
	}

	[Fact]
	public void MenuTabsFollowTheirButtons()
	{
		string sServer = TestGame.StartServer();
		TestGame.GuestToStageSelect(sServer);
		Player.Click("DHelpBtn");
		Player.Frames(2);
		// It opens on the first tab's first page: no left arrow.
		Assert.Equal("MTutorialFirstTapState", MTutorialUIStateMng.I.cSceneCurrent.GetClassName());
		Assert.False(GameObject.Find("LeftSprite").GetComponent<UISprite>().enabled);
		Assert.True(GameObject.Find("RightSprite").GetComponent<UISprite>().enabled);

		Player.Click("MRightArraw");
		Player.Click("MRightArraw");
		Player.Click("MLeftArraw");
		Player.Frames(30);
		Assert.Equal(-700f, GameObject.Find("MainImgScroll").transform.localPosition.x, 0);
		Assert.True(GameObject.Find("LeftSprite").GetComponent<UISprite>().enabled);

		Player.Click("SecondTapBtn");
		Player.Frames(2);
		Assert.Equal("MTutorialSecondTapState", MTutorialUIStateMng.I.cSceneCurrent.GetClassName());
		Assert.NotNull(GameObject.Find("SecondTapPrefab(Clone)"));

		// The third tab: a player at stage 4 has the first four towers, so a later tower's button does nothing.
		HSingleton<HMng>.I.UserTable.stage = 4;
		Player.Click("ThirdTapBtn");
		Player.Frames(2);
		Assert.Null(GameObject.Find("SecondTapPrefab(Clone)"));
		Player.Click("UIObject5Offset");
		Player.Frames(2);
		Assert.True(HasChild("UIObject0Offset", "MUITargetPrefab"));
		Player.Click("UIObject2Offset");
		Player.Frames(2);
		Assert.True(HasChild("UIObject2Offset", "MUITargetPrefab"));
		Assert.True(HasChild("UITitleImgOffset", "MUITitleImg2Prefab"));
		// Its title tells that tower's name, price and comment from the tables.
		DUITitleImgPrefab pTitle = (DUITitleImgPrefab)Object.FindObjectOfType(typeof(DUITitleImgPrefab));
		Assert.Equal("StarAngel", pTitle.TowerNameLabel.text);
		Assert.Equal(HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_BASICTOWER_BUY_MONEY + 18).ToString(), pTitle.TowerPriceLabel.text);
		Assert.Equal(HSingleton<HConfigMng>.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_TOWER_MESSAGE, 2), pTitle.TowerCommentLabel.text);

		Player.Click("FirstTapBtn");
		Player.Frames(2);
		Assert.Equal("MTutorialFirstTapState", MTutorialUIStateMng.I.cSceneCurrent.GetClassName());

		// The exit button closes the popup.
		Player.Click("MExitBtn");
		Player.Frames(2);
		Assert.Null(GameObject.Find("DUIHelpPrefab(Clone)"));
	}

	// A new guest reaches stage select and starts the first stage from its popup.
	static void StartFirstStage()
	{
		string sServer = TestGame.StartServer();
		TestGame.GuestToStageSelect(sServer);
		Player.Click("UIStage01Btn");
		Player.Frames(30);
		Player.Click("MStageStartBtn");
		Player.Frames(30);
	}

	static bool HasChild(string sParent, string sPart)
	{
		Transform t = GameObject.Find(sParent).transform;
		for (int i = 0; i < t.childCount; i++)
			if (t.GetChild(i).name.Contains(sPart)) return true;
		return false;
	}

	static E_D_TUTORIAL_STATE Step()
	{
		return DTutorialStateMng.I.eTutorialState;
	}

	// A touch on the board, which the stage reads through its rays when the button comes up.
	static void TouchBoard(string sName)
	{
		Player.Click(sName);
		Player.Frames(2);
	}
}
