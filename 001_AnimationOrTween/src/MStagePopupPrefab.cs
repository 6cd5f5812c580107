/*
 * Stage info popup for HMng.nPlayingStage. Start builds it in order: wave text, stage number and
 * road prefab, then tower icons, then three mission rows, then activation of pages, icons and
 * road, then clear badges, then theme map and top prefabs and panel depths. The activation step
 * depends on the road and icon objects created before it. Leaving the popup goes through
 * DestroyPrefab, which removes the spawned prefabs by name and re-enables the menu scene. OnStart
 * loads the game scene when hearts remain and otherwise offers payment.
 */
using UnityEngine;
using System.Collections.Generic;

public class MStagePopupPrefab : MonoBehaviour
{
	public UILabel pStageValue_Label;
	public UILabel pStageWaveInfo_Label;

	public UISprite[] pMissionClear_GameObject;

	public UISprite[] pMission_Sprite;
	public UILabel[] pMissionTalk_Label;
	public UILabel[] pMissionMoney_Label;

	public GameObject[] pMissionClear_Object;
	public GameObject pRoadStage_GameObject;

	public GameObject pStagePage1_GameObject;
	public GameObject pStagePage2_GameObject;

	public GameObject[] pStageBBuildValue_GameObject;
	public GameObject[] pClearMission_GameObject;

	List<string> pStageCreateTowerList;
	int nStageTowerListMaximumValue;

	int nPopupState = 1;

	public int nStageWaveValue = 0;
	int nPlayingStage = 1;

	public int nStageTowerWidthSize = 40;
	public int nStageTowerIntervalSize = 20;

	public GameObject MapParentGame;
	public GameObject ThemeTopParentGame;

	public UIPanel StageMapPanel;
	public UIPanel ClearObjectPanel;

	public Animation Touch_Anim;

	int nBeforePopupState = 999;

	void Start()
	{
		// The stage is copied once, so every builder below and DestroyPrefab use the same number.
		nPlayingStage = HSingleton<HMng>.I.nPlayingStage;

		CreateStageInfo(nPlayingStage);
				
		CreateTower();

		CreateMission(3);
		
		// Must follow CreateStageInfo and CreateTower, because it activates the road object and
		// the icon array they fill.
		ChangePopupState();
		ChangeClearState();

		HSingleton<HPrefabMng>.I.CreatePrefab(MapParentGame, E_H_RESOURCELOAD.E_3_StageSelectScene, 
											  "2_ThemaMapImg/DTheme" + (HSingleton<HMng>.I.GetThemeNum(nPlayingStage)) + "MapPrefab",
											  0, "ThemeMapPrefab", string.Empty);

		HSingleton<HPrefabMng>.I.CreatePrefab(ThemeTopParentGame, E_H_RESOURCELOAD.E_3_StageSelectScene,
											  "2_ThemaMapImg/DBThemeSprite" + HSingleton<HMng>.I.GetThemeNum(nPlayingStage), 0, "ThemeTopPrefab", string.Empty);
		
		// Stacks the map panel above the popup and the clear-object panel above the map; a popup
		// depth of 10 gives 11 and 12.
		int nDepth = gameObject.GetComponent<UIPanel>().depth;

		StageMapPanel.depth = nDepth + 1;
		ClearObjectPanel.depth = nDepth + 2;
	}

	void Update()
	{
	}

	void OnDestroy()
	{
		DestroyPrefab();

		pMission_Sprite = null;
		pMissionTalk_Label = null;
		pMissionMoney_Label = null;

		pStagePage1_GameObject = null;
		pStagePage2_GameObject = null;

		pStageCreateTowerList.Clear();
		pStageCreateTowerList = null;
	}

	public void ChangePopupState()
	{
		pStagePage1_GameObject.SetActive(true);
		pStagePage2_GameObject.SetActive(true);

		// Slots can be null because CreateTower stops after placing the dot prefab when there are
		// more than eight towers.
		for(int i=0; i<pStageBBuildValue_GameObject.Length; ++i) {
			if(pStageBBuildValue_GameObject[i] != null) {
				pStageBBuildValue_GameObject[i].SetActive(true);
			}
		}

		pRoadStage_GameObject.SetActive(true);
	}

