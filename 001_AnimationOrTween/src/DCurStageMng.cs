/*
 * Runs one stage of play as a singleton. Awake scans the tile grid, loads road, wave, tower,
 * mission, effect and reward-popup data, and restores mission and object clear flags from saved
 * achievement data before anything reads them. Update first shows the tutorial, new-tower popup or
 * countdown once. After GameStart sets bIsGameStart, it routes taps to tower selection, the build
 * menu or target marking, checks fail, mission and object-clear conditions, and spawns monsters in
 * normal, castle or timed loop mode. StageClear and StageFail write DStaticResult and send
 * results, and server replies arrive through the OnGameResult handlers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DCurStageMng : HSingleton<DCurStageMng>
{
	#region Tile

	/// <summary>
	/// Destructible tiles found by LoadTileInfo, each listed once; the object-clear check in Update
	/// counts the stage as cleared when this is empty or holds a single tile whose parent name
	/// contains Castle.
	/// </summary>
	public List<DTile>				TileList;

	#endregion
	#region Wave

	[HideInInspector]
	public int						nMaxWave;			
	/// <summary>
	/// Number of parallel spawn tracks (children WaveInfo1..WaveInfoN); LoadWaveInfo sizes four
	/// arrays by it, so it must be at least 1 and match the scene's children.
	/// </summary>
	public int						nWaveCount = 1;		
	/// <summary>
	/// Zero-based wave index; ChangeWave loads the child named Wave plus this value plus one, so
	/// index 0 reads Wave1.
	/// </summary>
	public int						nCurWave;			
	/// <summary>
	/// Timed mode: spawns follow DLoopWave timings, the stage fails when the timer reaches zero,
	/// and medals come from the time left rather than from life.
	/// </summary>
	public bool						m_bIsLoop;			

	[HideInInspector]
	public double					fWaveStartDelay;	
	[HideInInspector]
	public bool						bIsWaving;			

	[HideInInspector]
	private DWaveInfo[]				WaveInfoArr;

	#endregion
	#region CreateTower

	[HideInInspector]
	public List<string>				m_CreateTowerList;	
	private int						m_nTowerCount;		

	[HideInInspector]
	public DCreateTowerUIPrefab		CreateTowerUIGame;	

	#endregion
	#region CreateMonster

	[HideInInspector]
	public List<stRoadInfo>			m_MoveRoadList;			
	[HideInInspector]
	public stRoadInfo[]				stStartInfo;		

	[HideInInspector]
	public List<DMonsterStateControl>	MonsterList;		
	[HideInInspector]
	public GameObject[]				CreateMonsterParentArr;
	[HideInInspector]
	public int						nMonsterCount;		
	/// <summary>
	/// Timer value at the last spawn; another spawn needs at least 0.8 of timer change since then.
	/// </summary>
	private double					fCreateDelay;		

	#endregion
	#region OffsetTrans

	/// <summary>
	/// Holds children named Tile{row}Line, each with cells named Tile plus a two-digit column.
	/// </summary>
	public Transform				m_TileParentTrans;		
	/// <summary>
	/// Holds WaveInfo1..N in wave modes or a DLoopWave child in loop mode.
	/// </summary>
	public Transform				m_nWaveParentTrans;		

	[HideInInspector]
	public Transform[]				nWaveInfoTransArr;	

	public Transform				CrashOffsetTrans;		
	public Transform				MissileOffsetTrans;		
	public Transform				TowerOffsetTrans;		
	public Transform				RoadOffsetTrans;		
	public Transform				MonsterOffsetTrans;		

	#endregion
	#region Mission

	[HideInInspector]
	public List<string>				MissionList;		

	/// <summary>
	/// Per-name counters, all starting at zero; StageClear adds the CrashObject entry to the
	/// destroyed-object count it sends.
	/// </summary>
	public Dictionary<string, int>	CrashObjectMissionDic;	
	/// <summary>
	/// Build counters per tower name plus a matching _Max key for each.
	/// </summary>
	public Dictionary<string, int>	TowerBuildMissionDic;	
	[HideInInspector]
	public int						nGetMoney;			
	public Dictionary<string, int>	TowerKillCountMissionDic;
	[HideInInspector]
	public int						nMonsterKillCount;	

	[HideInInspector]
	public DMissionOffset			MissionOffset;		
	[HideInInspector]
	public GameObject				MissionPopupGame;	
	[HideInInspector]
	public bool[]					bIsBasicMissionClear = new bool[HDefine.MISSION_MAXNUM];
	/// <summary>
	/// One "1" or "0" per mission slot, filled by StageClear and sent with the result.
	/// </summary>
	private string[]				sMissionInfo = new string[HDefine.MISSION_MAXNUM];

	#endregion
	#region Skill

	/// <summary>
	/// Remaining life in non-loop mode: zero or less fails the stage, and 10 or more gives three
	/// medals.
	/// </summary>
	public int						nCarrotLife = 10;	
	[HideInInspector]
	public DObjectState				CompulsionTargetObj;
	[HideInInspector]
	public UIPanel					TargetDisplayGame;	

	#endregion
	#region TowerController

	[HideInInspector]
	public DTowerPrefab				OnTowerPrefab;		
	public DTutoTowerPrefab			OnTutoTowerPrefab;	
	#endregion

	#region ScreenDisplay

	/// <summary>
	/// False until the first Update has run the one-time intro step.
	/// </summary>
	private bool					bIsLoading;			
	[HideInInspector]
	public bool						bIsGameStart;		

	[HideInInspector]
	public List<DTowerBaseController> CreateTowerList;

	/// <summary>
	/// Set for 8 seconds by SetFreezing; wave spawning skips while it is true.
	/// </summary>
	private bool					bIsFreezing;		

	[HideInInspector]
	public bool						bIsCreatePausePopup;

	#endregion
	#region Effect

	/// <summary>
	/// Fixed pool of 20 die effects used in turn by SetDieEffect.
	/// </summary>
	private List<DEffectPrefab>		EffectList;			

	#endregion
	#region StageClear

	[HideInInspector]
	public bool						bIsObjectClear;		

	[HideInInspector]
	public bool						bIsMissionAllClear;	

	#endregion

	/// <summary>
	/// Gap between a wave's start and its first spawn: 5 in loop mode, 4 otherwise, set in Start.
	/// </summary>
	private float					fCreateWaveDelayTime;		

	/// <summary>
	/// Filled by SetRandomTower only when it is empty at Start.
	/// </summary>
	public List<string>				sRandTowerBuildList;

	public bool						bIsNewTower;		
	/// <summary>
	/// Used to build the popup path 5_UI/NewTowerPopup/D plus this name plus PopupPrefab.
	/// </summary>
	public string					sNewTowerName;		 

	[HideInInspector]
	public Vector3					vP27_M27Pos;		
	/// <summary>
	/// Local position of the target marker under its target.
	/// </summary>
	[HideInInspector]
	public Vector3					vP27_P23Pos;		

	[HideInInspector]
	public bool						bIsPause;			

	/// <summary>
	/// Loop mode spawn table: parallel arrays of names, spawn times, counts, spawned counts and
	/// armed flags.
	/// </summary>
	private DLoopWave				LoopWaveScript;		
	[HideInInspector]
	public int						nDiamondCount;		

	/// <summary>
	/// First boss spawned; later bosses leave it unchanged, and its HP decides the castle and loop
	/// clears.
	/// </summary>
	public DObjectState				BossLifeState;		
	/// <summary>
	/// Set when the first boss is a FinalBoss or the stage is in loop mode.
	/// </summary>
	public bool						bIsCreateBoss;		

	/// <summary>
	/// Waves repeat in cycles with no final wave; the stage clears only when the tracked boss dies.
	/// </summary>
	public bool						bIsCastleMode;		
	[HideInInspector]
	public int						nCastleAddWave;		

	[HideInInspector]
	public bool						bIsHeartDiscount;	

	/// <summary>
	/// Next slot in the 10-entry ring of reward popups shared by money and diamonds.
	/// </summary>
	private int						nCompensationIndex = 0;            
	/// <summary>
	/// Next slot in the separate 10-entry ring of magnet money popups.
	/// </summary>
	private 		  int 				nMagnetCompensationIndex = 0;      
	private DCompensationUI[]		CompensationGame = new DCompensationUI[10];

	private DCompensationUI[]		MagnetCompensationGame = new DCompensationUI[10];

	/// <summary>
	/// Offset added to the wave number each spawn receives.
	/// </summary>
	public int						StartWave;			
	public int						nMoney = 200;		
	#region Challenge

	/// <summary>
	/// Starting time for loop mode.
	/// </summary>
	public int						nPlayTime = 999999;	

	#endregion

	[HideInInspector]
	public bool						bIsArrowStart = true;

	[HideInInspector]
	public bool						bIsChangeHP;		

	[HideInInspector]
	public bool						bIsCreateingChildMonster;

	[HideInInspector]
	public string					sLastUseSkill;		



	/// <summary>
	/// Set when the tutorial was opened; target taps then also need DTutorialStateMng's permission
	/// flags.
	/// </summary>
	private bool					bIsCreateTutorial;


	public bool						bIsPlayPauseBtn;	
	/// <summary>
	/// When set, the next tap on empty ground shows no not-build marker, and the flag is cleared.
	/// </summary>
	public bool						bIsBtnClick;		

	/// <summary>
	/// Not-build marker, created on first use and moved to each empty-ground tap.
	/// </summary>
	private GameObject				NotBuildGame;		

	#region EffectValue

	/// <summary>
	/// Count of die effects shown; its remainder by the pool size picks the slot.
	/// </summary>
	private int						EffectNum;			
	#endregion

	[HideInInspector]
	public bool						bIsClearSend;		
	/// <summary>
	/// Medal count 1 to 3 computed in StageClear and sent and logged with the result.
	/// </summary>
	private int						nMedal;				
	private int						nCrashObjCount;		
	/// <summary>
	/// Set by StageFail; the fail reply and quit handlers show the fail popup when it is set and
	/// load a scene otherwise.
	/// </summary>
	private bool					bIsClearFail;		
	private int						nResultSendCount;	

	private void Awake()
	{
		// Created first because LoadTileInfo adds placed towers to CreateTowerList and
		// CreateEffect fills EffectList.
		CreateTowerList = new List<DTowerBaseController>();
		EffectList = new List<DEffectPrefab>();

		vP27_M27Pos = new Vector3(+27.5f, -27.5f, 0);
		vP27_P23Pos = new Vector3(+27.5f, +23.0f, 0);

		// LoadWaveInfo reads the inspector flags m_bIsLoop and bIsCastleMode, so those must be set
		// in the scene before Awake.
		LoadTileInfo();				
		CreateRoadInfo();			
		LoadWaveInfo();				

		SetCreateTowerInfo();		

		MissionSetting();			
		CreateMission();			

		CreateEffect();				

		CreateCompensation();		
		CreateMagnetCompensation();	

		bIsLoading = false;			

		// Saved data as read here: entries 1 to MISSION_MAXNUM are per-mission flags, where 0
		// means not cleared, and entry 4 is the object-clear flag. Null for an unplayed stage
		// leaves every flag at its default.
		int[] nStageData = HSingleton<HMng>.I.GetStageAchieveData(HSingleton<HMng>.I.nPlayingStage);
		if(nStageData != null)
		{
			int nClearMission = 0;
			bool bMissionAllClear = false;
			string[] sMissionClear = new string[HDefine.MISSION_MAXNUM];
			for(int i = 0; i < HDefine.MISSION_MAXNUM; i++)
			{
				// Each mission starts as cleared and is reset when its saved flag is 0. With three
				// missions and saved flags 1,0,1, the result is true,false,true, nClearMission
				// becomes 1, and bIsMissionAllClear stays false.
				bIsBasicMissionClear[i] = true;

				if(nStageData[1 + i] == 0)
				{
					nClearMission++;
					bIsBasicMissionClear[i] = false;
				}					
			}
				
			if(nClearMission == 0)
				bIsMissionAllClear = true;
			else
				bIsMissionAllClear = false;

			if(nStageData[4] == 0)
				bIsObjectClear = false;
			else
				bIsObjectClear = true;
		}

		// The target marker is created hidden once; the tap handler recreates it if it has been
		// destroyed.
		TargetDisplayGame = HSingleton<HPrefabMng>.I.CreatePrefab("CC_Offset", E_H_RESOURCELOAD.E_4_GameScene,
			"5_UI/DTargetDisplayprefab", -1f, string.Empty, string.Empty).GetComponent<UIPanel>();
		TargetDisplayGame.gameObject.SetActive(false);			

		// Higher UIPanel depth draws later, so missiles render over monsters.
		MissileOffsetTrans.GetComponent<UIPanel>().depth = 5;	
		MonsterOffsetTrans.GetComponent<UIPanel>().depth = 4;	
	}

	private void Start()
	{
		// Runs in Start, so an inspector-filled sRandTowerBuildList is kept as is.
		SetRandomTower();			

		if(m_bIsLoop)
		{
			// Loop mode starts both timer values at nPlayTime; the stage fails when
			// DefaultGameTime reaches zero.
			DGameTimer.I.DefaultGameTime = nPlayTime;
			DGameTimer.I.dFlowTime = nPlayTime;

			fCreateWaveDelayTime = 5.0f;
		}
		else
		{
			fCreateWaveDelayTime = 4.0f;			
		}
	}

	/// <summary>
	/// Waits 0.3 seconds, then shows the short countdown on a restart and the three-count countdown
	/// otherwise.
	/// </summary>
	public IEnumerator CreateCountDown()
	{
		yield return new WaitForSeconds(0.3f);

		bIsArrowStart = true;

		if(HSingleton<HMng>.I.bIsRestart == true)
		{
			//PopupOffset
			HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset", E_H_RESOURCELOAD.E_4_GameScene, "5_UI/CountDownGoPrefab", string.Empty, string.Empty);
		}
		else
		{
			//PopupOffset
			HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset", E_H_RESOURCELOAD.E_4_GameScene, "5_UI/CountDown3GoPrefab", string.Empty, string.Empty);
		}
	}

	/// <summary>
	/// Waits 0.3 seconds, then shows the popup for sNewTowerName with the arrow flag off.
	/// </summary>
	private IEnumerator CreateNewTowerPopup()
	{
		yield return new WaitForSeconds(0.3f);

		bIsArrowStart = false;

		//PopupOffset
		HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset", E_H_RESOURCELOAD.E_4_GameScene, 
			"5_UI/NewTowerPopup/D" + sNewTowerName + "PopupPrefab", sNewTowerName + "PopupPrefab", string.Empty);
	}

	public void GameStart()
	{
		// Both spawn reference times take the timer's current value, so the first spawn waits
		// fCreateWaveDelayTime after this call.
		DGameTimer.I.GameTimerOn();

		fCreateDelay = DGameTimer.I.DefaultGameTime;
		fWaveStartDelay = DGameTimer.I.DefaultGameTime;

		bIsWaving = true;
		bIsGameStart = true;	

		int nThemeNum = HSingleton<HMng>.I.GetThemeNum(HSingleton<HMng>.I.nPlayingStage);
		// The theme number is offset from THEME1, so theme 1 plays THEME1 and theme 3 plays the
		// entry two after it.
		DGameSoundManager.PlayBgm(E_D_BGM_GAME.E_D_THEME1 + (nThemeNum - 1), true);

		Transform PopupOffset = GameObject.Find("PopupOffset").transform;
	} 

	private void Update()
	{
		// Runs once, on the first frame, then bIsLoading blocks it.
		if(bIsLoading == false)
		{
			// The tutorial runs only on stage 1 for a user with stage 0 whose saved Tutorial value
			// is below 1; the value is then saved as 0 and other stages save 1.
			if(HSingleton<DSharePrefMng>.I.GetIntData("Tutorial") < 1 && HSingleton<HMng>.I.nPlayingStage == 1 && HSingleton<HMng>.I.UserTable.stage == 0)
			{
				//튜토리얼
				HSingleton<HPrefabMng>.I.CreatePopupPrefab(transform.parent.name, E_H_RESOURCELOAD.E_4_GameScene, "9_Tutorial/DTutorialMng", string.Empty, string.Empty);
				bIsCreateTutorial = true;
				HSingleton<DSharePrefMng>.I.SaveData("Tutorial", "0");

				bIsPlayPauseBtn = true;
			}
			else
			{
				// A restart skips the new-tower popup and goes straight to the countdown.
				if(bIsNewTower == true && HSingleton<HMng>.I.bIsRestart == false)
				{
					StartCoroutine("CreateNewTowerPopup");

					HSingleton<DSharePrefMng>.I.SaveData("Tutorial", "1");			
				}
				else
				{
					StartCoroutine("CreateCountDown");

					HSingleton<DSharePrefMng>.I.SaveData("Tutorial", "1");			
				}
			}

			bIsLoading = true;
		}

		if(bIsGameStart == true)
		{
			// Taps count on mouse-button release, and not while the pause popup is up.
			if(Input.GetMouseButtonUp(0) && bIsCreatePausePopup == false)
			{
				RaycastHit2D[] hits = Physics2D.RaycastAll(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
				if(0 < hits.Length)
				{
					// When two or more colliders are hit and the first is a blank cell, the second
					// is used instead.
					RaycastHit2D hit = hits[0];
					if(2 <= hits.Length && hit.collider.name.Contains("Blank"))
					{
						hit = hits[1];
					}

					if(hit.collider != null)
					{
						// Tap priority: first a selected tower is deselected, then the tutorial
						// tower, then an open build menu is closed. Only when none of these is
						// open does the tap act on what was hit.
						if(OnTowerPrefab != null)
						{
							OnTowerPrefab.SetUnUpgrade();
							OnTowerPrefab = null;
						}
						else if(OnTutoTowerPrefab != null)
						{
							OnTutoTowerPrefab.SetUnUpgrade();
							OnTutoTowerPrefab = null;
						}
						else if(CreateTowerUIGame.gameObject.activeSelf == true || hit.collider.name.Contains("Blank"))
						{
							if(CreateTowerUIGame.gameObject.activeSelf == true)
							{
								CreateTowerUIGame.CloseUI();
							}
							else
							{
								// Blank cells are named DBlankObjPrefab plus the row and a
								// two-digit column. For DBlankObjPrefab307 the rest is 307, so the
								// column is 0*10+7 = 7 and the row is 3. Subtracting 48 turns an
								// ASCII digit into its value, and the row must be a single digit.
								string sIndex = hit.collider.name.Remove(0, "DBlankObjPrefab".Length);

								char[] cIndex = sIndex.ToCharArray(1, 2);
								CreateTowerUIGame.nXIndex = (cIndex[0] - 48) * 10 + (cIndex[1] - 48);

								cIndex = sIndex.ToCharArray(0, 1);
								CreateTowerUIGame.nYIndex = cIndex[0] - 48;

								// Finds the scene cell by the same row and column naming
								// LoadTileInfo uses, then offsets the menu by vP27_M27Pos.
								CreateTowerUIGame.transform.position = GameObject.Find("Tile" + CreateTowerUIGame.nYIndex + "Line").transform.FindChild(
									"Tile" + CreateTowerUIGame.nXIndex.ToString("00")).position;

								CreateTowerUIGame.transform.localPosition = CreateTowerUIGame.transform.localPosition + vP27_M27Pos;

								CreateTowerUIGame.gameObject.SetActive(true);
								DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_TW_SELECT);
							}
						}
						else if(hit.collider.tag == "CrashObject" || hit.collider.tag == "Monster")
						{
							// During the tutorial, targeting waits until DTutorialStateMng allows
							// it; otherwise it is always allowed.
							if((bIsCreateTutorial == true && DTutorialStateMng.I.bIsTargetSettingEnable == true) || bIsCreateTutorial == false)
							{
								// Tapping the object that is already the target clears the target
								// and hides the marker.
								if(CompulsionTargetObj != null && hit.collider.gameObject == CompulsionTargetObj.transform.parent.gameObject)
								{
									if((bIsCreateTutorial == true && DTutorialStateMng.I.bIsTargetSettingDisable == true) || bIsCreateTutorial == false)
									{
										CompulsionTargetObj = null;
										TargetDisplayGame.gameObject.SetActive(false);	
									}
								}
								else
								{
									// The target's DObjectState sits on the hit object's
									// MotionState child, and the marker is placed under that
									// child's parent.
									CompulsionTargetObj = hit.collider.gameObject.transform.FindChild("MotionState").GetComponent<DObjectState>();
									if(TargetDisplayGame == null)
									{
										HSingleton<HPrefabMng>.I.DestroyPrefab("5_UI/DTargetDisplayprefab(Clone)");
										TargetDisplayGame = HSingleton<HPrefabMng>.I.CreatePrefab("CC_Offset", E_H_RESOURCELOAD.E_4_GameScene,
											"5_UI/DTargetDisplayprefab", -1f, string.Empty, string.Empty).GetComponent<UIPanel>();
									}

									TargetDisplayGame.transform.parent = CompulsionTargetObj.transform.parent;
									TargetDisplayGame.transform.localPosition = vP27_P23Pos;
									// Objects two cells wide shift the marker 25 units to the
									// right.
									if(CompulsionTargetObj.nWidthSize == 2)
										TargetDisplayGame.transform.localPosition = TargetDisplayGame.transform.localPosition + (Vector3.right * 25);
									TargetDisplayGame.enabled = true;
									TargetDisplayGame.gameObject.SetActive(true);	
									DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_FOCUS);
								}
							}
						}
						else if(hit.collider.tag == "Tower")
						{
							// On stage 1 the tutorial's basic tower uses its own component and
							// selection field.
							if(HSingleton<HMng>.I.nPlayingStage == 1 && hit.collider.transform.name.Contains("DTutoBasicTowerPrefab(Clone)") == true)
							{
								OnTutoTowerPrefab = hit.collider.transform.GetComponent<DTutoTowerPrefab>();
								if(OnTutoTowerPrefab != null)
								{
									OnTutoTowerPrefab.SetUpgrade();
									DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_TW_SELECT);
								}
							}
							else
							{
								OnTowerPrefab = hit.collider.transform.GetComponent<DTowerPrefab>();
								if(OnTowerPrefab != null)
								{
									OnTowerPrefab.SetUpgrade();
									DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_TW_SELECT);
								}
							}
						}
						else
						{
							// Empty ground: the not-build marker is shown at the tap unless a
							// button consumed this tap.
							if(bIsBtnClick == false)
							{
								if(NotBuildGame == null)
								{
									NotBuildGame = HSingleton<HPrefabMng>.I.CreatePrefab("DNotBuildUIOffset", E_H_RESOURCELOAD.E_4_GameScene, 
										"5_UI/DNotBuildUIPrefab", Vector3.zero, Vector3.one, string.Empty, string.Empty);
								}
								else
								{
									// Switching it off before switching it on runs its enable
									// callbacks again when it is already showing.
									if(NotBuildGame.activeInHierarchy)
									{
										NotBuildGame.SetActive(false);
									}
									NotBuildGame.SetActive(true);
								}

								Vector3 target = Camera.main.ScreenToWorldPoint(Input.mousePosition);
								NotBuildGame.transform.position = target;
							}

							bIsBtnClick = false;
						}
					}
				}
				else if(OnTowerPrefab != null)
				{
					// Nothing was hit: the same deselect order applies, and the not-build marker
					// shows as for empty ground.
					OnTowerPrefab.SetUnUpgrade();
					OnTowerPrefab = null;
				}
				else if(OnTutoTowerPrefab != null)
				{
					OnTutoTowerPrefab.SetUnUpgrade();
					OnTutoTowerPrefab = null;
				}			
				else if(CreateTowerUIGame.gameObject.activeSelf == true)
				{
					CreateTowerUIGame.CloseUI();
				}
				else
				{
					if(bIsBtnClick == false)
					{
						if(NotBuildGame == null)
						{
							NotBuildGame = HSingleton<HPrefabMng>.I.CreatePrefab("DNotBuildUIOffset", E_H_RESOURCELOAD.E_4_GameScene, 
								"5_UI/DNotBuildUIPrefab", Vector3.zero, Vector3.one, string.Empty, string.Empty);
						}
						else
						{
							if(NotBuildGame.activeInHierarchy)
							{
								NotBuildGame.SetActive(false);
							}
							NotBuildGame.SetActive(true);
						}

						Vector3 target = Camera.main.ScreenToWorldPoint(Input.mousePosition);
						NotBuildGame.transform.position = target;
					}

					bIsBtnClick = false;
				}
			}

			// Non-loop stages fail when life reaches zero, and loop stages when the timer does.
			if((m_bIsLoop == false && nCarrotLife <= 0) || (m_bIsLoop == true && DGameTimer.I.DefaultGameTime <= 0))
			{
				if(bIsGameStart == true)
				{
					bIsGameStart = false;

					StageFail();					
					// Returns so this frame runs no mission, clear or spawn checks after a fail.
					return;
				}
			}


			// Counts slots whose nIsClear is 1, and flags all clear once every slot counts.
			if(bIsMissionAllClear == false)
			{
				int nCount = 0;
				for(int i = 0; i < HDefine.MISSION_MAXNUM; i++)
				{
					if(MissionOffset.MissionCommon[i].nIsClear == 1)
						nCount++;
				}

				if(nCount == HDefine.MISSION_MAXNUM)
				{
					bIsMissionAllClear = true;

					Debug.Log("MissionAllClear");
				}
			}

			if(bIsObjectClear == false)						
			{
				// The single remaining Castle tile does not count against the object clear.
				if(TileList.Count == 0 || 
					(HSingleton<DCurStageMng>.I.TileList.Count == 1 && HSingleton<DCurStageMng>.I.TileList[0].transform.parent.name.Contains("Castle")))
				{
					bIsObjectClear = true;			

					DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_GETMEDAL);
				}
			}

			if(bIsCastleMode == true)
			{
				// Spawning starts fCreateWaveDelayTime after the wave start. With a wave started
				// at timer 100 and a delay of 4, it begins at 96, and each later spawn needs 0.8
				// since the last one.
				if(fWaveStartDelay - DGameTimer.I.DefaultGameTime >= fCreateWaveDelayTime &&
					nCurWave < nMaxWave && bIsWaving == true)
				{
					if(bIsFreezing == false && fCreateDelay - DGameTimer.I.DefaultGameTime >= 0.8f)
					{
						int nCount = 0;

						// The wave number keeps growing across cycles: with nMaxWave 5, cycle 2,
						// nCurWave 3 and StartWave 0, spawns get 13.
						int nCastleWave = nCastleAddWave * nMaxWave + nCurWave + StartWave;
						for(int i = 0; i < nWaveCount; i++)
						{
							// Each track gives its next monster name or End. The wave stops only
							// when every track returns End in the same tick.
							string sMonsterName = WaveInfoArr[i].CreateMonsterName();
							if(sMonsterName == "End")
							{
								nCount++;
							}
							else
							{
								CreateMonster(sMonsterName, i, nCastleWave);
								fCreateDelay = DGameTimer.I.DefaultGameTime;
							}
						}

						if(nCount == nWaveCount)
							bIsWaving = false;
					}
				}
				else if(bIsWaving == false && MonsterList.Count == 0 &&
					bIsCreateingChildMonster == false)
				{
					// Castle waves wrap to 0 and increase the cycle count, so ChangeWave reloads
					// Wave1 and the waves repeat.
					fWaveStartDelay = DGameTimer.I.DefaultGameTime;
					nCurWave++;

					if(nCurWave >= nMaxWave)
					{
						nCurWave = 0;
						nCastleAddWave++;
					}
					bIsWaving = true;

					nMonsterCount = 0;
					ChangeWave();
				}

				// The castle stage clears only when the tracked boss's HP reaches zero.
				if(bIsCreateBoss == true && BossLifeState.nHP <= 0)
				{
					bIsGameStart = false;
					// bIsGameStart is cleared first so later frames do not schedule StageClear
					// again during the 0.5-second delay.
					Invoke("StageClear", 0.5f);
				}
			}
			else
			{
				if(m_bIsLoop == true)
				{					
					for(int i = 0; i < LoopWaveScript.sMonsterNameArr.Length; i++)
					{
						// An entry arms once the truncated flow time reaches its spawn time; a
						// spawn time of 120 arms at 120.9 remaining.
						if(LoopWaveScript.bSpawnMonsterArr[i] == false && (int)DGameTimer.I.dFlowTime <= LoopWaveScript.nMonsterSpawnTime[i])
						{
							LoopWaveScript.bSpawnMonsterArr[i] = true;
						}
						// fCreateDelay is shared across entries, so when two entries are ready in
						// the same frame only the first spawns, and the second waits 0.8 more.
						if(LoopWaveScript.bSpawnMonsterArr[i] == true && LoopWaveScript.nMonsterSpawnCountArr[i] < LoopWaveScript.nMonsterCountArr[i] &&
							fCreateDelay - DGameTimer.I.dFlowTime >= 0.8f)
						{							
							// Loop spawns all use track 0 and take their entry index plus
							// StartWave as the wave number.
							CreateMonster("3_Monster/" + LoopWaveScript.sMonsterNameArr[i], 0, i + StartWave);

							LoopWaveScript.nMonsterSpawnCountArr[i]++;

							fCreateDelay = DGameTimer.I.dFlowTime;
						}
					}

					// Loop mode clears when the boss is dead and no monsters remain.
					if(bIsCreateBoss == true && BossLifeState.nHP <= 0 && MonsterList.Count <= 0)
					{
						bIsGameStart = false;
						Invoke("StageClear", 0.5f);
					}
				}
				else if(fWaveStartDelay - DGameTimer.I.DefaultGameTime >= fCreateWaveDelayTime &&
					nCurWave < nMaxWave && bIsWaving == true)
				{
					// Same per-tick spawn as castle mode, but with nCurWave plus StartWave as the
					// wave number.
					if(bIsFreezing == false && fCreateDelay - DGameTimer.I.DefaultGameTime >= 0.8f)
					{
						int nCount = 0;

						for(int i = 0; i < nWaveCount; i++)
						{
							string sMonsterName = WaveInfoArr[i].CreateMonsterName();
							if(sMonsterName == "End")
							{
								nCount++;
							}
							else
							{
								CreateMonster(sMonsterName, i, nCurWave + StartWave);
								fCreateDelay = DGameTimer.I.DefaultGameTime;
							}
						}

						if(nCount == nWaveCount)
							bIsWaving = false;
					}
				}
				else
				{
					// Advances when spawning is done and the field is empty, or only the boss is
					// left when bIsCreateBoss is set.
					if(bIsWaving == false && 
						(MonsterList.Count == 0 ||
							(bIsCreateBoss == true && MonsterList.Count == 1)) &&
							bIsCreateingChildMonster == false)						
					{
						fWaveStartDelay = DGameTimer.I.DefaultGameTime;
						nCurWave++;
						bIsWaving = true;

						nMonsterCount = 0;
						ChangeWave();

						// Tells the wave display when the last wave, index nMaxWave minus 1,
						// begins.
						if(nCurWave == nMaxWave - 1)
						{
							GameObject.Find("DWaveInfoPrefab(Clone)").SendMessage("SetFinalWave");
						}
					}
					else if(nCurWave == nMaxWave && 
						bIsWaving == true &&
						MonsterList.Count == 0)
					{
						// After the last wave nCurWave equals nMaxWave. ChangeWave returned early
						// and the spawn branch no longer matches, so the stage clears once the
						// field is empty.
						bIsGameStart = false;

						Invoke("StageClear", 0.5f);
					}
				}
			}
		}
	}

	private void OnDestroy()
	{
		// Each list is cleared and dropped so nothing keeps scene objects alive after this manager
		// is destroyed.
		TileList.Clear();
		TileList = null;

		m_CreateTowerList.Clear();
		m_CreateTowerList = null;

		m_MoveRoadList.Clear();
		m_MoveRoadList = null;

		MonsterList.Clear();
		MonsterList = null;

		CreateTowerList.Clear();
		CreateTowerList = null;

		EffectList.Clear();
		EffectList = null;

		MissionList.Clear();
		MissionList = null;

		CrashObjectMissionDic.Clear();
		CrashObjectMissionDic = null;

		TowerBuildMissionDic.Clear();
		TowerBuildMissionDic = null;
	}

	/// <summary>
	/// For each grid cell: a single child tagged UnCrashObject is skipped, and a single Tower child
	/// registers its controller and gets a blank cell. Any other single child adds its DTile once,
	/// even when several cells reach the same DTile. Cells with zero or several children get a
	/// blank cell named with the row and two-digit column that the tap handler parses.
	/// </summary>
	private void LoadTileInfo()
	{
		m_MoveRoadList = new List<stRoadInfo>();

		int nTileHeightSize = HSingleton<DValueTableMng>.I.GetTileInfo(E_D_TILE_INFO.E_D_TILE_HEIGHT_SIZE);
		int nTileWidthSize = HSingleton<DValueTableMng>.I.GetTileInfo(E_D_TILE_INFO.E_D_TILE_WIDTH_SIZE);

		for(int i = 0; i < nTileHeightSize; i++)
		{
			for(int j = 0; j < nTileWidthSize; j++)
			{
				Transform TileParentTrans = m_TileParentTrans.transform.FindChild("Tile" + i + "Line").transform.FindChild("Tile" + (j).ToString("00"));
				int nChildCount = TileParentTrans.childCount;

				if(nChildCount == 1)
				{
					if(TileParentTrans.GetChild(0).tag == "UnCrashObject")
					{
						continue;
					}
					else if(TileParentTrans.GetChild(0).tag == "Tower")
					{
						CreateTowerList.Add(TileParentTrans.GetChild(0).FindChild("MotionState").GetComponent<DTowerBaseController>());

						//블랭크 칸 생성
						HSingleton<HPrefabMng>.I.CreatePrefab(TileParentTrans.gameObject, E_H_RESOURCELOAD.E_4_GameScene,
							"1_Tile/DBlankObjPrefab", 0, "DBlankObjPrefab" + i + j.ToString("00"), string.Empty);
					}
					else
					{
						DTile _nTile = TileParentTrans.GetChild(0).FindChild("MotionState").GetComponent<DTile>();
						if(TileList.Contains(_nTile) == false)
							TileList.Add(_nTile);
					}
				}
				else
				{
					HSingleton<HPrefabMng>.I.CreatePrefab(TileParentTrans.gameObject, E_H_RESOURCELOAD.E_4_GameScene,
						"1_Tile/DBlankObjPrefab", 0, "DBlankObjPrefab" + i + j.ToString("00"), string.Empty);
				}
			}
		}
	}

	private void CreateRoadInfo()
	{
		// Loads the road prefab named after the playing stage number under RoadOffsetTrans.
		HSingleton<HPrefabMng>.I.CreatePrefab(RoadOffsetTrans.gameObject, E_H_RESOURCELOAD.E_4_GameScene,
			"0_Road/DStageRoad" + HSingleton<HMng>.I.nPlayingStage, 0, string.Empty, string.Empty);
	}

	/// <summary>
	/// Loop mode uses one track and the DLoopWave table. Otherwise the wave count is chosen, the
	/// track arrays are sized, and Wave1 is loaded through ChangeWave.
	/// </summary>
	private void LoadWaveInfo()
	{
		if(m_bIsLoop == true)
		{
			LoopWaveScript = m_nWaveParentTrans.FindChild("DLoopWave").GetComponent<DLoopWave>();

			CreateMonsterParentArr = new GameObject[1];
			stStartInfo = new stRoadInfo[1];
		}
		else
		{
			nCurWave = 0;
            
			if(bIsCastleMode == true)
			{
				nMaxWave = m_nWaveParentTrans.FindChild("WaveInfo1").childCount;
			}
			else
			{
				nMaxWave = int.Parse(HSingleton<DValueTableMng>.I.GetWaveMaxCount(HSingleton<HMng>.I.nPlayingStage));
			}

			nWaveInfoTransArr = new Transform[nWaveCount];
			WaveInfoArr = new DWaveInfo[nWaveCount];
			CreateMonsterParentArr = new GameObject[nWaveCount];
			stStartInfo = new stRoadInfo[nWaveCount];

			for(int i = 0; i < nWaveCount; i++)
			{
				nWaveInfoTransArr[i] = m_nWaveParentTrans.FindChild("WaveInfo" + (i + 1));
			}

			ChangeWave();
		}
	}

	/// <summary>
	/// Does nothing once nCurWave equals nMaxWave. Otherwise it loads each track's child Wave plus
	/// nCurWave+1 and resets it before the next spawn tick.
	/// </summary>
	private void ChangeWave()
	{
		if(nMaxWave == nCurWave)
		{
			return;
		}

		for(int i = 0; i < nWaveCount; i++)
		{
			WaveInfoArr[i] = nWaveInfoTransArr[i].FindChild("Wave" + (nCurWave + 1)).GetComponent<DWaveInfo>();
			WaveInfoArr[i].ResetWave();
		}
	}

	/// <summary>
	/// Takes the monster from its pool, growing the pool by 5 for bosses or 10 for others when none
	/// is free. It then attaches the monster to the track's parent at the origin with unit scale,
	/// stamps index, track and wave, and activates it. Any exception is caught and logged with the
	/// two-digit wave number and prefab name.
	/// </summary>
	private void CreateMonster(string sPrefabName, int nStartNum, int nWave)
	{
		try
		{
			if(sPrefabName.Contains("Boss") == true)
			{
				GameObject oCreateMonster = HSingleton<DObjPoolMng>.I.GetObjPool(sPrefabName);
				if(oCreateMonster == null)
				{
					oCreateMonster = HSingleton<DObjPoolMng>.I.AddObjPool(sPrefabName, 5);
				}
				if(oCreateMonster != null)
				{
					oCreateMonster.transform.parent = CreateMonsterParentArr[nStartNum].transform;
					oCreateMonster.transform.localPosition = Vector3.zero;
					oCreateMonster.transform.localScale = Vector3.one;

					DMonsterStateControl MonsterStateScript = oCreateMonster.transform.FindChild("MotionState").GetComponent<DMonsterStateControl>();

					MonsterStateScript.nMonsterIdx = nMonsterCount;
					MonsterStateScript.nStartNum = nStartNum;
					MonsterStateScript.nWaveCounting = nWave;

					// Only the first boss becomes BossLifeState.
					if(BossLifeState == null)
					{
						BossLifeState = MonsterStateScript;

						if(sPrefabName.Contains("FinalBoss") == true || m_bIsLoop == true)						
						{
							bIsCreateBoss = true;
						}
					}

					oCreateMonster.SetActive(true);
				}
			}
			else
			{
				GameObject oCreateMonster = HSingleton<DObjPoolMng>.I.GetObjPool(sPrefabName);
				if(oCreateMonster == null)
				{
					oCreateMonster = HSingleton<DObjPoolMng>.I.AddObjPool(sPrefabName, 10);
				}
				if(oCreateMonster != null)
				{
					oCreateMonster.transform.parent = CreateMonsterParentArr[nStartNum].transform;
					oCreateMonster.transform.localPosition = Vector3.zero;
					oCreateMonster.transform.localScale = Vector3.one;

					DMonsterStateControl MonsterStateScript = oCreateMonster.transform.FindChild("MotionState").GetComponent<DMonsterStateControl>();
					MonsterStateScript.nStartNum = nStartNum;
					MonsterStateScript.nWaveCounting = nWave;
					MonsterStateScript.nMonsterIdx = nMonsterCount;

					oCreateMonster.SetActive(true);
				}
			}
		}
		catch
		{
			Debug.LogError((nCurWave + 1).ToString("00") + "번째 웨이브의 " + sPrefabName + "가 잘못되었습니다.");

		}
	}

	private void SetCreateTowerInfo()
	{
		m_CreateTowerList.Clear();
		// The value table entry is split on slashes, so A/B/C gives three names, and an empty
		// entry gives one empty name.
		string[] _CreateTowerCount = HSingleton<DValueTableMng>.I.GetCreateTower(HSingleton<HMng>.I.nPlayingStage).Split('/');

		for(int i = 0; i < _CreateTowerCount.Length; i++)
		{
			m_CreateTowerList.Add(_CreateTowerCount[i]);
		}
		m_nTowerCount = m_CreateTowerList.Count;

		// The build menu is created under PopupOffset_II and hidden until a blank cell is tapped.
		CreateTowerUIGame = HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset_II", E_H_RESOURCELOAD.E_4_GameScene, 
			"5_UI/DCreateTowerUIPrefab", "DCreateTowerUIPrefab", string.Empty).GetComponent<DCreateTowerUIPrefab>();

		CreateTowerUIGame.gameObject.SetActive(false);
	}

	public void SetMeteor()
	{
		HSingleton<HPrefabMng>.I.CreatePrefab("PopupOffset", E_H_RESOURCELOAD.E_4_GameScene,
		                                      "5_UI/DRocketEffect", 0f, string.Empty, string.Empty);

		// Damage lands 0.1 seconds after the rocket effect appears.
		Invoke("AllKillMonster", 0.1f);
	}

	/// <summary>
	/// Takes 1000 HP from each monster whose type sorts below the boss type, and leaves bosses
	/// untouched.
	/// </summary>
	private void AllKillMonster()
	{
		int nMonsterCount = MonsterList.Count;

		for(int i = 0; i < MonsterList.Count; i++)
		{
			if(MonsterList[i].eMonsterType < E_D_MONSTER_TYPE.E_D_MONSTER_BOSS)
			{
				MonsterList[i].nHP -= 1000;
			}
		}

		DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_SKILL_METEO);
	}

	/// <summary>
	/// Shows the heart effect and sound.
	/// </summary>
	public void SetLifePlus()
	{
		HSingleton<HPrefabMng>.I.CreatePrefab("PopupOffset", E_H_RESOURCELOAD.E_4_GameScene,
		                                      "5_UI/DHeartPrefab", -1f, string.Empty, string.Empty);

		DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_SKILL_HEART);
	}

	public void SetAttackSpdUp()
	{
		HSingleton<HPrefabMng>.I.CreatePrefab("PopupOffset", E_H_RESOURCELOAD.E_4_GameScene,
		                                      "5_UI/DAttackSpdUpEffect", -1f, string.Empty, string.Empty);

		// Every tower in CreateTowerList, placed or built, gets the speed boost.
		for(int i = 0; i < CreateTowerList.Count; i++)
		{
			CreateTowerList[i].SetAttackSpdUp();
		}

		DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_SKILL_SPDUP);
	}

	public void SetFreezing()
	{
		HSingleton<HPrefabMng>.I.CreatePrefab("PopupOffset", E_H_RESOURCELOAD.E_4_GameScene,
		                                      "5_UI/DFreezeEffect", -1f, string.Empty, string.Empty);

		// Freeze duration comes from the value table and is parsed as a float.
		float fFreezingTime = System.Convert.ToSingle(HSingleton<DValueTableMng>.I.GetSpecialInfo(E_D_SPECIALINFO.E_D_SKILLFREEZETIME));

		for(int i = 0; i < MonsterList.Count; i++)
		{
			// Monster types from NORMALBIG upward get the last SetFreeze argument set to true.
			MonsterList[i].SetFreeze(fFreezingTime, "DCreamerFreezeEffectPrefab", (MonsterList[i].eMonsterType >= E_D_MONSTER_TYPE.E_D_MONSTER_NORMALBIG));
		}

		DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_SKILL_FROZEN);

		bIsFreezing = true;
		// Wave spawning pauses for a fixed 8 seconds, independent of the table duration.
		Invoke("UnFreezing", 8f);
	}
	private void UnFreezing()
	{
		bIsFreezing = false;

		// Lowering fCreateDelay by 8 reduces the measured gap since the last spawn by 8. If the
		// last spawn was at timer 50 and this runs at 42, fCreateDelay becomes 42 and another 0.8
		// must pass.
		fCreateDelay -= 8f;	
	}

	/// <summary>
	/// Shows the slow effect and calls SetSlow on every live monster with fixed arguments.
	/// </summary>
	public void SetMultiSlow()
	{
		HSingleton<HPrefabMng>.I.CreatePrefab("PopupOffset", E_H_RESOURCELOAD.E_4_GameScene,
		                                      "5_UI/DMultiSlowEffect", -1f, string.Empty, string.Empty);

		float fSlowTime = System.Convert.ToSingle(HSingleton<DValueTableMng>.I.GetSpecialInfo(E_D_SPECIALINFO.E_D_SKILLSLOWTIME));

		for(int i = 0; i < MonsterList.Count; i++)
		{
			MonsterList[i].SetSlow(2, 8f, true, "DVaneSlowEffectPrefab");
		}

		DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_SKILL_SLOW);
	}

	/// <summary>
	/// Builds 20 effects named DEffectPrefab0 to DEffectPrefab19 under EffectOffset and calls
	/// DestroyPrefab on each before play; SetDieEffect then reuses them by index.
	/// </summary>
	private void CreateEffect()
	{
		for(int i = 0; i < 20; i++)
		{
			EffectList.Add(HSingleton<HPrefabMng>.I.CreatePrefab("EffectOffset", E_H_RESOURCELOAD.E_4_GameScene, 
				"8_Effect/DEffectPrefab", -1f, "DEffectPrefab" + i, string.Empty).GetComponent<DEffectPrefab>());
		}

		for(int i = 0; i < EffectList.Count; i++)
		{
			EffectList[i].DestroyPrefab();
		}
	}

	public void SetDieEffect(Vector3 EffectPos)
	{
		// The effects rotate: with 20 in the pool, the 24th call (EffectNum 23) uses slot 3.
		EffectList[EffectNum % EffectList.Count].transform.localPosition = EffectPos;
		EffectList[EffectNum % EffectList.Count].gameObject.SetActive(true);

		EffectNum++;
	}

	private void MissionSetting()
	{
		MissionList = new List<string>();
		for(int i = 0; i < HDefine.MISSION_MAXNUM; i++)
		{
			// One mission string per slot for the playing stage.
			MissionList.Add(HSingleton<DValueTableMng>.I.GetMissionInfo(HSingleton<HMng>.I.nPlayingStage, i));
		}

		#region CrashObjectMission

		CrashObjectMissionDic = new Dictionary<string, int>();

		// The theme number minus one selects the row of sprite names. Dictionary.Add throws on a
		// key already present, so a failed lookup or duplicate name is skipped by the empty catch.
		for(int i = 0; i < 4; i++)
		{
			try
			{
				CrashObjectMissionDic.Add(HSingleton<DValueTableMng>.I.Tile1x1SpriteName[
					HSingleton<HMng>.I.GetThemeNum(HSingleton<HMng>.I.nPlayingStage) - 1, i], 0);
			}
			catch{}
		}
		for(int i = 0; i < 3; i++)
		{
			try
			{
				CrashObjectMissionDic.Add(HSingleton<DValueTableMng>.I.Tile2x1SpriteName[
					HSingleton<HMng>.I.GetThemeNum(HSingleton<HMng>.I.nPlayingStage) - 1, i], 0);
			}
			catch{}
		}
		for(int i = 0; i < 3; i++)
		{
			try
			{
				CrashObjectMissionDic.Add(HSingleton<DValueTableMng>.I.Tile2x2SpriteName[
					HSingleton<HMng>.I.GetThemeNum(HSingleton<HMng>.I.nPlayingStage) - 1, i], 0);
			}
			catch{}
		}

		// Fixed counters for pickups, object sizes and tower names, each starting at zero.
		CrashObjectMissionDic.Add("Bomb", 0);
		CrashObjectMissionDic.Add("TimeUp", 0);
		CrashObjectMissionDic.Add("Money", 0);
		CrashObjectMissionDic.Add("SmallMoney", 0);
		CrashObjectMissionDic.Add("BigMoney", 0);
		CrashObjectMissionDic.Add("HiddenTower", 0);
		CrashObjectMissionDic.Add("CrashObject", 0);
		CrashObjectMissionDic.Add("LargeObject", 0);
		CrashObjectMissionDic.Add("MiddleObject", 0);
		CrashObjectMissionDic.Add("SmallObject", 0);

		CrashObjectMissionDic.Add("SeedShooter", 0);
		CrashObjectMissionDic.Add("MudShooter", 0);
		CrashObjectMissionDic.Add("StarAngel", 0);
		CrashObjectMissionDic.Add("DragoLarva", 0);
		CrashObjectMissionDic.Add("LaserSkull", 0);
		CrashObjectMissionDic.Add("WindBuster", 0);
		CrashObjectMissionDic.Add("GasTrooper", 0);
		CrashObjectMissionDic.Add("Firering", 0);
		CrashObjectMissionDic.Add("Thunderer", 0);
		CrashObjectMissionDic.Add("LaserSeal", 0);
		CrashObjectMissionDic.Add("Frogger", 0);
		CrashObjectMissionDic.Add("Salamander", 0);
		CrashObjectMissionDic.Add("Pumpkin", 0);
		CrashObjectMissionDic.Add("Spikefish", 0);
		CrashObjectMissionDic.Add("Magneticker", 0);
		CrashObjectMissionDic.Add("Creamer", 0);

		#endregion
		#region TowerBuildMission

		TowerBuildMissionDic = new Dictionary<string, int>();

		TowerBuildMissionDic.Add("LaserSeal", 0);
		TowerBuildMissionDic.Add("Pumpkin", 0);
		TowerBuildMissionDic.Add("Thunderer", 0);
		TowerBuildMissionDic.Add("SeedShooter", 0);
		TowerBuildMissionDic.Add("LaserSkull", 0);
		TowerBuildMissionDic.Add("Spikefish", 0);
		TowerBuildMissionDic.Add("GasTrooper", 0);
		TowerBuildMissionDic.Add("Salamander", 0);
		TowerBuildMissionDic.Add("Firering", 0);
		TowerBuildMissionDic.Add("MudShooter", 0);
		TowerBuildMissionDic.Add("Frogger", 0);
		TowerBuildMissionDic.Add("StarAngel", 0);
		TowerBuildMissionDic.Add("DragoLarva", 0);
		TowerBuildMissionDic.Add("WindBuster", 0);
		TowerBuildMissionDic.Add("Magneticker", 0);
		TowerBuildMissionDic.Add("Creamer", 0);

		// The _Max keys hold a second counter per tower name next to its plain build count.
		TowerBuildMissionDic.Add("LaserSeal_Max", 0);
		TowerBuildMissionDic.Add("Pumpkin_Max", 0);
		TowerBuildMissionDic.Add("Thunderer_Max", 0);
		TowerBuildMissionDic.Add("SeedShooter_Max", 0);
		TowerBuildMissionDic.Add("LaserSkull_Max", 0);
		TowerBuildMissionDic.Add("Spikefish_Max", 0);
		TowerBuildMissionDic.Add("GasTrooper_Max", 0);
		TowerBuildMissionDic.Add("Salamander_Max", 0);
		TowerBuildMissionDic.Add("Firering_Max", 0);
		TowerBuildMissionDic.Add("MudShooter_Max", 0);
		TowerBuildMissionDic.Add("Frogger_Max", 0);
		TowerBuildMissionDic.Add("StarAngel_Max", 0);
		TowerBuildMissionDic.Add("DragoLarva_Max", 0);
		TowerBuildMissionDic.Add("WindBuster_Max", 0);
		TowerBuildMissionDic.Add("Magneticker_Max", 0);
		TowerBuildMissionDic.Add("Creamer_Max", 0);

		nGetMoney = 0;

		#endregion

		#region KilledMissionDic

		TowerKillCountMissionDic = new Dictionary<string, int>();

		TowerKillCountMissionDic.Add("LaserSeal", 0);
		TowerKillCountMissionDic.Add("Pumpkin", 0);
		TowerKillCountMissionDic.Add("Thunderer", 0);
		TowerKillCountMissionDic.Add("SeedShooter", 0);
		TowerKillCountMissionDic.Add("LaserSkull", 0);
		TowerKillCountMissionDic.Add("Spikefish", 0);
		TowerKillCountMissionDic.Add("GasTrooper", 0);
		TowerKillCountMissionDic.Add("Salamander", 0);
		TowerKillCountMissionDic.Add("Firering", 0);
		TowerKillCountMissionDic.Add("MudShooter", 0);
		TowerKillCountMissionDic.Add("Frogger", 0);
		TowerKillCountMissionDic.Add("StarAngel", 0);
		TowerKillCountMissionDic.Add("DragoLarva", 0);
		TowerKillCountMissionDic.Add("WindBuster", 0);
		TowerKillCountMissionDic.Add("Magneticker", 0);
		TowerKillCountMissionDic.Add("Creamer", 0);

		nMonsterKillCount = 0;

		#endregion
	}

	/// <summary>
	/// The mission popup is created under PopupOffset and kept hidden.
	/// </summary>
	private void CreateMission()
	{
		MissionPopupGame = HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset",  E_H_RESOURCELOAD.E_4_GameScene,
			"7_Mission/DMissionPopupPrefab", string.Empty, string.Empty);

		MissionPopupGame.SetActive(false);
	}

	private void StageClear()
	{
		if(bIsClearSend == true)
		{
			return;
		}

		// Before results are built, TowerBuild missions that are not over-built and still at 0 are
		// cleared, and castle-crash missions not at state 2 are cleared.
		for(int i = 0; i < HDefine.MISSION_MAXNUM; i++)
		{
			if(MissionOffset.MissionCommon[i].sMissionTitle == "TowerBuildMission")
			{
				if(MissionOffset.MissionCommon[i].bIsOverBuild == false && MissionOffset.MissionCommon[i].nIsClear == 0)
				{
					MissionOffset.MissionCommon[i].GetComponent<DTowerBuildMissionReal>().MissionClear();
				}
			}
			else if(MissionOffset.MissionCommon[i].sMissionTitle == "CrashMission")
			{
				if(MissionOffset.MissionCommon[i].bIsCastleCrash == true && MissionOffset.MissionCommon[i].nIsClear != 2)
				{
					MissionOffset.MissionCommon[i].GetComponent<DCrashMissionReal>().MissionClear();
				}
			}
		}

		DStaticResult.nCurStageDeathWave = nCurWave;
		DStaticResult.nCurStageMaxWave  = nMaxWave;

		// Counts the missions saved as cleared (flag 1); null saved data leaves the count at 0.
		int[] nStageData = HSingleton<HMng>.I.GetStageAchieveData(HSingleton<HMng>.I.nPlayingStage);

		int nClearMission = 0;
		bool bMissionAllClear = false;
		if(nStageData != null)
		{
			for(int i = 0; i < HDefine.MISSION_MAXNUM; i++)
			{
				if (nStageData[1 + i] == 1)				
					nClearMission++;									
			}
		}			

		// When all were cleared before, or all are cleared now for the first time, every slot
		// sends 1.
		if(nClearMission == HDefine.MISSION_MAXNUM)
		{
			bMissionAllClear = false;

			sMissionInfo[0] = "1";
			sMissionInfo[1] = "1";
			sMissionInfo[2] = "1";
		}
		else
		{
			if(bIsMissionAllClear == true)
			{
				DStaticResult.bIsMissionFirstAllClear = true;

				sMissionInfo[0] = "1";
				sMissionInfo[1] = "1";
				sMissionInfo[2] = "1";
			}
			else
			{
				// For a new stage or a mission not cleared before, normal missions pass at
				// nIsClear 1 and UnderCount missions pass at nIsClear 0. Slots saved as cleared
				// keep the value sMissionInfo already holds.
				for(int i = 0; i < HDefine.MISSION_MAXNUM; i++)
				{
					if(nStageData == null)
					{
						if(MissionOffset.MissionCommon[i].sObjectType != "UnderCount" && MissionOffset.MissionCommon[i].nIsClear == 1)
						{
							sMissionInfo[i] = "1";
						}
						else if(MissionOffset.MissionCommon[i].sObjectType == "UnderCount" && MissionOffset.MissionCommon[i].nIsClear == 0)
						{
							sMissionInfo[i] = "1";
						} 
						else
						{
							sMissionInfo[i] = "0";
						}
					}
					else if(nStageData[1 + i] == 0)
					{
						if(MissionOffset.MissionCommon[i].sObjectType != "UnderCount" && MissionOffset.MissionCommon[i].nIsClear == 1)
						{
							sMissionInfo[i] = "1";
						}
						else if(MissionOffset.MissionCommon[i].sObjectType == "UnderCount" && MissionOffset.MissionCommon[i].nIsClear == 0)
						{
							sMissionInfo[i] = "1";
						} 
						else
						{
							sMissionInfo[i] = "0";
						}
					}
				}
			}
		}

		//스테이지에 따른 메달갯수
		if(!m_bIsLoop)
		{
			// Medals: life 10 or more gives 3, 6 to 9 gives 2, and less gives 1. Loop mode applies
			// the same thresholds to the time left.
			if(nCarrotLife >= 10)
				nMedal = 3;
			else if(nCarrotLife >= 6)
				nMedal = 2;
			else
				nMedal = 1;
		}
		else
		{
			if(DGameTimer.I.DefaultGameTime >= 10)
				nMedal = 3;
			else if(DGameTimer.I.DefaultGameTime >= 6)
				nMedal = 2;
			else
				nMedal = 1;
		}

		DStaticResult.nTroPhyInfo = nMedal;

		// Adds this run's CrashObject counter to the running destroyed-object count.
		nCrashObjCount += CrashObjectMissionDic["CrashObject"];
		DStaticResult.nGetDiamond = nDiamondCount;

		DStaticResult.bIsGameClear = true;


		//서버로 데이터 전송
		if(HSingleton<HMng>.I.bIsGuestMode)
		{
			HSingleton<HEtcMng>.I.dGameRequest.SendGameResultSuccess(
				HSingleton<HMng>.I.nPlayingStage.ToString(), nMedal.ToString(), 
				sMissionInfo[0], sMissionInfo[1], sMissionInfo[2], 
				(bIsObjectClear == true) ? "1" : "0",
				nCrashObjCount.ToString(), nGetMoney.ToString(), nDiamondCount.ToString(), nMonsterKillCount.ToString());

			HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset", E_H_RESOURCELOAD.E_4_GameScene,
								"11_Result/StageSucessPrefab", string.Empty, string.Empty);

			DGameSoundManager.PlayBgm(E_D_BGM_GAME.E_D_STAGECLEAR, false);			
		}
		else
		{		
			HSingleton<HEtcMng>.I.GameRequest.SendGameResultSuccess(
				HSingleton<HMng>.I.UserTable.user.ToString(),
				HSingleton<HMng>.I.nPlayingStage.ToString(), nMedal.ToString(), 
				sMissionInfo[0], sMissionInfo[1], sMissionInfo[2], 
				(bIsObjectClear == true) ? "1" : "0",
				nCrashObjCount.ToString(), nGetMoney.ToString(), nDiamondCount.ToString(), nMonsterKillCount.ToString());
		}

		// Setting this blocks a second send until a server callback resets it; a guest's result is saved at once and
		// waits for no reply, so the popup's buttons stay free.
		bIsClearSend = !HSingleton<HMng>.I.bIsGuestMode;

		// The timer is paused so loop time and spawns stop behind the result popup.
		DGameTimer.I.Pause();
	}

	/// <summary>
	/// Stops play and pauses the timer, records a failed result with the wave reached, then reports
	/// it. Guests with limited hearts send a fail at once and then get the fail popup here; others
	/// send to the server and continue in the OnGameResultFail handlers.
	/// </summary>
	public void StageFail()
	{
		bIsGameStart = false;

		DGameTimer.I.Pause();

		DStaticResult.bIsGameClear = false;
		DStaticResult.nTroPhyInfo = 0;
		DStaticResult.nCurStageDeathWave = nCurWave;
		DStaticResult.nCurStageMaxWave = nMaxWave;

		bIsClearFail = true;


		if(HSingleton<HMng>.I.bIsGuestMode)
		{
			if(HSingleton<HMng>.I.UserTable.heartinfinite == false)
			{
				HSingleton<HEtcMng>.I.dGameRequest.SendGameResultFail();
			}

			if(bIsClearFail == true)
			{
				HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset", E_H_RESOURCELOAD.E_4_GameScene,
					"11_Result/StageFailPrefab", string.Empty, string.Empty);

				DGameSoundManager.PlayBgm(E_D_BGM_GAME.E_D_STAGEFAIL, false);
			}
			else
			{
				if(HSingleton<HMng>.I.bIsRestart == false)
				{
					HSingleton<HEtcMng>.I.LoadLevelAsync("3_StageSelectScene");
				}
				else
				{
					HSingleton<HEtcMng>.I.LoadLevelAsync("4_GameScene");
				}
			}
		}
		else
		{
			HSingleton<HEtcMng>.I.GameRequest.SendGameResultFail(HSingleton<HMng>.I.UserTable.user.ToString(),
				HSingleton<HMng>.I.nPlayingStage.ToString());
		}
	}

	/// <summary>
	/// When the app goes to the background mid-stage, the pause popup is created once and the timer
	/// is paused.
	/// </summary>
	private void OnApplicationPause(bool pauseStatus)
	{	
		if(pauseStatus == true && HSingleton<DCurStageMng>.I.bIsGameStart == true)
		{
			if(bIsCreatePausePopup == false)
			{
				HSingleton<HPrefabMng>.I.CreatePrefab("PopupOffset", E_H_RESOURCELOAD.E_4_GameScene,
				                                      "5_UI/DPausePopupPrefab", -1f, string.Empty, string.Empty);
				bIsCreatePausePopup = true;

				DGameTimer.I.Pause();
			}
		}
	}

	/// <summary>
	/// Quitting reports the stage the same way StageFail does, with the fail popup or a scene load
	/// chosen by bIsClearFail.
	/// </summary>
	private void OnApplicationQuit()
	{
		Debug.Log("OnApplicationQuit");

		if(HSingleton<HMng>.I.bIsGuestMode)
		{
			if(HSingleton<HMng>.I.UserTable.heartinfinite == false)
			{
				HSingleton<HEtcMng>.I.dGameRequest.SendGameResultFail();
			}

			if(bIsClearFail == true)
			{
				HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset", E_H_RESOURCELOAD.E_4_GameScene,
					"11_Result/StageFailPrefab", string.Empty, string.Empty);

				DGameSoundManager.PlayBgm(E_D_BGM_GAME.E_D_STAGEFAIL, false);
			}
			else
			{
				if(HSingleton<HMng>.I.bIsRestart == false)
				{
					HSingleton<HEtcMng>.I.LoadLevelAsync("3_StageSelectScene");
				}
				else
				{
					HSingleton<HEtcMng>.I.LoadLevelAsync("4_GameScene");
				}
			}
		}
		else
		{
			HSingleton<HEtcMng>.I.GameRequest.SendGameResultFail(HSingleton<HMng>.I.UserTable.user.ToString(),
				HSingleton<HMng>.I.nPlayingStage.ToString());
		}
	}

	/// <summary>
	/// Lists up to 16 towers counted from the basic tower whose open stage is below the playing
	/// stage. A tower opening at stage 5 joins from stage 6 on.
	/// </summary>
	private void SetRandomTower()
	{
		if(sRandTowerBuildList.Count == 0)
		{
			sRandTowerBuildList = new List<string>();
			for(int i = 0; i < 16; i++)
			{
				if(HSingleton<DValueTableMng>.I.GetTowerOpenStageInfo((int)E_D_TOWER_NAME_IFNO.E_D_BASICTOWER + i) < HSingleton<HMng>.I.nPlayingStage)
				{
					sRandTowerBuildList.Add(HSingleton<DValueTableMng>.I.GetTowerNameInfo((E_D_TOWER_NAME_IFNO.E_D_BASICTOWER) + i));
				}
			}
		}
	}

	#region Result

	/// <summary>
	/// Server accepted the clear: clears the send guard, shows the result popup and music, and logs
	/// the result payload.
	/// </summary>
	private void OnGameResultSuccessSuccess()
	{
		bIsClearSend = false;

		HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset", E_H_RESOURCELOAD.E_4_GameScene,
		                                           "11_Result/StageSucessPrefab", string.Empty, string.Empty);

		DGameSoundManager.PlayBgm(E_D_BGM_GAME.E_D_STAGECLEAR, false);

		//GameResult_LOG
		Dictionary<string, string> strParam = new Dictionary<string, string>();
		// The logged id is the login service's id for that login method, otherwise the other
		// stored id.
		string strID = (HSingleton<YLoginMng>.I.LoginMethod == LOGIN_METHOD.E_1_FACEBOOK) ? HSingleton<HMng>.I.sFbId : HSingleton<HMng>.I.sMbId;
		strParam.Add("user", HSingleton<HMng>.I.UserTable.user.ToString());
		strParam.Add("id", strID);
		strParam.Add("stage", HSingleton<HMng>.I.nPlayingStage.ToString());
		strParam.Add("gem", nDiamondCount.ToString());
		strParam.Add("rank", nMedal.ToString());
		strParam.Add("mission1", sMissionInfo[0]);
		strParam.Add("mission2", sMissionInfo[1]);
		strParam.Add("mission3", sMissionInfo[2]);
		strParam.Add("object", (bIsObjectClear == true) ? "1" : "0");
		strParam.Add("gold", nGetMoney.ToString());
		strParam.Add("monster", nMonsterKillCount.ToString());
		strParam.Add("objectdestroy", nCrashObjCount.ToString());
		
		// The same payload is logged with code 2 here and code 4 in the failure reply.
		HSingleton<HEtcMng>.I.LogRequest.SendLog("2", "result success", HSingleton<HMng>.I.UserTable.user.ToString(), strID, JsonFx.Json.JsonWriter.Serialize(strParam));
	}

	private void OnGameResultSuccessFail()
	{
		bIsClearSend = false;

		HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset", E_H_RESOURCELOAD.E_4_GameScene,
		                                           "11_Result/StageSucessPrefab", string.Empty, string.Empty);

		DGameSoundManager.PlayBgm(E_D_BGM_GAME.E_D_STAGECLEAR, false);

		//GameResult_LOG
		Dictionary<string, string> strParam = new Dictionary<string, string>();
		string strID = (HSingleton<YLoginMng>.I.LoginMethod == LOGIN_METHOD.E_1_FACEBOOK) ? HSingleton<HMng>.I.sFbId : HSingleton<HMng>.I.sMbId;
		strParam.Add("user", HSingleton<HMng>.I.UserTable.user.ToString());
		strParam.Add("id", strID);
		strParam.Add("stage", HSingleton<HMng>.I.nPlayingStage.ToString());
		strParam.Add("gem", nDiamondCount.ToString());
		strParam.Add("rank", nMedal.ToString());
		strParam.Add("mission1", sMissionInfo[0]);
		strParam.Add("mission2", sMissionInfo[1]);
		strParam.Add("mission3", sMissionInfo[2]);
		strParam.Add("object", (bIsObjectClear == true) ? "1" : "0");
		strParam.Add("gold", nGetMoney.ToString());
		strParam.Add("monster", nMonsterKillCount.ToString());
		strParam.Add("objectdestroy", nCrashObjCount.ToString());

		HSingleton<HEtcMng>.I.LogRequest.SendLog("4", "result success", HSingleton<HMng>.I.UserTable.user.ToString(), strID, JsonFx.Json.JsonWriter.Serialize(strParam));
	}

	/// <summary>
	/// The result popup is shown even on a send error, but bIsClearSend stays set.
	/// </summary>
	private void OnGameResultSuccessError()
	{
		HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset", E_H_RESOURCELOAD.E_4_GameScene,
		                                           "11_Result/StageSucessPrefab", string.Empty, string.Empty);

		DGameSoundManager.PlayBgm(E_D_BGM_GAME.E_D_STAGECLEAR, false);
	}

	/// <summary>
	/// Adds to the wallet and the stage's earned total, then shows the amount at the given position
	/// in the next ring slot.
	/// </summary>
	public void AddMoney(int nMoney, Vector3 TargetVec3)
	{
		this.nMoney += nMoney;
		nGetMoney += nMoney;

		CompensationGame[nCompensationIndex].transform.localPosition = TargetVec3;
		CompensationGame[nCompensationIndex].SetMoney(nMoney);
		// The ring has 10 slots, so the eleventh reward reuses slot 0.
		CompensationUse();
	}

	public void AddMagnetMoney(int nMoney, Vector3 TargetVec3)
	{
		this.nMoney += nMoney;
		nGetMoney += nMoney;

		// Magnet rewards use their own ring of popups so they never reuse a regular reward popup.
		MagnetCompensationGame[nMagnetCompensationIndex].transform.localPosition = TargetVec3;
		MagnetCompensationGame[nMagnetCompensationIndex].SetMoney(nMoney);
		MagnetCompensationUse();
	}

	/// <summary>
	/// Diamonds share the money popup ring and do not count toward the earned total.
	/// </summary>
	public void AddDiamond(int nDiamond, Vector3 TargetVec3)
	{
		this.nDiamondCount += nDiamond;

		CompensationGame[nCompensationIndex].transform.localPosition = TargetVec3;
		CompensationGame[nCompensationIndex].SetDiamond(nDiamond);
		CompensationUse();
	}

	private void CompensationUse()
	{
		nCompensationIndex++;
		if(nCompensationIndex >= CompensationGame.Length)
		{
			nCompensationIndex = 0;
		}
	}

	private void MagnetCompensationUse()
	{
		nMagnetCompensationIndex++;
		if(nMagnetCompensationIndex >= MagnetCompensationGame.Length)
		{
			nMagnetCompensationIndex = 0;
		}
	}

	private void CreateCompensation()
	{
		for(int i = 0; i < CompensationGame.Length; i++)
		{
			// Ten popups named DCompensationUI0 to DCompensationUI9 under PopupOffset_III.
			CompensationGame[i] = HSingleton<HPrefabMng>.I.CreatePrefab("PopupOffset_III", E_H_RESOURCELOAD.E_4_GameScene, 
				"5_UI/DCompensationUI", -1, "DCompensationUI" + i, string.Empty).GetComponent<DCompensationUI>();
		}
	}

	private void CreateMagnetCompensation()
	{
		for(int i = 0; i < MagnetCompensationGame.Length; i++)
		{
			MagnetCompensationGame[i] = HSingleton<HPrefabMng>.I.CreatePrefab("PopupOffset_III", E_H_RESOURCELOAD.E_4_GameScene, 
				"5_UI/DMagnetCompensationUI", -1, "DMagnetCompensationUI" + i, string.Empty).GetComponent<DCompensationUI>();
		}
	}

	/// <summary>
	/// Fail reply: a failed stage shows the fail popup. Otherwise it loads the stage select scene
	/// behind a loading overlay, or reloads the game scene on a restart, then logs the fail with
	/// the heart count.
	/// </summary>
	private void OnGameResultFailSuccess()
	{
		bIsClearSend = false;

		if(bIsClearFail == true)
		{
			HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset", E_H_RESOURCELOAD.E_4_GameScene,
			                                           "11_Result/StageFailPrefab", string.Empty, string.Empty);

			DGameSoundManager.PlayBgm(E_D_BGM_GAME.E_D_STAGEFAIL, false);
		}
		else
		{
			if(HSingleton<HMng>.I.bIsRestart == false)
			{
				HSingleton<HPrefabMng>.I.CreateLoadingPrefab(true, true, "PopupOffset");
				HSingleton<HEtcMng>.I.LoadLevelAsync("3_StageSelectScene");
			}
			else
			{
				HSingleton<HEtcMng>.I.LoadLevelAsync("4_GameScene");
			}
		}

		//GameResult_LOG
		Dictionary<string, string> strParam = new Dictionary<string, string>();
		string strID = (HSingleton<YLoginMng>.I.LoginMethod == LOGIN_METHOD.E_1_FACEBOOK) ? HSingleton<HMng>.I.sFbId : HSingleton<HMng>.I.sMbId;
		strParam.Add("user", HSingleton<HMng>.I.UserTable.user.ToString());
		strParam.Add("id", strID);
		strParam.Add("stage", HSingleton<HMng>.I.nPlayingStage.ToString());
		strParam.Add("heart", HSingleton<HMng>.I.UserTable.heart.ToString());
		
		HSingleton<HEtcMng>.I.LogRequest.SendLog("2", "result fail", HSingleton<HMng>.I.UserTable.user.ToString(), strID, JsonFx.Json.JsonWriter.Serialize(strParam));
	}

	/// <summary>
	/// Any fail reply here returns to the stage select scene.
	/// </summary>
	private void OnGameResultFailFail()
	{
		bIsClearSend = false;

		HSingleton<HEtcMng>.I.LoadLevelAsync("3_StageSelectScene");
		
		//GameResult_LOG
		Dictionary<string, string> strParam = new Dictionary<string, string>();
		string strID = (HSingleton<YLoginMng>.I.LoginMethod == LOGIN_METHOD.E_1_FACEBOOK) ? HSingleton<HMng>.I.sFbId : HSingleton<HMng>.I.sMbId;
		strParam.Add("user", HSingleton<HMng>.I.UserTable.user.ToString());
		strParam.Add("id", strID);
		strParam.Add("stage", HSingleton<HMng>.I.nPlayingStage.ToString());
		strParam.Add("heart", HSingleton<HMng>.I.UserTable.heart.ToString());
		
		HSingleton<HEtcMng>.I.LogRequest.SendLog("4", "result fail", HSingleton<HMng>.I.UserTable.user.ToString(), strID, JsonFx.Json.JsonWriter.Serialize(strParam));
	}

	/// <summary>
	/// On a fail-send error, goes back to the login scene.
	/// </summary>
	private void OnGameResultFailError()
	{
		Debug.Log("DCurStageMng : OnGameResultFailError()");

		HSingleton<HEtcMng>.I.LoadLevelAsync("2_FBLoginScene");
	}
	
	/// <summary>
	/// Logs the last skill used, code 2 here and code 4 in the failure reply below.
	/// </summary>
	private void OnGameSkillSuccess()
	{
		//Skill_LOG
		Dictionary<string, string> strParam = new Dictionary<string, string>();
		string strID = (HSingleton<YLoginMng>.I.LoginMethod == LOGIN_METHOD.E_1_FACEBOOK) ? HSingleton<HMng>.I.sFbId : HSingleton<HMng>.I.sMbId;
		strParam.Add("user", HSingleton<HMng>.I.UserTable.user.ToString());
		strParam.Add("id", strID);
		strParam.Add("skill", sLastUseSkill);
		
		HSingleton<HEtcMng>.I.LogRequest.SendLog("2", "skill", HSingleton<HMng>.I.UserTable.user.ToString(), strID, JsonFx.Json.JsonWriter.Serialize(strParam));
	}
	
	private void OnGameSkillFail()
	{
		//Skill_LOG
		Dictionary<string, string> strParam = new Dictionary<string, string>();
		string strID = (HSingleton<YLoginMng>.I.LoginMethod == LOGIN_METHOD.E_1_FACEBOOK) ? HSingleton<HMng>.I.sFbId : HSingleton<HMng>.I.sMbId;
		strParam.Add("user", HSingleton<HMng>.I.UserTable.user.ToString());
		strParam.Add("id", strID);
		strParam.Add("skill", sLastUseSkill);
		
		HSingleton<HEtcMng>.I.LogRequest.SendLog("4", "skill", HSingleton<HMng>.I.UserTable.user.ToString(), strID, JsonFx.Json.JsonWriter.Serialize(strParam));
	}
	#endregion
}
