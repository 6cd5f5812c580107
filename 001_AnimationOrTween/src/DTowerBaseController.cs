/*
 * Runs a tower's state machine. States listed in SceneList are keyed by their type name,
 * ChangeScene switches between them by name or index, and Update drives the current state's
 * Execute each frame. The states read and write the shared fields here, such as the in-range
 * monster list, shot timers and upgrade count, and call back into TowerShotDelayCheck, CheckDir
 * and the sprite helpers. Update also ends haste and checks the live stats against the table's
 * fully upgraded values.
 */
using UnityEngine;
using System.Collections.Generic;

public class DTowerBaseController : MonoBehaviour
{
	public DState cSceneCurrent;
	public DState cScenePrev;
	public List<DState> SceneList;
	protected Dictionary<string, DState> cSceneList;

	/// <summary>
	/// Monsters currently in range. States treat index 0 as the aim target and an empty list as
	/// nothing to shoot.
	/// </summary>
	public List<DMonsterStateControl> m_TransList;

	[HideInInspector]
	public int nTowerBaseAttackDamage = 10;
	[HideInInspector]
	public int nTowerUpgradeDamage = 5;
	[HideInInspector]
	public int nAttackDistance = 150;
	[HideInInspector]
	public int nAttackUpgradeDistance = 25;
	[HideInInspector]
	public float fUpgradeDelay = 0.1f;
	public float m_fShotDelay = 0.5f;
	public string sMissileName;
	public Vector3 vCenterPosVec;
	[HideInInspector]
	public int nMissileCount = 0;

	public int nUpgradeCount = 0;

	public DTowerUpgradeUI UpgradUIInfo;
	[HideInInspector]
	public int nSkillSpeedUp = 1;
	
	[HideInInspector]
	public double m_fShotTimeCheck = 0.0d;

	//타워 종류 식별자..!!!!!!!!!!
	public string sTowerSpriteName;

	public UISprite m_TowerSprite;

	[HideInInspector]
	public int UpgradeMoney;

	[HideInInspector]
	private double dSkillDuration = 0.0d;

	int nStandAniPercent = 100;
	public int StandAniPer { get {return nStandAniPercent;}}

	public int nStartUpgradeCount;

	Vector3 vRightVec3 = new Vector3(1.0f, 1.0f, 1.0f);
	Vector3 vLeftVec3 = new Vector3(-1.0f, 1.0f, 1.0f);

	[HideInInspector]
	public bool bIsRight = false;

	[HideInInspector]
	public int nSpriteRadius;

	public UISpriteAnimation SpriteAnimation;
	/// <summary>
	/// Set once a full shot delay has passed in the stand state, so the next aim frame shoots
	/// without waiting.
	/// </summary>
	public bool bIsNotDelay = false;
	public double dTimeCheck = 0.0d;
	public int nTowerType;

	private float fHasteTime = 0.0f;

	public GameObject HasteGame;
	
	public DObjectState BasicTowerObj;
	
	public void Awake()
	{
		cSceneList = new Dictionary<string, DState>();
		
		// Each state is keyed by the type name inside its ToString text, so ChangeScene(string)
		// must be given names like those ClassName returns. Dictionary.Add throws if two states
		// share a type.
		for(int n = 0; n < SceneList.Count; n++)
		{
			cSceneList.Add(
				GetClassName(SceneList[n].ToString()),
				SceneList[n]);			
		}

		///////////////////Range/////////////////
		nSpriteRadius = 35;

		m_TransList = new List<DMonsterStateControl>();
		fHasteTime = System.Convert.ToSingle(HSingleton<DValueTableMng>.I.GetSpecialInfo(E_D_SPECIALINFO.E_D_SKILLHASTETIME));
	}

