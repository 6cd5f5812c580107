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
	// Each scene: one root object named after it, in the prefab text format that Resources.Load reads. 4_GameScene's UI
	// offsets stand at the edges and corners of the game's 800x480 screen, off the board.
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
  YFacebookLogin YFacebookLoginBtn Animation
  LoginBtnGroup
    YFacebookLoginBtn BoxCollider UIButtonMessage
    YFacebookBackground UISprite
    YGuestModeLoginBtn YGuestModeLoginBtn UIButtonMessage
    DGuestLoginBtn DGuestLoginBtn
SceneMng/HFBLoginSceneMng.SceneList = SceneMng/HTitleScene
SceneMng/HFBLoginSceneMng.pProgressBarGame = ProgressBar
SceneMng/HFBLoginSceneMng.pProgressBarSprite = ProgressBar/ProgressBarSprite
SceneMng/HFBLoginSceneMng.pProgressBarLabel = ProgressBar/ProgressBarLabel
SceneMng/HFBLoginSceneMng.pTouchScreenToStart_Game = MTouchScreenToStart
LoginBtnGroup/YFacebookLoginBtn/UIButtonMessage.target = YFacebookLogin
LoginBtnGroup/YFacebookLoginBtn/UIButtonMessage.functionName = ""ClickFacebookLoginBtn""
LoginBtnGroup/YGuestModeLoginBtn/UIButtonMessage.functionName = ""ClickLoginBtn""
",
		["3_StageSelectScene"] = @"
3_StageSelectScene
  SceneMng HMenuSceneMng HMenuScene YRankingMng AudioSource DSetVolume
  Etc
  PopupOffset
  Camera Camera
  ""2D Camera"" Camera
  ClickParticle
  YRoadingScene YRoadingScene
  MVersionFont MVersionFont UILabel
  RankingBtn UISprite BoxCollider MPriseBtn Animation
  DSettingBtn DSettingBtn Animation
  StarBoardOffset DStarBoardOffset
    Star1 UISprite
    Star2 UISprite
    Star3 UISprite
    Star4 UISprite
    Star5 UISprite
    Font UILabel
    InfiniteSprite
    MStarEnenoughBtn MStarEnenoughBtn Animation UIButtonMessage
  MShopBtn MShopBtn Animation
  DMailBtn DMailBtn Animation
    MailHaveSprite UISprite
  MCouponBtn MCouponBtn UIButtonMessage
  MEventBtn MEventBtn
  DHelpBtn DHelpBtn Animation
DHelpBtn/DHelpBtn.Touch_Anim = DHelpBtn
  DPromotionBtn DPromotionBtn Animation
    Icon UISprite
DPromotionBtn/DPromotionBtn.Touch_Anim = DPromotionBtn
DPromotionBtn/DPromotionBtn.pIconSprite = DPromotionBtn/Icon
MShopBtn/MShopBtn.Touch_Anim = MShopBtn
DMailBtn/DMailBtn.Touch_Anim = DMailBtn
DMailBtn/DMailBtn.MailHaveSprite = DMailBtn/MailHaveSprite
MCouponBtn/UIButtonMessage.functionName = ""OnBtnRelease""
  CC_ScrollViewPanal UIPanel
    YChapter
