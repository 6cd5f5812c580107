/*
 * Purchase popup for one skill, chosen by nSkillIndex, which the creator must set before Start
 * runs. Start fills the price label and picks the skill's icon and title sprites. Update keeps the
 * gem and owned-count labels current. The OK handler either sends a buy request, when gems cover
 * the price, or opens the charge popup. Closing destroys the popup after a short delay and resumes
 * the game timer unless the game is paused.
 */
using UnityEngine;

public class DSkillBuyPopupPrefab : MonoBehaviour {

    public UILabel pDiamondCountLabel;
    public UILabel pSKillCountLabel;
    public UILabel pDiamondBuyCountLabel;

    public GameObject DiamondParent;

    public int nSkillIndex;

    public UISprite pSkillSprite;
    public UISprite pSkillTitleSprite;

    public Animation TouchAni;

    void Start()
    {
        // Price entries sit two apart per skill in the value table. Index 0 reads
        // E_D_SKILL1_ITEM_BUY_MONEY, and index 1 reads that entry plus 2.
        pDiamondBuyCountLabel.text = "x" + HSingleton<DValueTableMng>.I.GetStageInfo(E_D_STAGE_INFO.E_D_SKILL1_ITEM_BUY_MONEY + nSkillIndex * 2).ToString();

        // Sprite names are numbered from 1, so index 0 gives "IGItem1Sprite".
        pSkillSprite.spriteName = "IGItem" + (nSkillIndex + 1) + "Sprite";

        pSkillTitleSprite.spriteName = "CPItemText" + (nSkillIndex + 1) + "Sprite";
        // The sprite is snapped to its native size with a free aspect ratio, then locked to its
        // height and set to 28, so the width keeps the native proportion.
        pSkillTitleSprite.keepAspectRatio = UIWidget.AspectRatioSource.Free;
        pSkillTitleSprite.MakePixelPerfect();
        pSkillTitleSprite.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
        pSkillTitleSprite.height = 28;
    }

    void Update()
    {
        pDiamondCountLabel.text = HSingleton<HMng>.I.UserTable.gem.ToString();

        pSKillCountLabel.text = HSingleton<HMng>.I.UserTable.SkillSlot[nSkillIndex].ToString();

    }

    void ExitBtnClick()
    {
        Invoke("SemiDelay",0.1f);
    }

    void SemiDelay()
    {
        HSingleton<HPrefabMng>.I.DestroyPrefab(this.gameObject);
        // The timer is left paused when the game's own pause is active, and only the popup flag is
        // cleared.
        if (!HSingleton<DCurStageMng>.I.bIsPause)
        {
            DGameTimer.I.Resume();
        }
        HSingleton<DCurStageMng>.I.bIsCreatePausePopup = false;
    }

    void DiamonBuyBtnClick()
    {
        HSingleton<HPrefabMng>.I.CreatePrefab("PopupOffset", E_H_RESOURCELOAD.E_3_StageSelectScene,
           "MChargeMoneyPopupPrefab", -1f, string.Empty, string.Empty);
    }

    void DiamonBuyEndBtnClick()
    {

    }

    void SKillBuyOk()
    {
        TouchAni.Play("MButton_Click");
        // The same table entry used for the price label decides whether the player can afford the
        // skill.
        if (HSingleton<HMng>.I.UserTable.gem >= HSingleton<DValueTableMng>.I.GetStageInfo(E_D_STAGE_INFO.E_D_SKILL1_ITEM_BUY_MONEY + nSkillIndex * 2))
        {
            string sNum = HSingleton<HMng>.I.GetIntentionCalc(E_D_INTENTION_INFO.E_D_INTENTION_SKILL, nSkillIndex).ToString();
            // Guest play buys on this device; Update shows the new counts.
            if (HSingleton<HMng>.I.bIsGuestMode)
                HSingleton<HEtcMng>.I.dShopRequest.SendSkillBuy(HSingleton<HMng>.I.UserTable.user.ToString(), sNum);
            else
                HSingleton<HEtcMng>.I.ShopRequest.SendSkillBuy(HSingleton<HMng>.I.UserTable.user.ToString(), sNum);
        }
        else
        {
            DiamonBuyBtnClick();
        }
    }

    void OnSkillBuySuccess()
    {

    }

    void OnSkillBuyFail()
    {

    }

    void OnSkillBuyError()
    {

    }
}
