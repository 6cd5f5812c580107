/*
 * Reloads 4_GameScene with bIsRestart set. In a started game without infinite hearts and with the
 * heart-discount flag, an OK/cancel popup asks first.
 */
using UnityEngine;

public class DRestartBtn : MonoBehaviour
{
	private Animation Btn_Anim;
	// Use this for initialization
	void Start () 
	{
		Btn_Anim = GetComponent<Animation>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick () 
	{
		// Clicks are ignored while bIsClearSend is set, and nothing loads outside 4_GameScene.
		if(false == HSingleton<DCurStageMng>.I.bIsClearSend)
		{
			Btn_Anim.Play();
			HSingleton<HMng>.I.bIsRestart = true;
			if(Application.loadedLevelName == "4_GameScene")
			{
				if(false == HSingleton<DCurStageMng>.I.bIsGameStart) HSingleton<HEtcMng>. I.LoadLevelAsync("4_GameScene");
				else
				{
					if(false == HSingleton<HMng>.I.UserTable.heartinfinite && true == HSingleton<DCurStageMng>.I.bIsHeartDiscount)
					{
						// 0 marks the restart flow, and DHomeBtn sets 1 before the same popup.
						DStaticResult.nStateChk = 0;
						HSingleton<HPrefabMng>.I.CreateMessagePopupPrefab("PopupOffset",Vector3.zero,HSingleton<HConfigMng>.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_MESSAGE,10),   
								string.Empty, true, E_H_POPUPWINDOWTYPE.E_OK_CALCEL, "DHeartDiscountBtn", "DCancelBtn");
					}
					else HSingleton<HEtcMng>.I.LoadLevelAsync("4_GameScene");
				}
			}
		}
	}
}