SceneMng/HMenuSceneMng.SceneList = SceneMng/HMenuScene
SceneMng/HMenuSceneMng.SoundBGMSource = SceneMng
SceneMng/DSetVolume.type = E_D_AUDIO_BG
SceneMng/HMenuScene.Roading_Screen = YRoadingScene
SceneMng/HMenuScene.ScrollViewPanel = CC_ScrollViewPanal
SceneMng/HMenuScene.YChapterTrans = CC_ScrollViewPanal/YChapter
SceneMng/HMenuScene.pChapter_GameObject = CC_ScrollViewPanal/Chapter1, CC_ScrollViewPanal/Chapter2, CC_ScrollViewPanal/Chapter3, CC_ScrollViewPanal/Chapter4, CC_ScrollViewPanal/Chapter5, CC_ScrollViewPanal/Chapter6
SceneMng/HMenuScene.pChapterCloudState_GameObject = CC_ScrollViewPanal/Chapter1/Cloud, CC_ScrollViewPanal/Chapter2/Cloud, CC_ScrollViewPanal/Chapter3/Cloud, CC_ScrollViewPanal/Chapter4/Cloud, CC_ScrollViewPanal/Chapter5/Cloud, CC_ScrollViewPanal/Chapter6/Cloud
SceneMng/HMenuScene.RankingBtnSprite = RankingBtn
SceneMng/HMenuScene.RankingBtnCollider = RankingBtn
RankingBtn/MPriseBtn.OptionSprite = RankingBtn
RankingBtn/MPriseBtn.Touch_Anim = RankingBtn
DSettingBtn/DSettingBtn.Touch_Anim = DSettingBtn
SceneMng/HMenuScene.Particle_Effect = ClickParticle
SceneMng/HMenuScene.Particle_Cam = Camera
ClickParticle/GameObject.active = false
MVersionFont/MVersionFont.pVersion_Font = MVersionFont
StarBoardOffset/DStarBoardOffset.StarSprite = StarBoardOffset/Star1, StarBoardOffset/Star2, StarBoardOffset/Star3, StarBoardOffset/Star4, StarBoardOffset/Star5
StarBoardOffset/DStarBoardOffset.StarEnenoughGame = StarBoardOffset/MStarEnenoughBtn
StarBoardOffset/DStarBoardOffset.pLabel = StarBoardOffset/Font
StarBoardOffset/DStarBoardOffset.FontGame = StarBoardOffset/Font
StarBoardOffset/DStarBoardOffset.SpriteGame = StarBoardOffset/InfiniteSprite
StarBoardOffset/MStarEnenoughBtn/GameObject.active = false
StarBoardOffset/MStarEnenoughBtn/MStarEnenoughBtn.Touch_Anim = StarBoardOffset/MStarEnenoughBtn
StarBoardOffset/MStarEnenoughBtn/UIButtonMessage.functionName = ""OnStarClick""
" + StageMap(),
		["4_GameScene"] = @"
4_GameScene
  SceneMng HGameSceneMng HGameScene DGameTimer
  Camera Camera
  Etc
  ObjPoolMng DObjPoolMng
  GameSound DGameSoundManager
    Sound00 AudioSource DSetVolume
    Sound01 AudioSource DSetVolume
    Sound02 AudioSource DSetVolume
    Sound03 AudioSource DSetVolume
    Sound04 AudioSource DSetVolume
    Sound05 AudioSource DSetVolume
    Sound06 AudioSource DSetVolume
    Sound07 AudioSource DSetVolume
    Sound08 AudioSource DSetVolume
    Sound09 AudioSource DSetVolume
    Sound10 AudioSource DSetVolume
    Sound11 AudioSource DSetVolume
    Sound12 AudioSource DSetVolume
    Sound13 AudioSource DSetVolume
    Sound14 AudioSource DSetVolume
    Sound15 AudioSource DSetVolume
    Sound16 AudioSource DSetVolume
    Sound17 AudioSource DSetVolume
    Sound18 AudioSource DSetVolume
    Sound19 AudioSource DSetVolume
    Sound20 AudioSource DSetVolume
    Sound21 AudioSource DSetVolume
    Sound22 AudioSource DSetVolume
  SoundBGM AudioSource DSetVolume
  BackImgOffset
  CC_Offset
  EffectOffset
  TopLeftUIOffset
  TopUIOffset
  TopRightUIOffset
  DBottomLeftUIOffset
  DBottomCenterUIOffset
  DBottomRightUIOffset
  DNotBuildUIOffset
  PopupOffset
  PopupOffset_II
  PopupOffset_III
  UIPanel
