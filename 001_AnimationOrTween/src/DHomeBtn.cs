/*
 * Leaves the game scene for stage select. In a started game without infinite hearts and with the
 * heart-discount flag, an OK/cancel popup asks first.
 */
using UnityEngine;

public class DHomeBtn : MonoBehaviour
{
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	void OnClick () 
	{	
		// Clicks are ignored while bIsClearSend is set, and nothing happens outside 4_GameScene.
		if(false == HSingleton<DCurStageMng>.I.bIsClearSend)
		{
			HSingleton<HMng>.I.bIsRestart = false;
			if(Application.loadedLevelName == "4_GameScene")
			{
				if(false == HSingleton<DCurStageMng>.I.bIsGameStart) HSingleton<HEtcMng>. I.LoadLevelAsync("3_StageSelectScene");
				else
				{
					if(false == HSingleton<HMng>.I.UserTable.heartinfinite && true == HSingleton<DCurStageMng>.I.bIsHeartDiscount)
					{
						// This is set to 1 here, and DRestartBtn sets 0 before the same popup.
						DStaticResult.nStateChk = 1;
						HSingleton<HPrefabMng>.I.CreateMessagePopupPrefab("PopupOffset",Vector3.zero,HSingleton<HConfigMng>.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_MESSAGE,10),   
								string.Empty, true, E_H_POPUPWINDOWTYPE.E_OK_CALCEL, "DHeartDiscountBtn", "DCancelBtn");
					}
					else HSingleton<HEtcMng>.I.LoadLevelAsync("3_StageSelectScene");
				}
			}
		}
	}
}
