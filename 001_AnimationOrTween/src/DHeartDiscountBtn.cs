/*
 * On click, reports a failed game result and moves on. A guest sends the report only when hearts
 * are not infinite, then loads the game scene if bIsRestart is set, or stage select otherwise.
 */
using UnityEngine;

public class DHeartDiscountBtn : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
	
	void OnClick()
	{
		if(HSingleton<HMng>.I.bIsGuestMode == true)
		{
			if(HSingleton<HMng>.I.UserTable.heartinfinite == false)
				HSingleton<HEtcMng>.I.dGameRequest.SendGameResultFail();
		
			if(HSingleton<HMng>.I.bIsRestart == false)
			{
				// 3_StageSelectScene
				HSingleton<HEtcMng>.I.LoadLevelAsync("3_StageSelectScene");
			}
			else
			{
				// 4_GameScene
				HSingleton<HEtcMng>.I.LoadLevelAsync("4_GameScene");
			}
		}
		else
		{
			// This path loads no scene itself; it closes the popup and sends the user and stage
			// number as strings.
			HSingleton<HPrefabMng>.I.DestroyMessagePopupPrefab();
			
			HSingleton<DCurStageMng>.I.bIsClearSend = true;
			
			// req
			HSingleton<HEtcMng>.I.GameRequest.SendGameResultFail(
					HSingleton<HMng>.I.UserTable.user.ToString(),
					HSingleton<HMng>.I.nPlayingStage.ToString());
		}
	}
}
