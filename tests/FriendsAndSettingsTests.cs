using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

// Friends' and world rankings after a Facebook login, the invite list, and the settings popup: sound kept, reset, logout.
public class FriendsAndSettingsTests
{
	// A Facebook login through the sign-in stand-in and the server, to stage select.
	internal static void FacebookToStageSelect(string sServer)
	{
		// Logging out and handing over a fresh profile first keeps an earlier test's session or
		// edited profile out of this login.
		FacebookAndroid.logout();
		Facebook.pProfile = new FacebookProfile();
		TestGame.BootToLogin(sServer);
		Player.Click("YFacebookLoginBtn");
		// The 200 frames give the login requests time to be answered before the touch to start,
		// and the 100 frames after it let stage select load.
		Player.Frames(200);
		Player.Click("MTouchScreenToStart");
		Player.Frames(100);
	}

	static YRankingBoxInfo FriendRow(int nRow)
	{
		// Rows are named from 1; a missing row gives null rather than throwing, so
		// Assert.Null(FriendRow(4)) can check that there are only three rows.
		GameObject row = GameObject.Find("YRankingInfoPrefabs" + nRow);
		return row == null ? null : row.GetComponent<YRankingBoxInfo>();
	}

	[Fact]
	public void TheFirstStageSelectShowsTheFriendsRankingByTheirServerScores()
	{
		FacebookToStageSelect(TestGame.StartServer());

		Assert.Equal("3_StageSelectScene", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("MPrisePopupPrefab(Clone)"));
		// Score is goldstage + mission + object from the server's friend data, the second column the stage.
		string[,] arrExpected = { { "Friend One", "80", "24", "RPNo1Sprite" }, { "Friend Two", "27", "8", "RPNo2Sprite" }, { "Local Player", "0", "0", "RPNo3Sprite" } };
		// Row i + 1 holds rank i + 1, so its medal is RPNo{i+1}Sprite: Friend One, with a score of
		// 80, is first, and the local player, with 0, is third.
		for (int i = 0; i < 3; i++)
		{
			YRankingBoxInfo pRow = FriendRow(i + 1);
			Assert.Equal(arrExpected[i, 0], pRow.NameLabel.text);
			Assert.Equal(arrExpected[i, 1], pRow.ScoreLabel.text);
			Assert.Equal(arrExpected[i, 2], pRow.MissionLabel.text);
			Assert.Equal(arrExpected[i, 3], pRow.MedalSprite.spriteName);
		}
		Assert.Null(FriendRow(4));
		// The player's own box shows its rank among the three rows, the last one here.
		Assert.Equal("3", GameObject.Find("MyRankingBox(Clone)").GetComponent<YOnlyMyInfoPrefab>().GradeLabel.text);
		// A heart goes to a friend, not to the player's own row.
		Assert.True(FriendRow(1).LifeObject.enabled);
		Assert.False(FriendRow(3).LifeObject.enabled);
	}

	[Fact]
	public void AnInviteListOfOnePageHidesItsEmptySlots()
	{
		FacebookToStageSelect(TestGame.StartServer());
		Player.Click("YFriendsInvitationButton");
		Player.Frames(10);

		// The profile's three invitable friends fill three of the eight slots; the others take no touch.
		Assert.NotNull(GameObject.Find("InviteFriend3"));
		Assert.Null(GameObject.Find("InviteFriend4"));
		Assert.Null(GameObject.Find("InviteGreen8"));
		// Touching a filled slot selects that friend, and the counter then reads one selected.
		Player.Click("InviteFriend3");
		Assert.Equal("1/10", GameObject.Find("GreenMarkLabel").GetComponent<UILabel>().text);
	}

