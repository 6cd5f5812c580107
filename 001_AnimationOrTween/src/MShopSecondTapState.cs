/*
 * Runs the skill-pack tab of the shop. On entry it shows the tab buttons and, once the player's
 * stage reaches the unlock stage from the value table, fills in both packs' gem prices and
 * per-skill counts. Each buy button projects the five skill slots after the purchase and checks
 * them against the cap and the gem balance. It then either shows a popup or hands a set number to
 * SendSkillSetBuy. The prices cached by Enter are the ones the buy handlers compare with the gems,
 * and the request's result comes back to the success or failure handler, which refreshes the slot
 * labels or logs the outcome.
 */
using UnityEngine;
using JsonFx.Json;
using System.Collections.Generic;
public class MShopSecondTapState : HState
{
    /// <summary>
    /// Cap on any single skill slot: a pack is refused if it would take any slot to this value or
    /// more.
    /// </summary>
    private const int MaximumNumberofItem = 100;
    public UILabel[] pPackage_UILabel;
    public UILabel[] pLabel_UILabel;
    public GameObject[] pFirstTapBtn_GameObject;
    public GameObject[] pSecondTapBtn_GameObject;

    /// <summary>
    /// Starts at 24, but Enter overwrites it with the unlock stage from the value table before it
    /// is ever compared.
    /// </summary>
    public int nBuyPackageForLevel = 24;
    /// <summary>
    /// Gem prices of the two packs. They are set only on Enter's unlocked path, so they hold table
    /// values only after that path has run at least once.
    /// </summary>
    public int nLeftItemSetSellerValue;
    public int nRightItemSetSellerValue;

    public UILabel[] Set1Item;
    public UILabel[] Set2Item;

    /// <summary>
    /// Played on a successful buy: the left pack plays every entry except index 1, and the right
    /// pack plays entries 0 up to Set2Item.Length - 1.
    /// </summary>
    public GameObject[] ItemBtnAnimation;
    /// <summary>
    /// Index 0 is played by the left buy button and index 1 by the right one, before any checks.
    /// </summary>
    public Animation[] Touch_Anim;

    public override void Enter()
    {
        // Tells the tab manager which tab is current; the manager stores it in its eDir field.
        HSingletonScene<MShopUIStateMng>.I.ChangeTapState(E_M_TAP_KEY_STATE.E_M_TAP_KEY_SECOND);

        nBuyPackageForLevel = HSingleton<DValueTableMng>.I.GetStageInfo(E_D_STAGE_INFO.E_D_SKILL1_UNLOCK_STAGE);

        for (int iCount = 0; iCount < pFirstTapBtn_GameObject.Length; iCount++)
        {
            pFirstTapBtn_GameObject[iCount].SetActive(true);
        }

        // Below the unlock stage, only the object at index 4 is shown and the method returns, so
        // prices and count labels stay unfilled. Example: unlock stage 24 and user stage 10 takes
        // this branch; user stage 24 does not.
        if (nBuyPackageForLevel > HSingleton<HMng>.I.UserTable.stage)
        {
            pSecondTapBtn_GameObject[4].SetActive(true);
            return;
        }

        // Unlocked path: every second-tab object except the last one is shown.
        for (int iCount = 0; iCount < pSecondTapBtn_GameObject.Length - 1; iCount++)
        {
            pSecondTapBtn_GameObject[iCount].SetActive(true);
        }

        nLeftItemSetSellerValue = HSingleton<DValueTableMng>.I.GetShopInfo(E_D_SHOP_INFO.E_D_SKILL_SET_1_PRICE);
        nRightItemSetSellerValue = HSingleton<DValueTableMng>.I.GetShopInfo(E_D_SHOP_INFO.E_D_SKILL_SET_2_PRICE);

        // Index 0 shows the left pack's price and index 1 the right pack's.
        pPackage_UILabel[0].text = nLeftItemSetSellerValue.ToString();
        pPackage_UILabel[1].text = nRightItemSetSellerValue.ToString();

        // The switch maps each label position to one table entry; labels at positions past the
        // handled cases keep whatever text they had.
        for (int nCount = 0; nCount < Set1Item.Length; nCount++)
        {
            switch (nCount)
            {
                case 0:
                    Set1Item[nCount].text = "x" + HSingleton<DValueTableMng>.I.GetShopInfo(E_D_SHOP_INFO.E_D_SKILL_SET_1_THUNDER_CNT);
                    break;
                case 1:
                    Set1Item[nCount].text = "x" + HSingleton<DValueTableMng>.I.GetShopInfo(E_D_SHOP_INFO.E_D_SKILL_SET_1_HASTE_CNT);
                    break;
                case 2:
                    Set1Item[nCount].text = "x" + HSingleton<DValueTableMng>.I.GetShopInfo(E_D_SHOP_INFO.E_D_SKILL_SET_1_FREEZE_CNT);
                    break;
                case 3:
                    Set1Item[nCount].text = "x" + HSingleton<DValueTableMng>.I.GetShopInfo(E_D_SHOP_INFO.E_D_SKILL_SET_1_SLOW_CNT);
                    break;
            }
        }

        // Same mapping for the right pack, with five positions covering the thunder, heal, haste,
        // freeze and slow counts.
        for (int nCount = 0; nCount < Set2Item.Length; nCount++)
        {
            switch (nCount)
            {
                case 0:
                    Set2Item[nCount].text = "x" + HSingleton<DValueTableMng>.I.GetShopInfo(E_D_SHOP_INFO.E_D_SKILL_SET_2_THUNDER_CNT);
                    break;
                case 1:
                    Set2Item[nCount].text = "x" + HSingleton<DValueTableMng>.I.GetShopInfo(E_D_SHOP_INFO.E_D_SKILL_SET_2_HEAL_CNT);
                    break;
                case 2:
                    Set2Item[nCount].text = "x" + HSingleton<DValueTableMng>.I.GetShopInfo(E_D_SHOP_INFO.E_D_SKILL_SET_2_HASTE_CNT);
                    break;
                case 3:
                    Set2Item[nCount].text = "x" + HSingleton<DValueTableMng>.I.GetShopInfo(E_D_SHOP_INFO.E_D_SKILL_SET_2_FREEZE_CNT);
                    break;
                case 4:
                    Set2Item[nCount].text = "x" + HSingleton<DValueTableMng>.I.GetShopInfo(E_D_SHOP_INFO.E_D_SKILL_SET_2_SLOW_CNT);
                    break;
            }
        }
    }

