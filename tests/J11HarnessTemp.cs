using UnityEngine;
using Xunit;
public class J11HarnessTemp
{
	static void Log(string s) { System.Console.WriteLine("HARNESS " + s); }
	static void Status()
	{
		DCurStageMng p = HSingleton<DCurStageMng>.I;
		if (p == null) { Log("scene " + Application.loadedLevelName); return; }
		Log("wave " + (p.nCurWave + 1) + "/" + p.nMaxWave + " money " + p.nMoney + " life " + p.nCarrotLife + " kills " + p.nMonsterKillCount + " towers " + p.CreateTowerList.Count + " started " + p.bIsGameStart);
	}
	static void Run(bool bClear)
	{
		string sServer = TestGame.StartServer();
		TestGame.GuestToStageSelect(sServer);
		HSingleton<DSharePrefMng>.I.SaveData("Tutorial", "1");
		HSingleton<HMng>.I.nPlayingStage = 1;
		HSingleton<HEtcMng>.I.LoadLevelAsync("4_GameScene");
		Player.Frames(150);
		Status();
		if (bClear)
			foreach (string t in new[] { "207", "404", "408" }) { Player.Click("DBlankObjPrefab" + t + "(Clone)"); Player.Frames(2); Player.Click("SeedShooter(Clone)"); Player.Frames(40); Status(); }
		for (int i = 0; i < 12; i++) { Player.Frames(600); Status(); }
		Log("clear popup " + (Object.FindObjectOfType(typeof(DStageClearPrefab)) != null) + ", fail popup " + (Object.FindObjectOfType(typeof(YMissionFailedPrefab)) != null));
		Log("saved: stage " + HSingleton<DSharePrefMng>.I.GetIntData("stage") + " rank1 " + HSingleton<DSharePrefMng>.I.GetIntData("rank1") + " heart " + HSingleton<DSharePrefMng>.I.GetIntData("heart") + " gem " + HSingleton<HMng>.I.UserTable.gem);
		Player.Click(bClear ? "DNextStageBtn" : "DHomeBtn");
		Player.Frames(5);
		Log("after button: scene " + Application.loadedLevelName + " stage " + HSingleton<HMng>.I.nPlayingStage);
	}
	[Fact] public void Clear() { Run(true); }
	[Fact] public void Fail() { Run(false); }
}
