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
		Assert.NotEqual("5", PlayerPrefs.GetString("heart"));
		Assert.Equal(5, HSingleton<DSharePrefMng>.I.GetIntData("heart"));
	}
}