	void ChangeClearState()
	{
		// Index 0 holds the clear grade, indices 1 to MISSION_MAXNUM hold mission flags, and index
		// 4 controls badge 1.
		int[] nStateValue = HSingleton<HMng>.I.GetStageAchieveData(nPlayingStage);

		if(nStateValue != null) {
			// Grade 0 hides badge 2; grades 1, 2 and 3 show the B, S and G sprites.
			if(nStateValue[0] == 0) {
				pMissionClear_GameObject[2].enabled = false;
			}
			else {
				pMissionClear_GameObject[2].enabled = true;

				switch(nStateValue[0])
				{
					case 1:
						pMissionClear_GameObject[2].spriteName = "CPStageCC_BSprite";
						break;
					case 2:
						pMissionClear_GameObject[2].spriteName = "CPStageCC_SSprite";
						break;
					case 3:
						pMissionClear_GameObject[2].spriteName = "CPStageCC_GSprite";
						break;
				}
			}
			
			if(nStateValue[4] == 0) {
				pMissionClear_GameObject[1].enabled = false;
			}
			else {
				pMissionClear_GameObject[1].enabled = true;
			}
			
			int nCheckValue;
			
			// Stops at the first unfinished mission. Badge 0 shows only when every flag is
			// nonzero; flags 1, 1, 0 stop at 2 and hide it.
			for(nCheckValue=0; nCheckValue<HDefine.MISSION_MAXNUM; ++nCheckValue) {
				if(nStateValue[1 + nCheckValue] == 0)
					break;
			}
			if(nCheckValue == HDefine.MISSION_MAXNUM) {
				pMissionClear_GameObject[0].enabled = true;
			}
			else {
				pMissionClear_GameObject[0].enabled = false;
			}
		}
		else {
			// With no achievement data, every badge is hidden.
			for(int i=0; i<pMissionClear_GameObject.Length; ++i)
				pMissionClear_GameObject[i].enabled = false;
		}
	}

	void DestroyPrefab()
	{
		// Names match the prefab paths plus "(Clone)", so each one must match the name used when
		// its instance was created.
		for(int i=0; i<nStageTowerListMaximumValue; ++i) {
		    HSingleton<HPrefabMng>.I.DestroyPrefab("1_StagePopup/M" + pStageCreateTowerList[i] + "Prefab(Clone)");
		}

		HSingleton<HPrefabMng>.I.DestroyPrefab("0_Road/DStageRoad" + nPlayingStage + "(Clone)");
		HSingleton<HPrefabMng>.I.DestroyPrefab("ThemeMapPrefab(Clone)");
		HSingleton<HPrefabMng>.I.DestroyPrefab("ThemeTopPrefab(Clone)");

		// Guards against the menu scene manager being absent when the popup is destroyed.
		if(HSingletonScene<HMenuSceneMng>.I != null) {
			HSingletonScene<HMenuSceneMng>.I.bActive = true;
		}

		HSingleton<HPrefabMng>.I.DestroyPrefab(transform.name);
	}