	[Fact]
	public void PicturesOfThePageLeftFillNoSlotOfTheNextPage()
	{
		FacebookToStageSelect(TestGame.StartServer());
		// Nine friends: the first page's pictures stall on a server that never answers, the ninth's fails at once.
		TcpListener pListener = new TcpListener(IPAddress.Loopback, 0);
		pListener.Start();
		// Of the nine friends, eight fill the first page's eight slots, so the ninth alone lands
		// on page 2.
		Facebook.pProfile.pInvitableFriends.Clear();
		for (int i = 1; i <= 9; i++)
			Facebook.pProfile.pInvitableFriends.Add(new FacebookUser { id = "invite_token_" + i, name = "Invitable " + i,
				pictureUrl = (i < 9 ? "http://127.0.0.1:" + ((IPEndPoint)pListener.LocalEndpoint).Port : "http://127.0.0.1") + "/picture/" + i + ".png" });
		// The new list goes through the login manager's invitable-friends handler before the popup
		// opens, so the popup builds from these nine.
		Facebook.instance.graphRequest("me/invitable_friends", HSingleton<YLoginMng>.I.GetInvitable_friends);
		try
		{
			// Frames that don't wait for the stalled pictures.
			GameObject.Find("YFriendsInvitationButton").SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
			for (int i = 0; i < 10; i++)
				EngineLoop.RunFrame();
			YInviteFriendsPopUpPrefab pPopup = (YInviteFriendsPopUpPrefab)UnityEngine.Object.FindObjectOfType(typeof(YInviteFriendsPopUpPrefab));
			GameObject.Find("InviteRightBtn").SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
			// This waits at most 100 frames and stops once slot 0 shows the ninth name; each sleep
			// gives the failing download's background task time to end.
			for (int i = 0; i < 100 && pPopup.Name[0].text != "Invitable 9"; i++)
			{
				EngineLoop.RunFrame();
				System.Threading.Thread.Sleep(5);
			}
			Assert.Equal("2/2", pPopup.PageNumbel.text);
			Assert.Equal("Invitable 9", pPopup.Name[0].text);

			// The first page's downloads end now, with nothing.
			while (pListener.Pending())
				pListener.AcceptSocket().Close();
			// Closing the accepted sockets and stopping the listener ends the first page's stalled
			// downloads without an answer.
			pListener.Stop();
			// These frames let those ended downloads be polled; slot 0 must still show Invitable
			// 9, so a late result from page 1 has not been written into page 2.
			for (int i = 0; i < 50; i++)
			{
				EngineLoop.RunFrame();
				System.Threading.Thread.Sleep(5);
			}
			Assert.Equal("Invitable 9", pPopup.Name[0].text);
		}
		finally
		{
			// Stopping here as well closes the listener when an assert fails before the earlier
			// Stop.
			pListener.Stop();
		}
	}

	[Fact]
	public void ASoundSwitchedOffIsSavedOnExitAndReadBackAndAppliedOnTheNextRun()
	{
		string sServer = TestGame.StartServer();
		// GetTempFileName creates the file, and deleting it leaves only the path, so the first run
		// boots with no saved prefs.
		string sPrefs = Path.GetTempFileName();
		File.Delete(sPrefs);
		for (int nRun = 0; nRun < 2; nRun++)
		{
			TestGame.Reset();
			// Both runs use the same prefs path, so whatever the first run saves on exit is what
			// the second run reads at boot.
			EngineLoop.PrefsFile = sPrefs;
			PlayerPrefs.SetInt("CutScene", 1);
			Player.Boot(sServer);
			Player.Frames(90);
			Player.Click("YGuestModeLoginBtn");
			Player.Frames(200);
			Player.Click("DGuestLoginBtn");
			Player.Frames(60);
			Player.Click("DSettingBtn");
			Player.Frames(2);
			// Only the first run switches the music off and exits; the second run just opens
			// settings, so the checks below see the loaded state.
			if (nRun == 0)
			{
				Assert.True(GameObject.Find("BGSoundOn") != null);
				Player.Click("MBGSoundBtn");
				Player.Click("MExitBtn");
				Player.Frames(2);
				Assert.Null(GameObject.Find("DUISettingPrefab(Clone)"));
			}
		}
		// Only the background switch was touched, so the effect volume stays at 1.
		Assert.Equal(0.0f, DAudioManager.I.fVolumeBG);
		Assert.Equal(1.0f, DAudioManager.I.fVolumeEffect);
		Assert.NotNull(GameObject.Find("BGSoundOff"));
		Assert.Null(GameObject.Find("BGSoundOn"));
		// The menu's music plays at the saved volume, and at 1 once music is on again.
		AudioSource pBgm = HSingletonScene<HMenuSceneMng>.I.SoundBGMSource;
		Assert.Equal(0.0f, pBgm.volume);
		Player.Click("MBGSoundBtn");
		Player.Frames(1);
		Assert.Equal(1.0f, pBgm.volume);
		File.Delete(sPrefs);
	}

