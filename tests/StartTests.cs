using UnityEngine;
using Xunit;

// The start: the player boots 0_Mngs and the cut scene hands over to the login scene.
public class StartTests
{
	[Fact]
	public void BootReachesTheLoginSceneWithItsTitleStateEntered()
	{
		TestGame.Reset();
		Player.Boot(null);
		Assert.Equal("1_CutScene", Application.loadedLevelName);

		Player.Frames(320);

		Assert.Equal("2_FBLoginScene", Application.loadedLevelName);
		Assert.Equal("HTitleScene", HSingletonScene<HFBLoginSceneMng>.I.cSceneCurrent.GetClassName());
		Assert.Equal(1, PlayerPrefs.GetInt("CutScene"));
	}
}