	void OnStart()
	{
		Touch_Anim.Play("MButton_Click");
		
		// A heart is required to play. With none, message 3 is shown with payment and cancel
		// buttons instead of loading the scene.
		if(HSingleton<HMng>.I.UserTable.heart > 0) {
			HSingleton<HEtcMng>.I.LoadLevelAsync("4_GameScene");
		}
		else {
			HSingleton<HPrefabMng>.I.CreateMessagePopupPrefab("PopupOffset", Vector3.zero, 
															  HSingleton<HConfigMng>.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_MESSAGE, 3),
															  string.Empty, true, E_H_POPUPWINDOWTYPE.E_OK_CALCEL, 
															  "DGotoPaymentBtn", "DCancelBtn");
		}
	}

	void CreateTower()
	{
		char[] cSplitName = new char[]{'/'};
		// The tower string is '/'-separated and the piece after the last '/' is never added; for
		// "A/B/" the list is A, B.
		string[] strSplitTheme = HSingleton<DValueTableMng>.I.GetCreateTower(nPlayingStage).Split(cSplitName);
		
		pStageCreateTowerList = new List<string>();

		for(int m=0; m<strSplitTheme.Length-1; ++m)
		{
			pStageCreateTowerList.Add(strSplitTheme[m]);
		}

		nStageTowerListMaximumValue = pStageCreateTowerList.Count;
		
		// Replaces the inspector array with one slot per tower, which ChangePopupState later
		// activates.
		pStageBBuildValue_GameObject = new GameObject[nStageTowerListMaximumValue];
		
		float[] nWidth = GetRowXPositions(nStageTowerListMaximumValue, nStageTowerWidthSize, nStageTowerIntervalSize);

		// With exactly seven towers, positions come from the eight-slot layout. The lower three
		// icons take the first three of four slots (-90, -30, 30) instead of being centred (-60,
		// 0, 60).
		if(nStageTowerListMaximumValue == 7)
			nWidth = GetRowXPositions(nStageTowerListMaximumValue + 1, nStageTowerWidthSize, nStageTowerIntervalSize);

		for(int i=0; i<nStageTowerListMaximumValue; ++i)
		{
			int nHeight = 0;
			
			// Indices 0–3 form the top row at y 0; the rest go 50 units lower.
			if(i < 4) {
				nHeight = 0;
			}
			else {
				nHeight = -50;
			}
			
			// With more than eight towers, the eighth slot becomes a dot icon and the loop ends.
			// Ten towers give seven icons plus the dot.
			if(nStageTowerListMaximumValue > 8 && i == 7) {
				pStageBBuildValue_GameObject[i] = HSingleton<HPrefabMng>.I.CreatePrefab("CreateTowerImgOffset",
																						E_H_RESOURCELOAD.E_3_StageSelectScene, 
																						"1_StagePopup/MDotTowerPrefab",
																						new Vector3(nWidth[i], nHeight, 0),
																						new Vector3(0.8f, 0.8f, 1f), string.Empty, string.Empty);

				return;
			}
			
			pStageBBuildValue_GameObject[i] = HSingleton<HPrefabMng>.I.CreatePrefab("CreateTowerImgOffset",
																					E_H_RESOURCELOAD.E_3_StageSelectScene, 
																					"1_StagePopup/M" + pStageCreateTowerList[i] + "Prefab",
																					new Vector3(nWidth[i], nHeight, 0),
																					new Vector3(0.8f, 0.8f, 1f), string.Empty, string.Empty);
		}
	}

	void CreateMission(int nMissionValue)
	{
		// Each mission string is split on '/'. Field 0 is the type, 1 the subtype and 2 the
		// reward, and the meaning of later fields depends on the type.
		List<string[]> strSplit = new List<string[]>();
		
		for(int i=0; i<nMissionValue; ++i) {
			strSplit.Add(GetMissionObject(nPlayingStage, i));
		}
		
		for(int i=0; i<nMissionValue; ++i) {

			string strMissionType = strSplit[i][0];
			string strMissionSubType1 = strSplit[i][1];
			string strReward = strSplit[i][2];
            string strTower = string.Empty;
			string strValue = string.Empty;
			string strMissionEN = string.Empty;
			string strMissionKR = string.Empty;
			
			switch(strMissionType)
			{
				case "CrashMission":
					strTower = strSplit[i][3];
					strValue = strSplit[i][4];

					pMission_Sprite[i].spriteName = "CrashObject";
					
					// TimeLimit missions carry one extra field, so their text sits one index later
					// (6 instead of 5).
					if(strMissionSubType1 == "TimeLimit")
						strMissionKR = strSplit[i][6];
					else
						strMissionKR = strSplit[i][5];
					
					break;
				case "TowerBuildMission":
					strTower = strSplit[i][3];
					strValue = strSplit[i][4];

					pMission_Sprite[i].spriteName = "build" + strTower;
										
					strMissionKR = strSplit[i][5];
					
					break;
				case "GetMoneyMission":
					strValue = strSplit[i][3];
					
					pMission_Sprite[i].spriteName = "GetMoneySprite";

					// As with crash missions, TimeLimit moves the text from index 4 to 5.
					if(strMissionSubType1 == "TimeLimit")
						strMissionKR = strSplit[i][5];
					else
						strMissionKR = strSplit[i][4];
					
					break;
				case "MonsterKillMission":
					strValue = strSplit[i][3];

					// EveryKill has text at 4. TowerKill puts a tower name at 4, which pushes its
					// text to 5. Other subtypes leave the text empty.
					switch(strMissionSubType1)
					{
						case "EveryKill":
							strMissionKR = strSplit[i][4];
							pMission_Sprite[i].spriteName = "MonsterKill";
							break;
						case "TowerKill":
							strTower = strSplit[i][4];
							strMissionKR = strSplit[i][5];
							pMission_Sprite[i].spriteName = "build" + strTower;
							break;
					}
					
					break;
			}
			
			pMissionMoney_Label[i].text = strReward;
			pMissionTalk_Label[i].text = strMissionKR;

			// A flag of 1 at index 1 + i shows the clear marker for mission i. It is never turned
			// off here, so it keeps whatever state the prefab starts with.
			int[] nStateValue = HSingleton<HMng>.I.GetStageAchieveData(HSingleton<HMng>.I.nPlayingStage);

			if(nStateValue != null) {
				if(nStateValue[1 + i] == 1) {
					pMissionClear_Object[i].SetActive(true);
				}
			}
		}
	}
	
	void CreateStageInfo(int nStageNum, string strStageType = "Normal")
	{
		string strWaveMaxCount = HSingleton<DValueTableMng>.I.GetWaveMaxCount(nStageNum);
		
		// "X" is not parsed: the wave value becomes 0 and mission message 1 is shown.
		if(strWaveMaxCount == "X") {
			nStageWaveValue = 0;
			
			pStageWaveInfo_Label.text = HSingleton<HConfigMng>.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_MISSION_MESSAGE, 1);
		}
		else {
			nStageWaveValue = int.Parse(strWaveMaxCount);
			string strTalk;
			
			// 39 or more waves uses message 2, otherwise message 0. Each '/' in the text is
			// replaced by the count, so with 20 waves "/" becomes "20".
			if(nStageWaveValue >= 39) {
				strTalk = HSingleton<HConfigMng>.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_MISSION_MESSAGE, 2);
			}
			else {
				strTalk = HSingleton<HConfigMng>.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_MISSION_MESSAGE, 0);
			}
			
			strTalk = strTalk.Replace("/", nStageWaveValue.ToString());
			
			pStageWaveInfo_Label.text = strTalk;
		}
		
		string strValue = nStageNum.ToString();
		
		pStageValue_Label.text = strValue;

		for(int i=0; i<HDefine.MISSION_MAXNUM; ++i) {
			pClearMission_GameObject[i].SetActive(true);
		}

		// The road comes from game-scene resources and replaces the inspector reference.
		// DestroyPrefab later removes it by the name "0_Road/DStageRoad<stage>(Clone)".
		pRoadStage_GameObject = HSingleton<HPrefabMng>.I.CreatePrefab("StageRoad", E_H_RESOURCELOAD.E_4_GameScene, 
																	  "0_Road/DStageRoad" + nStageNum, -1, 
																	  string.Empty, string.Empty);
	}
	
	string[] GetMissionObject(int nStageNum, int nMission)
	{
		char[] StringSplit = new char[]{'/'};
		// Looks up mission nMission of the stage in the value table and splits it on '/'.
		string[] split = GetSplit(HSingleton<DValueTableMng>.I.GetMissionInfo(nStageNum, nMission), StringSplit);
		return split;
	}

	string[] GetSplit(string strTarget, char[] cSplitName)
	{
		string[] split = strTarget.Split(cSplitName);

		return split;
	}

	/// <summary>
	/// Returns x positions for at most four icons per row, centred on 0 with a step of nSize +
	/// nBetweenSize. With 40 and 20, three icons give -60, 0, 60 and four give -90, -30, 30, 90.
	/// Icons from index 4 on use the same formula on the count left over. They are then shifted by
	/// -240 because their index already starts at 4; two lower icons get 210 and 270, which become
	/// -30 and 30.
	/// </summary>
	float[] GetRowXPositions(int nLength, int nSize, int nBetweenSize) 
	{
		float[] fXPositions = new float[nLength];
		
		for(int i=0; i<nLength; i++)
		{
			if(i < 4)
			{
				int temp = nLength;
				
				if(temp > 4)
					temp = 4;
				
				int n = temp / 2;
				int m = temp % 2;
				
				float x = (i - n) * nSize + nBetweenSize * (i - n);
				
				if(m == 0)
				{
					// With an even count, the layout is shifted by half a step (integer division,
					// 30 for 40 + 20) so the icons straddle 0.
					x = i * (nSize + nBetweenSize) - (nSize + nBetweenSize) / 2 * (temp - 1);
				}
				
				fXPositions[i] = x;
			}
			else
			{
				// Lowering nLength here does not change the array size; it only makes the lower
				// row centre as if it held at most four icons.
				nLength = (nLength > 8) ? 8 : nLength;
				
				int n = nLength - 4;
				int m = n / 2;
				int k = n % 2;
				
				float x = (i - m) * nSize + nBetweenSize * (i - m);
				
				if(k == 0)
				{
					x = i * (nSize + nBetweenSize) - (nSize + nBetweenSize) / 2 * (n - 1);
				}
				
				fXPositions[i] = x - 240;
			}
		}
		
		return fXPositions;
	}
}