	public void Start()
	{
		m_TowerSprite.transform.parent.localPosition = new Vector3(25, -20, 0);

		if(UpgradUIInfo != null)
			UpgradUIInfo.transform.localPosition = new Vector3(25, -20, 0);

		// Tower types are spaced nine table entries apart, so the second name in the table gives
		// nTowerType 9. The loop exits on a match, or logs and stops after sixteen entries.
		for(int n = 0; ; n++)
		{
			if(sTowerSpriteName == HSingleton<DValueTableMng>.I.GetTowerNameInfo(E_D_TOWER_NAME_IFNO.E_D_BASICTOWER + n))
			{
				nTowerType = n * 9;
				break;
			}
			
			if(n >= 16)
			{
				Debug.Log("nTowerType Fuck");
				break;
			}
		}
		
		if(HSingleton<DCurStageMng>.I.bIsGameStart == true)
		{
			DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_TW_MAKE);
		}
	}

	public void Update()
	{
		// Queued upgrades run one per frame through the state whose ClassName contains Upgrade.
		// The count drops even when ChangeScene ignores the request because that state is already
		// current.
		if(nStartUpgradeCount > 0)
		{
			int nUpgradeNum = FindScene("Upgrade");
			ChangeScene(nUpgradeNum);
			nStartUpgradeCount--;
		}

		if(GetCurrentScene() != null)
		{
			GetCurrentScene().Execute(Time.deltaTime);
		}

		if(nSkillSpeedUp != 1 && dSkillDuration - DGameTimer.I.dFlowTime >= fHasteTime)
		{
			Reset();
		}
		
		TowerStateOverCheck();
	}

	/// <summary>
	/// Builds the fully upgraded stats from the table as the base value plus two upgrade steps. If
	/// any live value goes beyond them, it logs an error and opens a popup whose button is
	/// DGotoLoginSceneBtn; for example, base damage 20 with an upgrade step of 5 allows at most 30.
	/// </summary>
	void TowerStateOverCheck()
	{
		///////////////////////////////////////////방어코드//////////////////////////////////////////
		
		int nDamage = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_BASICTOWER_ATT + nTowerType);
		int nSpeed = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_BASICTOWER_ATT_SPEED + nTowerType);
		int nDistance = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_BASICTOWER_DIST + nTowerType);
		
		for(int n = 0; n < 2; n++)
		{
			nDamage += HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_BASICTOWER_UPGRADE_ATT + nTowerType);
			nSpeed -= HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_BASICTOWER_UPGRADE_ATT_SPEED + nTowerType);
			nDistance += HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_BASICTOWER_UPGRADE_DIST + nTowerType);
		}
		
		if(nTowerBaseAttackDamage > nDamage)
		{
			Debug.LogError("TowerDamage Warning!" + nTowerBaseAttackDamage + " : " + nDamage);
			HSingleton<HPrefabMng>.I.CreateMessagePopupPrefab("PopupOffset", Vector3.zero, HSingleton<HConfigMng>.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_MESSAGE, 9), string.Empty, true, E_H_POPUPWINDOWTYPE.E_OK, "DGotoLoginSceneBtn", string.Empty);
		}
		
		if(nAttackDistance > nDistance)
		{
			Debug.LogError("TowerDist Warning!" + nAttackDistance + " : " + nDistance);
			HSingleton<HPrefabMng>.I.CreateMessagePopupPrefab("PopupOffset", Vector3.zero, HSingleton<HConfigMng>.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_MESSAGE, 9), string.Empty, true, E_H_POPUPWINDOWTYPE.E_OK, "DGotoLoginSceneBtn", string.Empty);
		}
		
		// The 0.01 margin absorbs float rounding; with a speed value of 80, a delay of 0.70 fails
		// because 0.71 is below 0.80.
		if(m_fShotDelay + 0.01f < (float)nSpeed / 100.0f)
		{
			Debug.LogError("TowerSpd Warning!" + (m_fShotDelay + 0.01f) + " : " + ((float)nSpeed / 100.0f));
			HSingleton<HPrefabMng>.I.CreateMessagePopupPrefab("PopupOffset", Vector3.zero, HSingleton<HConfigMng>.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_MESSAGE, 9), string.Empty, true, E_H_POPUPWINDOWTYPE.E_OK, "DGotoLoginSceneBtn", string.Empty);
		}

		///////////////////////////////////////////방어코드//////////////////////////////////////////
	}

	void OnDestroy()
	{
		cSceneList.Clear();
		cSceneList = null;

		SceneList.Clear();
		SceneList = null;

		m_TransList.Clear();
		m_TransList = null;

		HSingleton<DCurStageMng>.I.CreateTowerList.Remove(this);
	}

	public DState GetCurrentScene(string sSceneName)
	{
		if(cSceneList.ContainsKey(sSceneName))
			return cSceneList[sSceneName];
		
		return null;
	}
	
	/// <summary>
	/// Returns the first SceneList index whose ClassName contains the text, or -1; callers check
	/// for -1 before calling ChangeScene.
	/// </summary>
	public int FindScene(string sContainsName)
	{
		for(int n = 0; n < SceneList.Count; n++)
		{
			if(SceneList[n].ClassName().Contains(sContainsName))
				return n;
		}
		
		return -1;
	}
	
	/// <summary>
	/// Unknown names, null states and the state that is already current are ignored. The first
	/// switch only calls Enter; later ones keep the old state in cScenePrev and call Exit before
	/// Enter. Enter runs inside this call, so a state such as the destroy state can destroy the
	/// tower before it returns.
	/// </summary>
	public void ChangeScene(string sSceneName)
	{
		DState cState = null;
		if(cSceneList.ContainsKey(sSceneName))
		{
			cState = cSceneList[sSceneName];
		}
		else
		{
			return;
		}
		
		if(cState == null) return;
		if(cSceneCurrent == cState) return;
		
		if(cState != null)
		{
			if(cSceneCurrent == null)
			{
				cSceneCurrent = cState;
				cSceneCurrent.Enter();
				return;
			}
			
			cScenePrev = cSceneCurrent;
			cSceneCurrent.Exit();
			cSceneCurrent = cState;
			cSceneCurrent.Enter();
		}
	}

	public void ChangeScene(int nSceneNum)
	{
		DState cState = null;
		
		if(nSceneNum < 0 || SceneList.Count <= nSceneNum)
		{
			return;
		}
		else
		{
			cState = SceneList[nSceneNum];
		}
		
		if(cState == null) return;
		if(cSceneCurrent == cState) return;
		
		if(cState != null)
		{
			if(cSceneCurrent == null)
			{
				cSceneCurrent = cState;
				cSceneCurrent.Enter();
				return;
			}
			
			cScenePrev = cSceneCurrent;
			cSceneCurrent.Exit();
			cSceneCurrent = cState;
			cSceneCurrent.Enter();
		}
	}

	public DState GetCurrentScene()
	{
		return cSceneCurrent;
	}

	/// <summary>
	/// Takes the text between the first pair of parentheses, so a component whose ToString is Tower
	/// (DLaserSealStandState) yields DLaserSealStandState. An empty name gives an empty key.
	/// </summary>
	public string GetClassName(string sName)
	{
		if(sName != string.Empty)
		{
			int midU = sName.IndexOf("(");			
			int last = sName.IndexOf(")");
			string subdbString = sName.Substring(midU + 1, last - midU - 1);
			
			return subdbString;
		}
		return string.Empty;
	}

	/// <summary>
	/// Starts haste: nSkillSpeedUp halves shot waits, and a pooled effect is shown at the tower's
	/// parent. If no pool exists yet, a pool of five is made first.
	/// </summary>
	public void SetAttackSpdUp()
	{
		nSkillSpeedUp = 2;

		dSkillDuration = DGameTimer.I.DefaultGameTime;

		HasteGame = HSingleton<DObjPoolMng>.I.GetObjPool("8_Effect/DHasteEffectPrefab");

		if(HasteGame == null)
		{
			HasteGame = HSingleton<DObjPoolMng>.I.AddObjPool("8_Effect/DHasteEffectPrefab", 5);
		}

		if(HasteGame != null)
		{
			HasteGame.transform.parent = transform.parent;
			HasteGame.transform.localPosition = new Vector3(25, -25, 0);
			HasteGame.transform.localScale = Vector3.one;

			HasteGame.SetActive(true);
		}
	}

	void Reset()
	{
		nSkillSpeedUp = 1;

		HasteGame.SetActive(false);
		HasteGame.transform.parent = HSingletonScene<HGameSceneMng>.I.EffectOffset;
		HasteGame = null;
	}

	void ChangeTowerDir(bool bIsRight)
	{
		this.bIsRight = bIsRight;
		
		if(bIsRight == true)
		{
			m_TowerSprite.transform.parent.localScale = vLeftVec3;
		}
		else
		{
			m_TowerSprite.transform.parent.localScale = vRightVec3;
		}
	}
	
	public void CheckDir(Vector3 vTargetPos)
	{
		if(vCenterPosVec.x > vTargetPos.x)
		{
			ChangeTowerDir(false);
		}
		else
		{
			ChangeTowerDir(true);
		}
	}

	/// <summary>
	/// Called each frame by the aim state and does nothing while nGameSpeed is 0. State names are
	/// built as D plus sTowerSpriteName, so the tower's states must follow that pattern. Target
	/// aiming falls back to stand when the forced target is gone or is not BasicTowerObj, and
	/// monster aiming falls back when the list is empty.
	/// </summary>
	public void TowerShotDelayCheck()
	{
		//일시정지 게임 스피드가 0이면 처리하지 않는다.

		if(DGameTimer.I.nGameSpeed != 0)
		{
			DObjectState cTarget;
			if(GetCurrentScene().ClassName() == "D" + sTowerSpriteName + "TargetAimState")
			{
				if(HSingleton<DCurStageMng>.I.CompulsionTargetObj == null || BasicTowerObj != HSingleton<DCurStageMng>.I.CompulsionTargetObj)
				{
					ChangeScene("D" + sTowerSpriteName + "StandState");
					return;
				}
				else
				{
					cTarget = BasicTowerObj;
				}
			}
			else
			{
				if(m_TransList.Count <= 0)
				{
					ChangeScene("D" + sTowerSpriteName + "StandState");
					return;
				}
				else
				{
					cTarget = m_TransList[0];
				}
			}

			if(bIsNotDelay == true)
			{
				if(GetCurrentScene().ClassName() == "D" + sTowerSpriteName + "TargetAimState")
				{
					ChangeScene("D" + sTowerSpriteName + "TargetShotState");
				}
				else
				{
					ChangeScene("D" + sTowerSpriteName + "MonsterShotState");
				}

				return;
			}

			// Waits m_fShotDelay divided by nSkillSpeedUp, so 0.5 becomes 0.25 during haste. The
			// time is measured as the stamp minus the current flow time.
			if(m_fShotTimeCheck - DGameTimer.I.dFlowTime >= m_fShotDelay / nSkillSpeedUp)
			{
				if(GetCurrentScene().ClassName() == "D" + sTowerSpriteName + "TargetAimState")
				{
					ChangeScene("D" + sTowerSpriteName + "TargetShotState");
				}
				else
				{
					ChangeScene("D" + sTowerSpriteName + "MonsterShotState");
				}
				
				return;
			}
		}
	}

	public void SetStandSprite()
	{
		// Still frame name: LaserSeal at upgrade 1 gives LaserSealStand2-1. Disabling the
		// animation keeps it from overwriting that frame.
		m_TowerSprite.spriteName = sTowerSpriteName + "Stand" + (nUpgradeCount + 1) + "-1";
		SpriteAnimation.enabled = false;
	}

	public void AnimationPlay(string sAnimationName)
	{
		// Frames are named prefix plus a number, so Attack at upgrade 0 uses frames starting
		// LaserSealAttack1-; Reset starts the animation from the beginning.
		SpriteAnimation.namePrefix = sTowerSpriteName + sAnimationName + (nUpgradeCount + 1) + "-";
		SpriteAnimation.enabled = true;
		SpriteAnimation.Reset();
	}
}