    public override void Execute(float fDt)
    {
    }

    public override void Exit()
    {
        // The tab manager's release handler sets bChkTapstate before its Update switches scenes,
        // so this sees the newly chosen tab. Moving to the third tab hides the first tab's buttons
        // too; otherwise they stay shown.
        if (HSingletonScene<MShopUIStateMng>.I.bChkTapstate[2])
        {
            for (int iCount = 0; iCount < pFirstTapBtn_GameObject.Length; iCount++)
            {
                pFirstTapBtn_GameObject[iCount].SetActive(false);
            }
        }

        // Every second-tab object is hidden, including the one shown by Enter's locked branch.
        for (int iCount = 0; iCount < pSecondTapBtn_GameObject.Length; iCount++)
        {
            pSecondTapBtn_GameObject[iCount].SetActive(false);
        }
    }

    void OnDestroy()
    {
        // Resets the menu scene's bClickObject flag whenever this component is destroyed, whatever
        // state it was in.
        HSingletonScene<HMenuSceneMng>.I.bClickObject = false;
    }


    public override string GetClassName()
    {
        return "MShopSecondTapState";
    }

    void BuySellerLeftBtn()
    {        
        Touch_Anim[0].Play("MButton_Click");
        // True means there is still room: it turns false as soon as any projected slot count
        // reaches the cap.
        bool isSlotMax=true;

        // Projects each of the five slots after the purchase as the current count plus the pack's
        // count for that skill. Example: slot 95 plus a pack count of 5 gives 100, which is
        // refused.
        int[] itemslot = new int[5];
        itemslot[0] = HSingleton<HMng>.I.UserTable.SkillSlot[0] + HSingleton<DValueTableMng>.I.GetShopInfo(E_D_SHOP_INFO.E_D_SKILL_SET_1_THUNDER_CNT);
        itemslot[1] = HSingleton<HMng>.I.UserTable.SkillSlot[1] + HSingleton<DValueTableMng>.I.GetShopInfo(E_D_SHOP_INFO.E_D_SKILL_SET_1_HEAL_CNT);
        itemslot[2] = HSingleton<HMng>.I.UserTable.SkillSlot[2] + HSingleton<DValueTableMng>.I.GetShopInfo(E_D_SHOP_INFO.E_D_SKILL_SET_1_HASTE_CNT);
        itemslot[3] = HSingleton<HMng>.I.UserTable.SkillSlot[3] + HSingleton<DValueTableMng>.I.GetShopInfo(E_D_SHOP_INFO.E_D_SKILL_SET_1_FREEZE_CNT);
        itemslot[4] = HSingleton<HMng>.I.UserTable.SkillSlot[4] + HSingleton<DValueTableMng>.I.GetShopInfo(E_D_SHOP_INFO.E_D_SKILL_SET_1_SLOW_CNT);

        for (int Count = 0; Count < itemslot.Length; Count++)
        {
            if (itemslot[Count] >= MaximumNumberofItem)
            {
                isSlotMax = false;
                break;
            }
        }

        
        // The gem check comes first, so lacking gems opens the charge popup even when the slots
        // are also full.
        if (nLeftItemSetSellerValue <= HSingleton<HMng>.I.UserTable.gem)
        {
            if (isSlotMax)
            {
                for (int nCount = 0; nCount < ItemBtnAnimation.Length; nCount++)
                {
                    if(nCount != 1)
                    ItemBtnAnimation[nCount].animation.Play();
                }
                // The buy request carries intention index 50 for the left pack.
                SendSkillSetBuy(50);
            }
            else
            {
                // Slot cap reached: shows message 8 from the multi-language table with an OK
                // button, and nothing is sent.
                HSingleton<HPrefabMng>.I.CreateMessagePopupPrefab("PopupOffset", Vector3.zero, HSingleton<HConfigMng>.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_MESSAGE, 8), string.Empty, true, E_H_POPUPWINDOWTYPE.E_OK, "DCancelBtn", string.Empty);
            }
        }
        else
        {
            // Not enough gems: opens the charge popup instead of buying.
            HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset", E_H_RESOURCELOAD.E_3_StageSelectScene, "MChargeMoneyPopupPrefab", string.Empty, string.Empty);
        }
    }

    void BuySellerRightBtn()
    {
        // Logs the intention value for 11 before any check; it affects nothing else.
        Debug.Log("인덱스 번호 : " + HSingleton<HMng>.I.GetIntentionCalc(E_D_INTENTION_INFO.E_D_INTENTION_SKILL, 11).ToString());

        Touch_Anim[1].Play("MButton_Click");
        bool isSlotMax = true;
        
        int[] itemslot = new int[5];
        itemslot[0] = HSingleton<HMng>.I.UserTable.SkillSlot[0] + HSingleton<DValueTableMng>.I.GetShopInfo(E_D_SHOP_INFO.E_D_SKILL_SET_2_THUNDER_CNT);
        itemslot[1] = HSingleton<HMng>.I.UserTable.SkillSlot[1] + HSingleton<DValueTableMng>.I.GetShopInfo(E_D_SHOP_INFO.E_D_SKILL_SET_2_HEAL_CNT);
        itemslot[2] = HSingleton<HMng>.I.UserTable.SkillSlot[2] + HSingleton<DValueTableMng>.I.GetShopInfo(E_D_SHOP_INFO.E_D_SKILL_SET_2_HASTE_CNT);
        itemslot[3] = HSingleton<HMng>.I.UserTable.SkillSlot[3] + HSingleton<DValueTableMng>.I.GetShopInfo(E_D_SHOP_INFO.E_D_SKILL_SET_2_FREEZE_CNT);
        itemslot[4] = HSingleton<HMng>.I.UserTable.SkillSlot[4] + HSingleton<DValueTableMng>.I.GetShopInfo(E_D_SHOP_INFO.E_D_SKILL_SET_2_SLOW_CNT);

        for (int Count = 0; Count < itemslot.Length; Count++)
        {
            if (itemslot[Count] >= MaximumNumberofItem)
            {
                isSlotMax = false;
                break;
            }
        }
               

        // Same order as the left pack: gems first, then the slot cap, then the request with set
        // number 51.
        if (nRightItemSetSellerValue <= HSingleton<HMng>.I.UserTable.gem)
        {            
            if (isSlotMax)
            {
                // Bounded by Set2Item.Length, so ItemBtnAnimation needs at least that many
                // entries.
                for (int nCount = 0; nCount < Set2Item.Length; nCount++)
                {
                    ItemBtnAnimation[nCount].animation.Play();
                }
                Debug.Log("인덱스 번호 : " + HSingleton<HMng>.I.GetIntentionCalc(E_D_INTENTION_INFO.E_D_INTENTION_SKILL, 11).ToString());
                SendSkillSetBuy(51);
            }
            else
            {
                HSingleton<HPrefabMng>.I.CreateMessagePopupPrefab("PopupOffset", Vector3.zero, HSingleton<HConfigMng>.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_MESSAGE, 8), string.Empty, true, E_H_POPUPWINDOWTYPE.E_OK, "DCancelBtn", string.Empty);
            }
        }
        else
        {
            HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset", E_H_RESOURCELOAD.E_3_StageSelectScene, "MChargeMoneyPopupPrefab", string.Empty, string.Empty);
        }
    }

    /// <summary>
    /// Guest play buys the pack on this device and shows the new counts at once; other players ask
    /// the server, whose reply arrives through OnSkillSetBuySuccess or OnSkillSetBuyFail.
    /// </summary>
    void SendSkillSetBuy(int nSet)
    {
        // GetIntentionCalc turns the set number into the id that the request carries as a string.
        string sNum = HSingleton<HMng>.I.GetIntentionCalc(E_D_INTENTION_INFO.E_D_INTENTION_SKILL, nSet).ToString();
        if (HSingleton<HMng>.I.bIsGuestMode)
        {
            HSingleton<HEtcMng>.I.dShopRequest.SendSkillSetBuy(HSingleton<HMng>.I.UserTable.user.ToString(), sNum);
            SetSlotLabel();
        }
        else
            HSingleton<HEtcMng>.I.ShopRequest.SendSkillSetBuy(HSingleton<HMng>.I.UserTable.user.ToString(), sNum);
    }

    /// <summary>
    /// Refreshes the five slot labels from the updated user table.
    /// </summary>
    void SetSlotLabel()
    {
        // Fixed at five, so pLabel_UILabel and the user's SkillSlot must each hold at least five
        // entries.
        for (int Count = 0; Count < 5; Count++)
        {
            pLabel_UILabel[Count].text = HSingleton<HMng>.I.UserTable.SkillSlot[Count].ToString();
        }
    }

    /// <summary>
    /// Called on a successful buy; it refreshes the slot labels and logs with code "3".
    /// </summary>
    private void OnSkillSetBuySuccess()
    {
        SetSlotLabel();

        // The payload is a string dictionary serialized to JSON: user number, login id, last
        // bought skill and remaining gems.
        Dictionary<string, string> dic = new Dictionary<string, string>();
        // The id is the Facebook id when the login method is Facebook, otherwise sMbId.
        string id = HSingleton<YLoginMng>.I.LoginMethod == LOGIN_METHOD.E_1_FACEBOOK ? HSingleton<HMng>.I.sFbId : HSingleton<HMng>.I.sMbId;
        dic.Add("user", HSingleton<HMng>.I.UserTable.user.ToString());
        dic.Add("id", id);
        dic.Add("skill", HSingleton<HMng>.I.sLastBuySkill.ToString());
        dic.Add("gem", HSingleton<HMng>.I.UserTable.gem.ToString());
        HSingleton<HEtcMng>.I.LogRequest.SendLog("3", "skill set buy", HSingleton<HMng>.I.UserTable.user.ToString(), id, JsonWriter.Serialize(dic));   
    }

    private void OnSkillSetBuyFail()
    {
        // A failed buy opens the same charge popup as a gem shortage in the buy buttons. It then
        // logs with code "4" and the same payload as the success path.
        HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset", E_H_RESOURCELOAD.E_3_StageSelectScene, "MChargeMoneyPopupPrefab", string.Empty, string.Empty);

        Dictionary<string, string> dic = new Dictionary<string, string>();
        string id = HSingleton<YLoginMng>.I.LoginMethod == LOGIN_METHOD.E_1_FACEBOOK ? HSingleton<HMng>.I.sFbId : HSingleton<HMng>.I.sMbId;
        dic.Add("user", HSingleton<HMng>.I.UserTable.user.ToString());
        dic.Add("id", id);
        dic.Add("skill", HSingleton<HMng>.I.sLastBuySkill.ToString());
        dic.Add("gem", HSingleton<HMng>.I.UserTable.gem.ToString());
        HSingleton<HEtcMng>.I.LogRequest.SendLog("4", "skill set buy", HSingleton<HMng>.I.UserTable.user.ToString(), id, JsonWriter.Serialize(dic));   
    }

}