SceneMng/HGameSceneMng.SceneList = SceneMng/HGameScene
SceneMng/HGameSceneMng.EffectOffset = EffectOffset
GameSound/Sound00/DSetVolume.type = E_D_AUDIO_EFFECT
GameSound/Sound01/DSetVolume.type = E_D_AUDIO_EFFECT
GameSound/Sound02/DSetVolume.type = E_D_AUDIO_EFFECT
GameSound/Sound03/DSetVolume.type = E_D_AUDIO_EFFECT
GameSound/Sound04/DSetVolume.type = E_D_AUDIO_EFFECT
GameSound/Sound05/DSetVolume.type = E_D_AUDIO_EFFECT
GameSound/Sound06/DSetVolume.type = E_D_AUDIO_EFFECT
GameSound/Sound07/DSetVolume.type = E_D_AUDIO_EFFECT
GameSound/Sound08/DSetVolume.type = E_D_AUDIO_EFFECT
GameSound/Sound09/DSetVolume.type = E_D_AUDIO_EFFECT
GameSound/Sound10/DSetVolume.type = E_D_AUDIO_EFFECT
GameSound/Sound11/DSetVolume.type = E_D_AUDIO_EFFECT
GameSound/Sound12/DSetVolume.type = E_D_AUDIO_EFFECT
GameSound/Sound13/DSetVolume.type = E_D_AUDIO_EFFECT
GameSound/Sound14/DSetVolume.type = E_D_AUDIO_EFFECT
GameSound/Sound15/DSetVolume.type = E_D_AUDIO_EFFECT
GameSound/Sound16/DSetVolume.type = E_D_AUDIO_EFFECT
GameSound/Sound17/DSetVolume.type = E_D_AUDIO_EFFECT
GameSound/Sound18/DSetVolume.type = E_D_AUDIO_EFFECT
GameSound/Sound19/DSetVolume.type = E_D_AUDIO_EFFECT
GameSound/Sound20/DSetVolume.type = E_D_AUDIO_EFFECT
GameSound/Sound21/DSetVolume.type = E_D_AUDIO_EFFECT
GameSound/Sound22/DSetVolume.type = E_D_AUDIO_EFFECT
SoundBGM/DSetVolume.type = E_D_AUDIO_BG
Camera/GameObject.tag = ""MainCamera""
TopLeftUIOffset/Transform.localPosition = (-400, 240)
TopUIOffset/Transform.localPosition = (0, 240)
TopRightUIOffset/Transform.localPosition = (400, 240)
DBottomLeftUIOffset/Transform.localPosition = (-400, -240)
DBottomCenterUIOffset/Transform.localPosition = (0, -240)
DBottomRightUIOffset/Transform.localPosition = (400, -240)
",
	};

	// 3_StageSelectScene's map, under CC_ScrollViewPanal: a chapter a theme (its stages end at 15, 30, 50, 65, 80, 100),
	// each with its cloud (chapter 1's off, as HMenuScene sets only the later ones) and, a stage, the offset the scroll
	// reads and the stage's button ("UIStage07Btn").
	static string StageMap()
	{
		int[] nLastStage = { 0, 15, 30, 50, 65, 80, 100 };
		System.Text.StringBuilder sb = new System.Text.StringBuilder();
		for (int c = 1; c < nLastStage.Length; c++)
		{
			string sChapter = "CC_ScrollViewPanal/Chapter" + c;
			sb.Append("    Chapter" + c + "\n      Cloud\n");
			if (c == 1)
				sb.Append(sChapter + "/Cloud/GameObject.active = false\n");
			for (int n = nLastStage[c - 1] + 1; n <= nLastStage[c]; n++)
			{
				string sOffset = sChapter + "/UIStage" + n + "Offset", sBtn = sOffset + "/UIStage" + n.ToString("00") + "Btn";
				sb.Append("      UIStage" + n + "Offset\n        UIStage" + n.ToString("00") + "Btn MStageBtn UISprite Animation\n");
				sb.Append(sOffset + "/Transform.localPosition = (" + ((n - nLastStage[c - 1] - 1) * 70 - 500) + ", 0)\n");
				sb.Append(sBtn + "/MStageBtn.pBtn_Sprite = " + sBtn + "\n" + sBtn + "/MStageBtn.Touch_Anim = " + sBtn + "\n");
			}
		}
		return sb.ToString();
	}

	static readonly string[] Managers = { "HMng", "HConfigMng", "DSharePrefMng", "DValueTableMng", "HPrefabMng", "HEtcMng",
		"DNetworkMng", "YLoginMng", "DAudioManager" };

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
		// The size 0_Mngs' HMng has in the scene: a flag a chapter.
		mngs.GetComponent<HMng>().bChapterUnLockState = new bool[6];
		// And a flag a skill.
		mngs.GetComponent<HMng>().bSkillUnlock = new bool[5];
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
		// The pool template that the scene's DObjPoolMng copies for each kind of pooled object (its pools hold this
		// scene's objects, so the manager goes with the scene).
		foreach (DObjPoolMng pPoolMng in UnityEngine.Object.FindObjectsOfType(typeof(DObjPoolMng)))
			pPoolMng.ObjPool = (GameObject)Resources.Load("0_Mngs/DObjPool", typeof(GameObject));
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
		// A name with '/' in it (made from a prefab path) is a name, not a path.
		if (target == null)
			target = UnityEngine.Object.FindObjectsOfType(typeof(GameObject)).Cast<GameObject>().FirstOrDefault(go => go.name == sName);
		if (target == null)
			target = UnityEngine.Object.FindObjectsOfType(typeof(MonoBehaviour)).Cast<MonoBehaviour>()
				.Where(mb => mb.GetType().Name == sName && mb.gameObject.activeInHierarchy).Select(mb => mb.gameObject).FirstOrDefault();
		if (target == null)
		{
			Console.WriteLine("click: no active " + sName);
			return;
		}
		// NGUI's camera and the 2D rays only find a collider that is on; the touch lands on its middle.
		Collider collider = target.GetComponent<Collider>();
		if (collider != null && !collider.enabled)
		{
			Console.WriteLine("click: " + target.name + " can't be touched now");
			return;
		}
		Console.WriteLine("click " + target.name);
		BoxCollider2D box = target.GetComponent<BoxCollider2D>();
		EngineLoop.Touch(target.transform.position + (box != null ? new Vector3(box.offset.x, box.offset.y, 0f) : Vector3.zero));
		target.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
		Frames(1);
	}

	static void PrintScene()
	{
		Console.WriteLine("loaded scene: " + Application.loadedLevelName);
		MonoBehaviour[] scripts = UnityEngine.Object.FindObjectsOfType(typeof(MonoBehaviour)).Cast<MonoBehaviour>().ToArray();
		foreach (MonoBehaviour mb in scripts)
		{
			// A scene manager's state machine: the state it is in.
			System.Reflection.FieldInfo f = mb.GetType().GetField("cSceneCurrent");
			if (f != null && typeof(HState).IsAssignableFrom(f.FieldType) && f.GetValue(mb) is HState state && state != null)
				Console.WriteLine("state of " + mb.GetType().Name + ": " + state.GetClassName());
		}
		ILookup<GameObject, string> scriptsOf = scripts.ToLookup(mb => mb.gameObject, mb => mb.GetType().Name);
		foreach (GameObject root in EngineLoop.RootObjects)
			Print(root.transform, 1, scriptsOf);
	}

	static void Print(Transform t, int nDepth, ILookup<GameObject, string> scriptsOf)
	{
		string sScripts = string.Join(" ", scriptsOf[t.gameObject]);
		Console.WriteLine(new string(' ', nDepth * 2) + t.name + (t.gameObject.activeSelf ? "" : " (inactive)") + (sScripts.Length > 0 ? " [" + sScripts + "]" : ""));
		for (int i = 0; i < t.childCount; i++)
			Print(t.GetChild(i), nDepth + 1, scriptsOf);
	}

	static int Quit()
	{
		EngineLoop.Shutdown();
		return 0;
	}
}
