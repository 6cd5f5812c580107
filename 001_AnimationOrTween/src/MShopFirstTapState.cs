/*
 * First tab of the shop popup, listing five skill items with their owned count, price and
 * description. Enter reports the first tab to MShopUIStateMng, fills the buttons and values, and,
 * unless bIsTwo2one is set, picks the lowest-index unlocked item. SetItemClick records the choice,
 * moves the light layer onto that item and tells the shop manager the first tab is active; Execute
 * then keeps only that item's cover visible each frame. Buy buttons check gems first, then the
 * owned-count cap, and only then send the purchase; non-guest results return through
 * OnSkillBuySuccess and OnSkillBuyFail.
 */
using UnityEngine;
using System.Collections.Generic;
public class MShopFirstTapState : HState
{	
	/// <summary>
	/// SetItemBuyBtn only sends a purchase while the owned count is below this; at 99 or more it
	/// shows a limit popup instead.
	/// </summary>
	private const int MaximumNumberofItem = 99;	
	/// <summary>
	/// SELECT_MAX means nothing is chosen yet. Cast to int, the choice indexes the per-item arrays,
	/// as SetItemClick((E_G_CHOICE_STATE)i) pairs slot i with a choice.
	/// </summary>
	private E_G_CHOICE_STATE eChoiseItem = E_G_CHOICE_STATE.E_G_SELECT_MAX;

    /// <summary>
    /// Each per-item array in this class is read at indices 0 to 4 by skill slot, so each needs at
    /// least five entries.
    /// </summary>
    public UILabel[] pLabel_UILabel;
    public UILabel pMoney_UILabel;
    public UILabel[] pItemMoney_UILabel;
    public UILabel[] pItemComment_UILabel;
	public GameObject[] pFirstTapBG_GameObject;
	public GameObject[] pFirstTapBtn_GameObject;
	public GameObject pLightLayer_GameObject;

	public UISprite[] pBtnImg_Sprite;

	public Animation[] ItemBtnAnimation;
	public Animation[] BuyButton_Anim;

	/// <summary>
	/// Set by SetItemClick and cleared by Enter when it reselects; Execute does nothing while it is
	/// false.
	/// </summary>
	private bool bLightActive;

	/// <summary>
	/// Copy of the shop manager's bIsTwo2one taken in Enter.
	/// </summary>
	public bool tempClick;
	public GameObject ItemAllLockGame;

	
	public override void Enter ()
	{
        HSingletonScene<MShopUIStateMng>.I.ChangeTapState(E_M_TAP_KEY_STATE.E_M_TAP_KEY_FIRST);

		// Every item button is switched on, but only the first five get a sprite and text; slot 0
		// gets "IGItem1Sprite" and shop message 0.
		for(int i = 0 ; i < pFirstTapBtn_GameObject.Length ; ++i)
		{
			pFirstTapBtn_GameObject[i].SetActive(true);
			if(i < 5)
			{
				pBtnImg_Sprite[i].spriteName = "IGItem" + (i + 1) + "Sprite";
				pItemComment_UILabel[i].text = HSingleton<HConfigMng>.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_SHOP_MESSAGE, i);
			}
        }

