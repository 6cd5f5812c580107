/*
 * Stage-select button. Start reads the stage number from the object's name and spawns a number
 * label, plus a friend-info prefab when friends are on that stage. It then picks a coin sprite
 * from the user's progress and, for cleared stages, spawns three mission-star prefabs. OnClick
 * ignores stages that are not yet reachable and checks four gate stages for an unlock flag. It
 * then records the stage in HMng and opens the stage popup. The label and star instances are kept
 * in fields so OnDestroy can remove them.
 */
using UnityEngine;

public class MStageBtn : MonoBehaviour
{
	public UISprite pBtn_Sprite;
	public int nStageBtn_State;
	public int nStageNum;
	public string strStageNum = string.Empty;
	GameObject StageNumGame;
	GameObject[] MissionStarGame = new GameObject[3];

	public Animation Touch_Anim;

	void Start()
	{
		// The stage digits start at character 7 of the name: names shorter than 13 characters give
		// two digits (positions 7–8), longer ones give three. int.Parse throws if those characters
		// are not digits.
		if(gameObject.transform.name.Length < 13) {
			strStageNum = gameObject.transform.name.Substring(7, 2);					
		}
		else {
			strStageNum = gameObject.transform.name.Substring(7, 3);	
		}
		
		nStageNum = int.Parse(strStageNum);
		
		pBtn_Sprite.width = 52;
		pBtn_Sprite.height = 54;

		StageNumGame = HSingleton<HPrefabMng>.I.CreatePrefab(gameObject, E_H_RESOURCELOAD.E_3_StageSelectScene, "DStageNumLabelPrefab", 0,
															 "DStageNumLabelPrefab" + nStageNum, string.Empty);
		StageNumGame.transform.GetChild(0).GetComponent<UILabel>().text = nStageNum.ToString();

		// The friend-info prefab is attached to the button's parent, not the button, and it is not
		// kept in a field.
		if(HSingleton<HMng>.I.FriendInfoDic.ContainsKey(nStageNum)) {
			DFriendInfoPrefab FriendInfoPrefabTemp = HSingleton<HPrefabMng>.I.CreatePrefab(gameObject.transform.parent.gameObject, E_H_RESOURCELOAD.E_3_StageSelectScene, "DFriendInfoPrefab", 0, 
																				"DFriendInfoPrefab" + nStageNum, string.Empty).GetComponent<DFriendInfoPrefab>();
			FriendInfoPrefabTemp.FriendList = HSingleton<HMng>.I.FriendInfoDic[nStageNum];
		}

		// With UserTable.stage at 10, stages 12 and up return here with the default sprite. Stage
		// 11 gets the N coin, and stages 1–10 go on to read their achievement data.
		if(nStageNum > HSingleton<HMng>.I.UserTable.stage + 1) {
			return;
		}
		else if(nStageNum == HSingleton<HMng>.I.UserTable.stage + 1) {
			pBtn_Sprite.spriteName = "LMClearCoinNSprite";
		}
		else {
				int[] nStateValue = HSingleton<HMng>.I.GetStageAchieveData(nStageNum);
				if(nStateValue != null) {
					// Element 0 of the achievement data is the clear grade: 3, 2 and 1 select the
					// G, S and B coin sprites. In case 0 every branch ends with the same N sprite,
					// so the wave and tower lookups only decide which branch runs.
					nStageBtn_State = nStateValue[0];

					switch(nStageBtn_State)
					{
						case 3:
							pBtn_Sprite.spriteName = "LMClearCoinGSprite";
							break;
						case 2:
							pBtn_Sprite.spriteName = "LMClearCoinSSprite";
							break;
						case 1:
							pBtn_Sprite.spriteName = "LMClearCoinBSprite";
							break;
						case 0:
							string strMaxCount = HSingleton<DValueTableMng>.I.GetWaveMaxCount(nStageNum);
							string strCreateTower = HSingleton<DValueTableMng>.I.GetCreateTower(nStageNum);
							if(strCreateTower.Contains("RandomTower")) {
								pBtn_Sprite.spriteName = "LMClearCoinNSprite";
							}
							else if(strMaxCount == "X") {
								pBtn_Sprite.spriteName = "LMClearCoinNSprite";
							}
							else if(int.Parse(strMaxCount) >= 35) {
								pBtn_Sprite.spriteName = "LMClearCoinNSprite";
							}
							else {
								pBtn_Sprite.spriteName = "LMClearCoinNSprite";
							}
							break;
					}

					// Elements 1–3 are per-mission flags; a 1 lights the matching star prefab and
					// anything else shows the star back.
					if(nStageNum <= HSingleton<HMng>.I.UserTable.stage) {
						for (int i = 1; i <= 3; ++i) {
							MissionStarGame[i-1] = HSingleton<HPrefabMng>.I.CreatePrefab(gameObject, E_H_RESOURCELOAD.E_3_StageSelectScene, "DMissionStar" + i + "Prefab", 0,
																						 "DMissionStar" + i + "Prefab" + nStageNum, string.Empty);
							if(nStateValue[i] == 1) {
								MissionStarGame[i-1].transform.FindChild("MissionStarSprite").GetComponent<UISprite>().spriteName = "IGMissionStarSprite";
							}
							else {
								MissionStarGame[i-1].transform.FindChild("MissionStarSprite").GetComponent<UISprite>().spriteName = "IGMissionStarBackSprite";
							}
						}
					}
				}
		}
	}

