using System;
using UnityEngine;
using Xunit;

// Stage select in guest play: the saved progress on the stage buttons, the stage popup and its start, hearts and locks.
public class StageSelectTests
{
	[Fact]
	public void SavedProgressOpensItsStagesAndAnOpenStageStartsWithAHeart()
	{
		GuestWithProgress(p =>
		{
			p.SaveData("stage", "3");
			p.SaveData("rank1", "3");
			p.SaveData("mission11", "1");
			p.SaveData("rank2", "1");
		});

		Assert.Equal("LMClearCoinGSprite", Button(1).spriteName);
		Assert.Equal("IGMissionStarSprite", Star(1, 1).spriteName);
		Assert.Equal("IGMissionStarBackSprite", Star(1, 2).spriteName);
		Assert.Equal("LMClearCoinBSprite", Button(2).spriteName);
		Assert.Equal("LMClearCoinNSprite", Button(4).spriteName);
		Assert.NotEqual("LMClearCoinNSprite", Button(5).spriteName);

		Player.Click("UIStage05Btn");
		Assert.Null(GameObject.Find("MStagePopupPrefab(Clone)"));

		Player.Click("UIStage04Btn");
		Assert.Equal("4", GameObject.Find("StageValueLabel").GetComponent<UILabel>().text);
		Player.Click("MStageStartBtn");
		Player.Frames(2);

		Assert.Equal("4_GameScene", Application.loadedLevelName);
		Assert.Equal(4, HSingleton<HMng>.I.nPlayingStage);
	}

	// A heart comes back when its time is up, and the next one counts from the table's time for the new count.
	[Fact]
	public void AHeartRefillsWhenItsTimeIsUpAndTheNextCountsFromTheTable()
	{
		GuestWithProgress(p => { });
		HMng pMng = HSingleton<HMng>.I;
		pMng.UserTable.heart = 3;
		pMng.UserTable.hearttime = pMng.HeartTime[3];
		pMng.fStarCoolTime = Time.time;
		Assert.Equal(pMng.HeartTime[3] - pMng.HeartTime[4], pMng.GetLeftTime());

		// The heart was lost ten minutes ago.
		HSingleton<DSharePrefMng>.I.SaveData("hearttimetemp", System.DateTime.Now.AddSeconds(-600).ToString());
		pMng.fStarCoolTime = Time.time - (pMng.HeartTime[3] - pMng.HeartTime[4]);
		Player.Frames(1);

		Assert.Equal(4, pMng.UserTable.heart);
		Assert.Equal(4, HSingleton<DSharePrefMng>.I.GetIntData("heart"));
		Assert.Equal(pMng.HeartTime[4], pMng.GetLeftTime());

		// A reload at once counts from the refill, not from the lost heart's time.
		HSingleton<HEtcMng>.I.dUserRequest.SendHeartInfo();
		Assert.Equal(4, pMng.UserTable.heart);
		Assert.InRange(pMng.UserTable.hearttime, pMng.HeartTime[4] - 1, pMng.HeartTime[4]);
	}

	// Stage 31 waits behind its lock: the unlock offered for cash goes unpaid, and two hours after its first showing it opens.
	[Fact]
	public void ALockedStageShowsItsLockUntilItsTimeIsUpAndCashGoesUnpaid()
	{
		GuestWithProgress(p => p.SaveData("stage", "30"));

		Player.Click("UIStage31Btn");
		Assert.Null(GameObject.Find("MStagePopupPrefab(Clone)"));
		Assert.NotNull(LockPopup());
		Player.Click("PaymentBtn");
		Assert.Equal(0, HSingleton<HMng>.I.UserTable.AchieveData.stagelock30);
		Player.Click("ExitBtn");
		Assert.Null(LockPopup());

		HSingleton<DSharePrefMng>.I.SaveData("Stage31Lock", DateTime.Now.AddHours(-3).ToString());
		Player.Click("UIStage31Btn");
		Assert.Equal(1, HSingleton<HMng>.I.UserTable.AchieveData.stagelock30);
		Assert.Equal(1, HSingleton<DSharePrefMng>.I.GetIntData("stagelock30"));
		Player.Click("ExitBtn");
		Player.Click("UIStage31Btn");
		Assert.NotNull(GameObject.Find("MStagePopupPrefab(Clone)"));
	}

	// With no heart the stage stays unstarted and the prompt leads to the heart shop, where cash goes unpaid.
	[Fact]
	public void WithNoHeartTheStartOffersPaymentInstead()
	{
		GuestWithProgress(p => { });
		HMng pMng = HSingleton<HMng>.I;
		pMng.UserTable.heart = 0;
		pMng.UserTable.hearttime = pMng.HeartTime[0];
		pMng.fStarCoolTime = Time.time;

		Player.Click("UIStage01Btn");
		Player.Click("MStageStartBtn");
		Player.Frames(2);
		Assert.Equal("3_StageSelectScene", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("DMessagePopupPrefab(Clone)"));

		Player.Click("DGotoPaymentBtn");
		Assert.NotNull(GameObject.Find("MStarPopupPrefab(Clone)"));
		Player.Click("SecondTapBtn");
		Player.Click("LeftPaymentBtn");
		Player.Frames(2);
		Assert.Equal(0, HSingleton<HMng>.I.UserTable.heart);
	}

	// Guest login through the server, the saved values the test gives, then guest play to stage select.
	private static void GuestWithProgress(Action<DSharePrefMng> seed)
	{
		TestGame.BootToLogin(TestGame.StartServer());
		Player.Click("YGuestModeLoginBtn");
		Player.Frames(200);
		seed(HSingleton<DSharePrefMng>.I);
		Player.Click("DGuestLoginBtn");
		Player.Frames(60);
		Assert.Equal("3_StageSelectScene", Application.loadedLevelName);
	}

	private static UnityEngine.Object LockPopup()
	{
		return UnityEngine.Object.FindObjectOfType(typeof(D31StageLockPrefab));
	}

	private static UISprite Button(int nStage)
	{
		return GameObject.Find("UIStage" + nStage.ToString("00") + "Btn").GetComponent<UISprite>();
	}

	private static UISprite Star(int nStage, int nMission)
	{
		return GameObject.Find("DMissionStar" + nMission + "Prefab" + nStage + "(Clone)").transform.FindChild("MissionStarSprite").GetComponent<UISprite>();
	}
}
