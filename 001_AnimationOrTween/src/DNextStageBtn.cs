/*
 * On click, does nothing while bIsClearSend is true, and otherwise turns off restart and picks the
 * next scene. A locked milestone stage sends the player to stage select with the lock popup. If
 * the player's progress has reached the current stage and it is below 100, the game scene reloads
 * at the next stage. Otherwise the all-clear popup opens.
 */
using UnityEngine;


public class DNextStageBtn : MonoBehaviour
{
	 
	//-----------------------------------------------------------
	void	Start()
	{
	}

	//-----------------------------------------------------------
	void	Update()
	{
		
	}

	//-----------------------------------------------------------
	void OnClick()
	{
		if(false == HSingleton<DCurStageMng>.I.bIsClearSend)
		{
            HSingleton<HMng>.I.bIsRestart = false;	// 재시도 끄기

            if (HSingleton<HMng>.I.nPlayingStage == 30 || HSingleton<HMng>.I.nPlayingStage == 50 || HSingleton<HMng>.I.nPlayingStage == 65 || HSingleton<HMng>.I.nPlayingStage == 80)
            {
                // && binds tighter than ||, so each line is one stage-and-lock pair. For example,
                // a playing stage of 50 with UserTable.stage 50 and stagelock50 == 0 opens stage
                // select and returns.
                if (HSingleton<HMng>.I.UserTable.AchieveData.stagelock30 == 0 && HSingleton<HMng>.I.UserTable.stage == 30 ||
                   HSingleton<HMng>.I.UserTable.AchieveData.stagelock50 == 0 && HSingleton<HMng>.I.UserTable.stage == 50 ||
                   HSingleton<HMng>.I.UserTable.AchieveData.stagelock65 == 0 && HSingleton<HMng>.I.UserTable.stage == 65 ||
                  HSingleton<HMng>.I.UserTable.AchieveData.stagelock80 == 0 && HSingleton<HMng>.I.UserTable.stage == 80)
                {
                    HSingleton<HMng>.I.bIsLockPopup = true;
                    HSingleton<HEtcMng>.I.LoadLevelAsync("3_StageSelectScene");
                    return;
                }
            }

			// For example, UserTable.stage 12 with playing stage 12 plays stage 13. Playing stage
			// 100, or a user stage behind the playing stage, opens the all-clear popup instead.
			if(HSingleton<HMng>.I.UserTable.stage >= HSingleton<HMng>.I.nPlayingStage && HSingleton<HMng>.I.nPlayingStage < 100)
			{
				HSingleton<HMng>.I.bIsLockPopup = false;
				HSingleton<HMng>.I.nPlayingStage++;


				HSingleton<HEtcMng>.I.LoadLevelAsync("4_GameScene");
			}
			else
			{
                HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset", E_H_RESOURCELOAD.E_4_GameScene, "5_UI/DStageAllClearPopupPrefab");
			}			
		}
	}//----------------------------------------------------------
}