		// An item chosen on an earlier visit gets its cover shown again.
		if(eChoiseItem != E_G_CHOICE_STATE.E_G_SELECT_MAX)
		{
			for(int i = 0 ; i < pFirstTapBG_GameObject.Length ; ++i)
			{
				pFirstTapBG_GameObject[(int)eChoiseItem].SetActive(true);
				
			}
		}

		
		// Counts, prices and gems are refreshed before any item is selected.
		ItemValueInit();
		// When bIsTwo2one is true, Enter keeps the current light and choice and skips
		// auto-selection and the all-locked check.
		tempClick = HSingletonScene<MShopUIStateMng>.I.bIsTwo2one;
		if(tempClick == false)
		{
			pLightLayer_GameObject.SetActive(false);
			bLightActive = false;
			// all item lock check
			int nChk = 0;
			// Counting down from 4 means the final SetItemClick call, and so the final choice, is
			// the lowest unlocked slot: with slots 1 and 3 unlocked, slot 3 is chosen first and
			// slot 1 ends selected. nChk counts locked slots.
			for(int i = 4 ; i >= 0 ; --i)
			{
				if(HSingleton<HMng>.I.bSkillUnlock[i] == false)
				{
					nChk++;
				}
				else
				{
					SetItemClick((E_G_CHOICE_STATE)i);
				}
			}
			// All five slots locked shows the lock overlay; any unlocked slot hides it.
			if(nChk == 5)
			{
				ItemAllLockGame.SetActive(true);
			}
			else
			{
				ItemAllLockGame.SetActive(false);
			}
			// Flips only the local copy; bIsTwo2one stays as SetItemClick last wrote it.
			tempClick = ! tempClick;
		}	
	}
	
	public override void Execute (float fDt)	
	{
		// Nothing is redrawn until an item has been selected.
		if(bLightActive == false)
		{
			return;
		}
		// ItemBtn remove cover Image
		for(int i = 0 ; i < 5 ; ++i)
		{
			if(i == (int)eChoiseItem)
			{
				continue;
			}
			pFirstTapBG_GameObject[i].SetActive(false);
		}	
		// Runs every frame, so whichever slot is chosen stays the only visible cover.
		pFirstTapBG_GameObject[(int)eChoiseItem].SetActive(true);	
	}
	
	//Light effect Setting func
	void LightSetting(E_G_CHOICE_STATE eState)
	{		
        // Looks up "Item" plus the slot number from 1, so slot 0 uses "Item1Offset"; an active
        // object with that name must exist. Unity keeps the world position on reparenting, so only
        // local x is then set to 0 to center the light horizontally while y and z stay.
        pLightLayer_GameObject.SetActive(true);
		pLightLayer_GameObject.transform.parent = GameObject.Find("Item" + ((int)eState + 1).ToString() + "Offset").transform;
		Vector3 offsetVec = pLightLayer_GameObject.transform.localPosition;
		offsetVec.x = 0.0f;
		pLightLayer_GameObject.transform.localPosition = offsetVec;
	} 

	// ItemValue func
	void ItemValueInit()
	{
		// Count labels are shown only for unlocked skills, though all five get text below.
		for(int i = 0 ; i < 5 ; ++i)
		{
			if(HSingleton<HMng>.I.bSkillUnlock[i] == false)
			{
				pLabel_UILabel[i].gameObject.SetActive(false);
			}
			else
			{
				pLabel_UILabel[i].gameObject.SetActive(true);
			}
		}
        for (int i = 0; i < 5; ++i)
        {
            pLabel_UILabel[i].text  = HSingleton<HMng>.I.UserTable.SkillSlot[i].ToString();
            // Price keys are read two apart from SKILL1: slot 2 reads E_D_SKILL1_ITEM_BUY_MONEY +
            // 4.
            pItemMoney_UILabel[i].text = HSingleton<DValueTableMng>.I.GetStageInfo(E_D_STAGE_INFO.E_D_SKILL1_ITEM_BUY_MONEY + i * 2).ToString();
        }
		
		pMoney_UILabel.text = HSingleton<HMng>.I.UserTable.gem.ToString();

	} 
	
	
	
	public override void Exit()
	{

		// Leaving for the third tab hides the item buttons and the light; leaving for the second
		// hides only the light. Covers and the lock overlay are hidden either way.
		if(HSingletonScene<MShopUIStateMng>.I.bChkTapstate[2] == true)
		{
			for(int i = 0 ; i < pFirstTapBtn_GameObject.Length ; ++i)
			{
				pFirstTapBtn_GameObject[i].SetActive(false);
			}
			
            pLightLayer_GameObject.SetActive(false);
		}
		else if(HSingletonScene<MShopUIStateMng>.I.bChkTapstate[1] == true)
        {
            pLightLayer_GameObject.SetActive(false);
        }
		
		for(int i = 0 ; i < pFirstTapBG_GameObject.Length ; ++i)
		{
			pFirstTapBG_GameObject[i].SetActive(false);
		}
		
		ItemAllLockGame.SetActive(false);
	}
	
	void OnDestroy()
	{
		// Clears the menu scene's click flag when this tab object is destroyed.
		HSingletonScene<HMenuSceneMng>.I.bClickObject = false;
	}
	
	public override string GetClassName ()
	{
		return "MShopFirstTapState";
	}
	
	void SetItemClick(E_G_CHOICE_STATE eState)
	{
		// Locked slots are ignored, so they never get the light or become the choice.
		if(HSingleton<HMng>.I.bSkillUnlock[(int)eState] == false)
		{
			return;
		}
		bLightActive = true;
		eChoiseItem = eState;
		LightSetting(eState);

		// bIsTwo2one is true only when the shop manager's eDir is the second tab at the moment of
		// selection.
		if(HSingletonScene<MShopUIStateMng>.I.eDir == E_M_TAP_KEY_STATE.E_M_TAP_KEY_SECOND)
		{
			HSingletonScene<MShopUIStateMng>.I.bIsTwo2one = true;
		}
		else
		{
			HSingletonScene<MShopUIStateMng>.I.bIsTwo2one = false;
		}
		HSingletonScene<MShopUIStateMng>.I.FirstTapBtnRelease();
	}

	/// <summary>
	/// Each ItemNClick plays that slot's button animation and selects slot N−1.
	/// </summary>
	void Item1Click()
	{
		ItemBtnAnimation[0].Play("MButton_Click");
		SetItemClick(E_G_CHOICE_STATE.E_G_SELECT_ONE);
	}
	void Item2Click()
	{
		ItemBtnAnimation[1].Play("MButton_Click");
		SetItemClick(E_G_CHOICE_STATE.E_G_SELECT_TWO);
	}
	void Item3Click()
	{
		ItemBtnAnimation[2].Play("MButton_Click");
		SetItemClick(E_G_CHOICE_STATE.E_G_SELECT_THREE);
	}
	void Item4Click()
	{
		ItemBtnAnimation[3].Play("MButton_Click");
		SetItemClick(E_G_CHOICE_STATE.E_G_SELECT_FOUR);
	}
	void Item5Click()
	{
		ItemBtnAnimation[4].Play("MButton_Click");
		SetItemClick(E_G_CHOICE_STATE.E_G_SELECT_FIVE);
	}
	
	void SetItemBuyBtn(int nId)
	{
		//현재 skill 구매 횟수가 99보다 작은경우 
		if(HSingleton<HMng>.I.UserTable.SkillSlot[nId] < MaximumNumberofItem)
		{
			ItemBtnAnimation[nId].Play("MButton_Click");
			// The value sent is the intention calculation for this skill slot, converted to a
			// string.
			string sNum = HSingleton<HMng>.I.GetIntentionCalc(E_D_INTENTION_INFO.E_D_INTENTION_SKILL, nId).ToString();
			// Guest play buys on this device and redraws the counts at once; others wait for OnSkillBuySuccess.
			if(HSingleton<HMng>.I.bIsGuestMode)
			{
				HSingleton<HEtcMng>.I.dShopRequest.SendSkillBuy(HSingleton<HMng>.I.UserTable.user.ToString(), sNum);
				ItemValueInit();
			}
			else
				HSingleton<HEtcMng>.I.ShopRequest.SendSkillBuy(HSingleton<HMng>.I.UserTable.user.ToString(), sNum);
		}
		else
		{
			//'구매제한'
			//'해당 아이템을 99개 이상 소지할 수 없습니다. '
			HSingleton<HPrefabMng>.I.CreateMessagePopupPrefab("PopupOffset", Vector3.zero, HSingleton<HConfigMng>.I.GetMultiLanguageText (E_H_MULTILANGUAGE_KIND.E_MESSAGE,08), string.Empty, true, E_H_POPUPWINDOWTYPE.E_OK, "DCancelBtn", string.Empty);
		}
	}

	/// <summary>
	/// Each ItemNBuyBtnClick checks gems against that slot's price; an equal amount is enough, so
	/// 10 gems buys an item priced 10. Too few gems opens the charge popup without sending
	/// anything.
	/// </summary>
	void Item1BuyBtnClick()
	{
		BuyButton_Anim[0].Play("MButton_Click");
		if(HSingleton<HMng>.I.UserTable.gem >= HSingleton<DValueTableMng>.I.GetStageInfo(E_D_STAGE_INFO.E_D_SKILL1_ITEM_BUY_MONEY)) 
		{
			SetItemBuyBtn(0);
		}
		else
		{
			HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset",E_H_RESOURCELOAD.E_3_StageSelectScene,"MChargeMoneyPopupPrefab");
		}
	}

	void Item2BuyBtnClick()
	{
		BuyButton_Anim[1].Play("MButton_Click");
		if(HSingleton<HMng>.I.UserTable.gem >= HSingleton<DValueTableMng>.I.GetStageInfo(E_D_STAGE_INFO.E_D_SKILL2_ITEM_BUY_MONEY)) 
		{
			SetItemBuyBtn(1);
		}
		else
		{
			HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset",E_H_RESOURCELOAD.E_3_StageSelectScene,"MChargeMoneyPopupPrefab");
		}
	}

	void Item3BuyBtnClick()
	{
		BuyButton_Anim[2].Play("MButton_Click");
		if(HSingleton<HMng>.I.UserTable.gem >= HSingleton<DValueTableMng>.I.GetStageInfo(E_D_STAGE_INFO.E_D_SKILL3_ITEM_BUY_MONEY)) 
		{
			SetItemBuyBtn(2);
		}
		else
		{
			HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset",E_H_RESOURCELOAD.E_3_StageSelectScene,"MChargeMoneyPopupPrefab");
		}
	}

	void Item4BuyBtnClick()
	{
		BuyButton_Anim[3].Play("MButton_Click");
		if(HSingleton<HMng>.I.UserTable.gem >= HSingleton<DValueTableMng>.I.GetStageInfo(E_D_STAGE_INFO.E_D_SKILL4_ITEM_BUY_MONEY)) 
		{
			SetItemBuyBtn(3);
		}
		else
		{
			HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset",E_H_RESOURCELOAD.E_3_StageSelectScene,"MChargeMoneyPopupPrefab");
		}
	}

	void Item5BuyBtnClick()
	{
		BuyButton_Anim[4].Play("MButton_Click");
		if(HSingleton<HMng>.I.UserTable.gem >= HSingleton<DValueTableMng>.I.GetStageInfo(E_D_STAGE_INFO.E_D_SKILL5_ITEM_BUY_MONEY)) 
		{
			SetItemBuyBtn(4);
		}
		else
		{
			HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset",E_H_RESOURCELOAD.E_3_StageSelectScene,"MChargeMoneyPopupPrefab");
		}
	}
	
	// NetworkEvent Handler
	void OnSkillBuySuccess()
	{		
		// Redraws counts and gems, then logs code "3" with the last bought skill and the gem total
		// after the purchase.
		ItemValueInit();

        System.Collections.Generic.Dictionary<string, string> logParameter = new System.Collections.Generic.Dictionary<string, string>();
        string id = HSingleton<YLoginMng>.I.LoginMethod == LOGIN_METHOD.E_1_FACEBOOK ? HSingleton<HMng>.I.sFbId : HSingleton<HMng>.I.sMbId;
        logParameter.Add("user", HSingleton<HMng>.I.UserTable.user.ToString());
        logParameter.Add("id", id);
        logParameter.Add("skill", HSingleton<HMng>.I.sLastBuySkill.ToString());
        logParameter.Add("gem", HSingleton<HMng>.I.UserTable.gem.ToString()); 

        HSingleton<HEtcMng>.I.LogRequest.SendLog("3", "skill buy", HSingleton<HMng>.I.UserTable.user.ToString(), id, JsonFx.Json.JsonWriter.Serialize(logParameter));
	}
	
	// NetworkEvent Handler
	void OnSkillBuyFail()
	{
		// A failed buy opens the charge popup and logs code "4" with the same fields as the
		// success log.
		HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset", E_H_RESOURCELOAD.E_3_StageSelectScene, "MChargeMoneyPopupPrefab");

        System.Collections.Generic.Dictionary<string, string> logParameter = new System.Collections.Generic.Dictionary<string, string>();
        string id = HSingleton<YLoginMng>.I.LoginMethod == LOGIN_METHOD.E_1_FACEBOOK ? HSingleton<HMng>.I.sFbId : HSingleton<HMng>.I.sMbId;
        logParameter.Add("user", HSingleton<HMng>.I.UserTable.user.ToString());
        logParameter.Add("id", id);
        logParameter.Add("skill", HSingleton<HMng>.I.sLastBuySkill.ToString());
        logParameter.Add("gem", HSingleton<HMng>.I.UserTable.gem.ToString());
        HSingleton<HEtcMng>.I.LogRequest.SendLog("4", "skill buy", HSingleton<HMng>.I.UserTable.user.ToString(), id, JsonFx.Json.JsonWriter.Serialize(logParameter));
	}
}