	void Update()
	{
	}
	
	void OnDestroy()
	{
		// Skips cleanup when the prefab manager is no longer available, because the DestroyPrefab
		// calls go through it.
		if(HSingleton<HPrefabMng>.I != null) {
			for(int i=0; i<HDefine.MISSION_MAXNUM; ++i) {
				if(MissionStarGame[i] != null)
					HSingleton<HPrefabMng>.I.DestroyPrefab(MissionStarGame[i]);
			}
			
			if(StageNumGame != null) {
				HSingleton<HPrefabMng>.I.DestroyPrefab(StageNumGame);
			}
		}
	}
	
	void OnClick()
	{
		// Stages past the next playable one ignore clicks completely, with no press animation.
		if(nStageNum > HSingleton<HMng>.I.UserTable.stage + 1) {
			return;
		}
		Touch_Anim.Play("MButton_Click");

		// Stages 31, 51, 66 and 81 open only when the flags stagelock30, 50, 65 and 80 are
		// nonzero. Otherwise the matching lock popup opens and the stage is not selected.
		switch(nStageNum) {
			case 31:
				if(HSingleton<HMng>.I.UserTable.AchieveData.stagelock30 == 0) {
					HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset", E_H_RESOURCELOAD.E_3_StageSelectScene, "Lock/DStageLockPrefab0", string.Empty, string.Empty);
					return;
				}
				break;
			case 51:
				if(HSingleton<HMng>.I.UserTable.AchieveData.stagelock50 == 0) {
					HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset", E_H_RESOURCELOAD.E_3_StageSelectScene, "Lock/DStageLockPrefab1", string.Empty, string.Empty);
					return;
				}
				break;
			case 66:
				if(HSingleton<HMng>.I.UserTable.AchieveData.stagelock65 == 0) {
					HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset", E_H_RESOURCELOAD.E_3_StageSelectScene, "Lock/DStageLockPrefab2", string.Empty, string.Empty);
					return;
				}
				break;
			case 81:
				if(HSingleton<HMng>.I.UserTable.AchieveData.stagelock80 == 0) {
					HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset", E_H_RESOURCELOAD.E_3_StageSelectScene, "Lock/DStageLockPrefab3", string.Empty, string.Empty);
					return;
				}
				break;
		}

		// Must run before nPlayingStage is overwritten below: clicking the stage already stored
		// marks the start as a restart.
		if(HSingleton<HMng>.I.nPlayingStage == nStageNum) {
			HSingleton<HMng>.I.bIsRestart = true;
		}
		else {
			HSingleton<HMng>.I.bIsRestart = false;
		}
			
		HSingleton<HMng>.I.nPlayingStage = nStageNum;
		
        HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset", E_H_RESOURCELOAD.E_3_StageSelectScene, "MStagePopupPrefab", string.Empty, string.Empty);
	}
}
