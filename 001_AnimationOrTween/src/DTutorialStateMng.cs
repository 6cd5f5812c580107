using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Steps run in numeric order; each step scene writes its own value on Enter.
/// </summary>
public enum E_D_TUTORIAL_STATE
{
	E_D_TUTO_NONE = 0,//아무것도 안함
	E_D_TUTO_UIPREVIEW = 1,//UI소개
	E_D_TUTO_TOWERBUILD = 2,//타워건설
	E_D_TUTO_TOWERUPGRADE = 3,//타워 업그레이드
	E_D_TUTO_TOWERATTACK = 4,//타워 공격 시작
	E_D_TUTO_TARGETSETTING = 5,//타워 타겟팅 시작
	E_D_TUTO_TARGETUNSETTING = 6,//타워 타겟팅 취소

};


/// <summary>
/// Owns the tutorial step scenes and the shared speech bubble, keyed by class name.
/// </summary>
public class DTutorialStateMng : HSingletonScene<DTutorialStateMng>
{
	public DTutoTowerPrefab OnTowerPrefab;

	public E_D_TUTORIAL_STATE			eTutorialState;

	public bool bIsTargetSettingEnable;//타워 타겟팅 가능 여부

	public bool bIsTargetSettingDisable;//타워 타겟팅 취소 가능 여부

	public DTutorialSpeechBubblePopupPrefab SpeechPrefab;

	protected DTutorialStateMng() { }

	void Awake()
	{
		// Scene 목록 HState 생성
		cSceneList = new Dictionary<string, HState>();

		// Keys come from each state's class name; a duplicate name makes Add throw.
		for (int i = 0; i < SceneList.Count; ++i)
		{
			cSceneList.Add(GetClassName(SceneList[i].ToString()), SceneList[i]);
		}
	}

	// Use this for initialization
	void Start()
	{
		eTutorialState = E_D_TUTORIAL_STATE.E_D_TUTO_NONE;
		bIsTargetSettingEnable = false;
		bIsTargetSettingDisable = false;
		// One speech bubble is made here and reused by every step; steps only toggle it and change
		// its text.
		SpeechPrefab = HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset", E_H_RESOURCELOAD.E_4_GameScene, "9_Tutorial/DTutorialSpeechBubblePopupPrefab").GetComponent<DTutorialSpeechBubblePopupPrefab>();
		SpeechPrefab.gameObject.SetActive(false);
		// The hub needs the step set to NONE first, so it starts at the UI preview.
		ChangeScene("DTutorialNoneScene");
	}


	void OnDestroy()
	{

	}
}