	[Fact]
	public void TheCutScenePlaysAgainFromSettingsOverTheMenuAndPausesItsMusic()
	{
		TestGame.GuestToStageSelect(TestGame.StartServer());
		AudioSource pBgm = HSingletonScene<HMenuSceneMng>.I.SoundBGMSource;
		// The menu music is made to play so the test can see the cut scene stop it and the return
		// to the menu start it again.
		pBgm.loop = true;
		pBgm.Play();
		Player.Click("DSettingBtn");
		Player.Frames(5);
		Player.Click("CutInBtn");
		Player.Click("OkBtn");

		Assert.NotNull(UnityEngine.Object.FindObjectOfType(typeof(MCutScene)));
		Assert.False(pBgm.isPlaying);
		Player.Frames(400);

		Assert.Null(UnityEngine.Object.FindObjectOfType(typeof(MCutScene)));
		Assert.Null(UnityEngine.Object.FindObjectOfType(typeof(MChangeScene)));
		Assert.True(pBgm.isPlaying);
		Assert.Equal("3_StageSelectScene", Application.loadedLevelName);
	}

	[Fact]
	public void ResetInGuestPlayClearsTheSavedProgressAndGoesBackToLogin()
	{
		TestGame.GuestToStageSelect(TestGame.StartServer());
		// The values are set to nonzero numbers so that reading 0 afterwards shows that the reset
		// cleared them.
		HSingleton<DSharePrefMng>.I.SaveData("stage", "12");
		HSingleton<DSharePrefMng>.I.SaveData("goldstage", "4");
		HSingleton<DSharePrefMng>.I.SaveData("rank3", "2");

		Player.Click("DSettingBtn");
		Player.Click("MResetBtn");
		Player.Click("MResetPopup");
		// The question closes: only the "all data is deleted" popup is left.
		Assert.Single(Object.FindObjectsOfType(typeof(DMessagePopupPrefab)));
		Assert.Equal(0, HSingleton<DSharePrefMng>.I.GetIntData("stage"));
		Assert.Equal(0, HSingleton<DSharePrefMng>.I.GetIntData("goldstage"));
		Assert.Equal(0, HSingleton<DSharePrefMng>.I.GetIntData("rank3"));
		Player.Click("DGotoLoginSceneBtn");
		Player.Frames(10);

		Assert.Equal("2_FBLoginScene", Application.loadedLevelName);
	}

	[Fact]
	public void LogoutEndsTheFacebookSessionAndReturnsToTheLoginButtons()
	{
		FacebookToStageSelect(TestGame.StartServer());
		// The first stage select after a Facebook login opens the prize popup, which is closed
		// here before settings can be touched.
		Player.Click("MPriseCloseBtn");
		Player.Click("DSettingBtn");
		Player.Click("YLogOut");
		Player.Frames(90);

		Assert.Equal("2_FBLoginScene", Application.loadedLevelName);
		Assert.Equal(LOGIN_METHOD.E_0_NONE, HSingleton<YLoginMng>.I.LoginMethod);
		Assert.Equal(0, PlayerPrefs.GetInt("LoginMethod"));
		// The session check and the re-enabled Facebook button together show that a new sign-in is
		// possible.
		Assert.False(FacebookAndroid.isSessionValid());
		Assert.True(HSingleton<YLoginMng>.I.FacebookLoginButton.enabled);
	}
}
