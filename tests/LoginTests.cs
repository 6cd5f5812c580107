/*
 * Drives the game through Player and TestGame from boot to stage select in guest mode, then checks
 * the local data that this path depends on. The values saved through DSharePrefMng are checked for
 * round trips and for missing keys. A prefs file that is reused across two boots must bring back
 * the same guest user. Skill unlocks must follow the saved stage, a reload must count down the
 * saved heart timer, and texts must come in the saved language.
 */
using System.IO;
using UnityEngine;
using Xunit;

// From the login scene to stage select in guest play, and the local save and texts it rests on.
public class LoginTests
{
	[Fact]
	public void GuestPlayReachesStageSelectWithItsDataKeptOnThisDevice()
	{
		string sServer = TestGame.StartServer();
		TestGame.GuestToStageSelect(sServer);

		Assert.Equal("3_StageSelectScene", Application.loadedLevelName);
		Assert.True(HSingleton<HMng>.I.bIsGuestMode);
		Assert.Equal(5, HSingleton<HMng>.I.UserTable.heart);
		Assert.Equal(100, HSingleton<HMng>.I.UserTable.character);
		Assert.True(HSingleton<DValueTableMng>.I.StageInfoDic.ContainsKey("Stage1"));
		// The raw PlayerPrefs string must differ from the plain value that DSharePrefMng reads
		// back, so the heart is not stored as plain text.
		Assert.NotEqual("5", PlayerPrefs.GetString("heart"));
		Assert.Equal(5, HSingleton<DSharePrefMng>.I.GetIntData("heart"));
	}

	[Fact]
	public void ASecondRunWithTheSamePrefsFileFindsTheSavedUser()
	{
		string sServer = TestGame.StartServer();
		string sPrefs = Path.GetTempFileName();
		// GetTempFileName creates the file, so deleting it leaves a fresh path and the first boot
		// starts with no saved prefs.
		File.Delete(sPrefs);

		TestGame.Reset();
		// The prefs path is set after each Reset and before Boot, so both runs use the same file.
		EngineLoop.PrefsFile = sPrefs;
		Player.Boot(sServer);
		Player.Frames(320 + 90);
		Player.Click("YGuestModeLoginBtn");
		Player.Frames(200);
		long nUser = HSingleton<HMng>.I.UserTable.user;

		TestGame.Reset();
		EngineLoop.PrefsFile = sPrefs;
		Player.Boot(sServer);
		// Ten frames into the second boot, the login scene already knows from the file that the
		// last login was as a guest.
		Player.Frames(10);
		Assert.Equal("2_FBLoginScene", Application.loadedLevelName);
		Assert.Equal(LOGIN_METHOD.E_2_GUEST, HSingleton<YLoginMng>.I.LoginMethod);
		Player.Frames(80);
		Player.Click("YGuestModeLoginBtn");
		Player.Frames(200);
		Assert.Equal(nUser, HSingleton<HMng>.I.UserTable.user);
		Player.Click("DGuestLoginBtn");
		Player.Frames(60);

		Assert.Equal("3_StageSelectScene", Application.loadedLevelName);
		File.Delete(sPrefs);
	}

	[Fact]
	public void SavedValuesComeBackAsTheyWereAndAMissingOneReadsAsTheErrorValue()
	{
		TestGame.GuestToStageSelect(TestGame.StartServer());
		DSharePrefMng pPrefs = HSingleton<DSharePrefMng>.I;

		pPrefs.SaveData("hearttimetemp", "20261213101500");
		pPrefs.SaveData("gem", "42");

		Assert.Equal("20261213101500", pPrefs.GetStringData("hearttimetemp"));
		Assert.Equal(42, pPrefs.GetIntData("gem"));
		// A missing key reads as ERROR_INT for integers and as an empty string for strings, not as
		// zero.
		Assert.Equal(pPrefs.ERROR_INT, pPrefs.GetIntData("no such key"));
		Assert.Equal(string.Empty, pPrefs.GetStringData("no such key"));
	}

