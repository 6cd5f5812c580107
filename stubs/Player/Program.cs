// Stand-in for the Unity player: it does the engine's part and no more. It makes 0_Mngs with the managers that the
// scripts reach through HSingleton<T>.I, builds each scene that the code loads by name from a short table (the scene's
// manager with its state list and the named objects the code finds there, as blank placeholders), loads 1_CutScene
// and runs frames.
// Commands, from the arguments and then standard input: frames N, click NAME, scene, quit.
// Options: --server URL (the host DNetworkMng posts to), --prefs FILE (where PlayerPrefs are kept).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;

public static class Player
{
	// Each scene: one root object named after it, in the prefab text format that Resources.Load reads.
	static readonly Dictionary<string, string> Scenes = new Dictionary<string, string>
	{
		["1_CutScene"] = @"
1_CutScene
  SceneMng DCutSceneMng
  Etc
",
		["2_FBLoginScene"] = @"
2_FBLoginScene
  SceneMng HFBLoginSceneMng HTitleScene
  Etc
  PopupOffset
  ProgressBar
    ProgressBarSprite UISprite
    ProgressBarLabel UILabel
  MTouchScreenToStart MTouchScreenToStart Animation
  LoginBtnGroup
    YFacebookLoginBtn YFacebookLoginBtn BoxCollider Animation UIButtonMessage
    YFacebookBackground UISprite
    YGuestModeLoginBtn YGuestModeLoginBtn UIButtonMessage
    DGuestLoginBtn DGuestLoginBtn
SceneMng/HFBLoginSceneMng.SceneList = SceneMng/HTitleScene
SceneMng/HFBLoginSceneMng.pProgressBarGame = ProgressBar
SceneMng/HFBLoginSceneMng.pProgressBarSprite = ProgressBar/ProgressBarSprite
SceneMng/HFBLoginSceneMng.pProgressBarLabel = ProgressBar/ProgressBarLabel
SceneMng/HFBLoginSceneMng.pTouchScreenToStart_Game = MTouchScreenToStart
LoginBtnGroup/YFacebookLoginBtn/UIButtonMessage.functionName = ""ClickFacebookLoginBtn""
LoginBtnGroup/YGuestModeLoginBtn/UIButtonMessage.functionName = ""ClickLoginBtn""
",
	};

	static readonly string[] Managers = { "HMng", "HConfigMng", "DSharePrefMng", "DValueTableMng", "HPrefabMng", "HEtcMng",
		"DNetworkMng", "YLoginMng", "DObjPoolMng", "DAudioManager" };

	public static int Main(string[] args)
	{
		List<string> commands = new List<string>();
		string sServer = null;
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--server") sServer = args[++i];
			else if (args[i] == "--prefs") EngineLoop.PrefsFile = args[++i];
			else if (args[i] == "frames" || args[i] == "click") commands.Add(args[i] + " " + args[++i]);
			else commands.Add(args[i]);
		}

		Boot(sServer);
		foreach (string sCommand in commands)
			if (!Run(sCommand)) return Quit();
		string sLine;
		while ((sLine = Console.In.ReadLine()) != null)
			if (!Run(sLine.Trim())) break;
		return Quit();
	}

	// 0_Mngs with its managers, kept across scenes, then the first scene.
	public static void Boot(string sServer)
	{
		EngineLoop.SceneLoader = BuildScene;
		GameObject mngs = new GameObject("0_Mngs");
		UnityEngine.Object.DontDestroyOnLoad(mngs);
		foreach (string sManager in Managers)
			mngs.AddComponent(Type.GetType(sManager + ", AnimationOrTween"));
		if (sServer != null)
			mngs.GetComponent<DNetworkMng>().sHost = sServer;
		Application.LoadLevel("1_CutScene");
		Frames(1);
	}

	public static void BuildScene(string sScene)
	{
		Console.WriteLine("scene " + sScene);
		if (Scenes.TryGetValue(sScene, out string sText))
			EngineLoop.BuildFromText(sScene, sText);
	}

	// Runs frames; a frame waits for the requests still on their way, as the real time between frames would.
	public static void Frames(int nCount)
	{
		for (int n = 0; n < nCount && !EngineLoop.QuitRequested; n++)
		{
			while (EngineLoop.PendingRequests > 0)
				Thread.Sleep(5);
			EngineLoop.RunFrame();
		}
	}

	static bool Run(string sCommand)
	{
		string[] words = sCommand.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return true;
		switch (words[0])
		{
			case "frames": Frames(int.Parse(words[1])); break;
			case "click": Click(words[1]); break;
			case "scene": PrintScene(); break;
			case "quit": return false;
			default: Console.WriteLine("unknown command: " + sCommand); break;
		}
		return !EngineLoop.QuitRequested;
	}

	// A touch, as NGUI's camera sends it: OnClick to the active object of that name or carrying that script.
	public static void Click(string sName)
	{
		GameObject target = GameObject.Find(sName);
		if (target == null)
			target = UnityEngine.Object.FindObjectsOfType(typeof(MonoBehaviour)).Cast<MonoBehaviour>()
				.Where(mb => mb.GetType().Name == sName && mb.gameObject.activeInHierarchy).Select(mb => mb.gameObject).FirstOrDefault();
		if (target == null)
		{
			Console.WriteLine("click: no active " + sName);
			return;
		}
		Console.WriteLine("click " + target.name);
		EngineLoop.Touch();
		target.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
		Frames(1);
	}

	static void PrintScene()
	{
		Console.WriteLine("loaded scene: " + Application.loadedLevelName);
		foreach (GameObject root in EngineLoop.RootObjects)
			Print(root.transform, 1);
	}

	static void Print(Transform t, int nDepth)
	{
		string sScripts = string.Join(" ", UnityEngine.Object.FindObjectsOfType(typeof(MonoBehaviour)).Cast<MonoBehaviour>()
			.Where(mb => mb.gameObject == t.gameObject).Select(mb => mb.GetType().Name));
		Console.WriteLine(new string(' ', nDepth * 2) + t.name + (t.gameObject.activeSelf ? "" : " (inactive)") + (sScripts.Length > 0 ? " [" + sScripts + "]" : ""));
		for (int i = 0; i < t.childCount; i++)
			Print(t.GetChild(i), nDepth + 1);
	}

	static int Quit()
	{
		EngineLoop.Shutdown();
		return 0;
	}
}