	[Fact]
	public void AGuestsSkillsUnlockAtTheirOwnStages()
	{
		TestGame.GuestToStageSelect(TestGame.StartServer());
		DValueTableMng pTables = HSingleton<DValueTableMng>.I;
		int nSkill2Stage = pTables.GetStageInfo(E_D_STAGE_INFO.E_D_SKILL2_UNLOCK_STAGE);
		// The check below relies on skill 2 unlocking at an earlier stage than skill 3.
		Assert.True(nSkill2Stage < pTables.GetStageInfo(E_D_STAGE_INFO.E_D_SKILL3_UNLOCK_STAGE));

		HSingleton<DSharePrefMng>.I.SaveData("stage", nSkill2Stage.ToString());
		// No frames run before the asserts, so the unlock must follow from this call alone.
		HSingleton<HEtcMng>.I.dUserRequest.SendUserInfo();

		Assert.True(HSingleton<HMng>.I.bSkillUnlock[1]);
		Assert.False(HSingleton<HMng>.I.bSkillUnlock[2]);
	}

	[Fact]
	public void AReloadCountsTheHeartsTheSavedTimeLeavesAndTakesEachSecondOffOnce()
	{
		TestGame.GuestToStageSelect(TestGame.StartServer());
		DSharePrefMng pPrefs = HSingleton<DSharePrefMng>.I;
		HMng pMng = HSingleton<HMng>.I;

		// A lost stage left 3 hearts and 480 s until full, 20 s ago: still 3, the next one in 4:40.
		pPrefs.SaveData("heart", "3");
		pPrefs.SaveData("hearttime", "480");
		// The time is stored in DateTime.ToString form, and the reload measures the elapsed
		// seconds from it.
		pPrefs.SaveData("hearttimetemp", System.DateTime.Now.AddSeconds(-20).ToString());
		HSingleton<HEtcMng>.I.dUserRequest.SendUserInfo();
		Assert.Equal(3, pMng.UserTable.heart);
		// The one-second range allows for the clock ticking between saving and reading.
		Assert.InRange(pMng.GetLeftTime(), 279, 280);

		// Reloaded again at once, the same 20 s are not taken off twice.
		long nTime = pMng.UserTable.hearttime;
		HSingleton<HEtcMng>.I.dUserRequest.SendHeartInfo();
		// At most one second may come off, because the 20 s were already counted by the first
		// reload.
		Assert.InRange(pMng.UserTable.hearttime, nTime - 1, nTime);

		// No heart, with 2400 s to wait 20 s ago: still none.
		pPrefs.SaveData("heart", "0");
		pPrefs.SaveData("hearttime", "2400");
		pPrefs.SaveData("hearttimetemp", System.DateTime.Now.AddSeconds(-20).ToString());
		// With no hearts and 2400 s still to wait, 20 s elapsed does not produce a heart.
		HSingleton<HEtcMng>.I.dUserRequest.SendHeartInfo();
		Assert.Equal(0, pMng.UserTable.heart);
	}

	[Fact]
	public void TextsComeInTheSavedLanguageAndInEnglishWhenNoneIsSaved()
	{
		TestGame.Reset();
		// Booting with no server and no saved language leaves the language empty, and texts fall
		// back to English.
		Player.Boot(null);
		HConfigMng pConfig = HSingleton<HConfigMng>.I;
		Assert.Equal(string.Empty, pConfig.language);
		string sEnglish = pConfig.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_MESSAGE, 13);
		Assert.Equal(pConfig.LocalizeLanguage["English"][E_H_MULTILANGUAGE_KIND.E_MESSAGE][13], sEnglish);

		pConfig.language = "Korean";
		// Setting the language also saves it under the "Language" PlayerPrefs key.
		Assert.Equal("Korean", PlayerPrefs.GetString("Language"));
		Assert.Equal(pConfig.LocalizeLanguage["Korean"][E_H_MULTILANGUAGE_KIND.E_MESSAGE][13], pConfig.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_MESSAGE, 13));
		// An index past the table reads as an empty string rather than failing.
		Assert.Equal(string.Empty, pConfig.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_MESSAGE, 10000));
	}
}
