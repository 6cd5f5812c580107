/*
 * Runs a two-tab heart shop popup. The first tab buys hearts with gems, and the second offers two
 * real-money cash buttons. Start fills the gem count, the tab labels and the click animations,
 * then opens the first tab. Update refreshes the gem label every frame and clears a shared charge
 * state from 4 back to 0. When gems are short, the gem purchase opens the charge popup after
 * setting that shared state to 2, and so does the cash button. Switching tabs swaps sprite depths
 * and toggles two object groups.
 */
using UnityEngine;

public class MStarPopupPrefab : MonoBehaviour {

    public UISprite[] pTapBtn_Sprite;
    public UISprite[] pTapBtnText_Sprite;
    public GameObject[] pFirstTap_GameObject; // 첫번째 탭 오브젝트들
    public GameObject[] pSecondTap_GameObject; // 두번째 탭 오브젝트들
    public UILabel pMoneyFont;

    public Animation[] Touch_Anim;
    public Animation[] Touch2_Anim;
    
    public UILabel FirstTapGemCount; // 하트 구매시 잼 갯수
    public UILabel FirstTapHeartCount; // 하트 구매시 하트 갯수
    public UILabel SecondTapLeftPrice;
    public UILabel SecondTapRightPrice;

	// Use this for initialization
	void Start () {
        pMoneyFont.text = HSingleton<HMng>.I.UserTable.gem.ToString();

        #region 유아이 설정

        // Start replaces both arrays, so any Inspector-assigned animations are discarded. The
        // objects named below must exist in the scene, because GetComponent on a null
        // GameObject.Find result throws.
        Touch_Anim = new Animation[2];
        Touch2_Anim = new Animation[2];

        Touch_Anim[0] = GameObject.Find("MoneyFontHeart").GetComponent<Animation>();
        Touch_Anim[1] = GameObject.Find("PaymentBtnHeart").GetComponent<Animation>();

        Touch2_Anim[0] = GameObject.Find("LeftPaymentBtn").GetComponent<Animation>();
        Touch2_Anim[1] = GameObject.Find("RightPaymentBtn").GetComponent<Animation>();

        #endregion


        // GetShopInfo returns a number here (PaymentBtn compares it with the gem count), so a
        // price of 5 is shown as "x5".
        FirstTapGemCount.text = "x" + HSingleton<DValueTableMng>.I.GetShopInfo(E_D_SHOP_INFO.E_D_HEARTBUY_1_PRICE);
        FirstTapHeartCount.text = "x" + HSingleton<DValueTableMng>.I.GetShopInfo(E_D_SHOP_INFO.E_D_HEARTBUY_1_COUNT);

        // ".00" is appended to the raw table value, so a cash value of 3 is shown as "3.00".
        SecondTapLeftPrice.text = HSingleton<DValueTableMng>.I.GetShopInfo(E_D_SHOP_INFO.E_D_HEARTBUY_2_CASH) + ".00";
        SecondTapRightPrice.text = HSingleton<DValueTableMng>.I.GetShopInfo(E_D_SHOP_INFO.E_D_HEARTBUY_3_CASH) + ".00";

        // The popup always opens on the gem tab.
        FirstTapChoice();
	}

    void Update()
    {
        // 보유 젬 표시
        pMoneyFont.text = HSingleton<HMng>.I.UserTable.gem.ToString();

        // The shared charge state is shown only for one frame at 4 before being reset to 0 here.
        if (HSingletonScene<HMenuSceneMng>.I.nChargeState == 4)
        {
            HSingletonScene<HMenuSceneMng>.I.nChargeState = 0;
        }
    }

    void OnDestroy()
    {
        // 잘 써지진 않지만 혹시몰라서 안전하게
        pTapBtn_Sprite = null;
        pTapBtnText_Sprite = null;
        pFirstTap_GameObject = null;
        pSecondTap_GameObject = null;
    }

    /// <summary>
    /// 지불하기 버튼 (잼으로 구매)
    /// </summary>
    void PaymentBtn()
    {
        // Index 1 is the PaymentBtnHeart animation looked up in Start.
        Touch_Anim[1].Play("MButton_Click");

        // Buying only proceeds when gems are at least the heart price. With 4 gems and a price of
        // 5, it logs both values and opens the charge popup instead.
        if (HSingleton<HMng>.I.UserTable.gem < HSingleton<DValueTableMng>.I.GetShopInfo(E_D_SHOP_INFO.E_D_HEARTBUY_1_PRICE))
        {
            Debug.Log(HSingleton<HMng>.I.UserTable.gem + " : " + HSingleton<DValueTableMng>.I.GetShopInfo(E_D_SHOP_INFO.E_D_HEARTBUY_1_PRICE));
            HSingletonScene<HMenuSceneMng>.I.nChargeState = 2;
            HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset", E_H_RESOURCELOAD.E_3_StageSelectScene, "MChargeMoneyPopupPrefab", string.Empty, string.Empty);
        }
        // Guest play buys on this device; Update shows the new gem count and the star board its hearts.
        else if (HSingleton<HMng>.I.bIsGuestMode)
            HSingleton<HEtcMng>.I.dShopRequest.SendHeartBuy(HSingleton<HMng>.I.UserTable.user + "");
        else
            HSingleton<HEtcMng>.I.ShopRequest.SendHeartBuy(HSingleton<HMng>.I.UserTable.user + "");
    }

    /// <summary>
    /// 지불하기 왼쪽 버튼 (캐쉬 구매)
    /// </summary>
    void LeftPaymentBtn()
    {
        Touch2_Anim[0].Play("MButton_Click");
        // Start labels this button with HEARTBUY_2_CASH, while the amount charged comes from
        // GetIntentionCalc index 1 and currency entry 11.
        int price = HSingleton<HMng>.I.GetIntentionCalc(E_D_INTENTION_INFO.E_D_INTENTION_HEART, 1);
        HSingleton<YLoginMng>.I.SetMoney(price, HSingleton<DValueTableMng>.I.GetCurrencyInfo(11));
    }

    /// <summary>
    /// 지불하기 오른쪽 버튼 (캐쉬 구매)
    /// </summary>
    void RightPaymentBtn()
    {
        Touch2_Anim[1].Play("MButton_Click");
        // Mirrors LeftPaymentBtn with intention index 2 and currency entry 12; its label comes
        // from HEARTBUY_3_CASH in Start.
        int price = HSingleton<HMng>.I.GetIntentionCalc(E_D_INTENTION_INFO.E_D_INTENTION_HEART, 2);
        HSingleton<YLoginMng>.I.SetMoney(price, HSingleton<DValueTableMng>.I.GetCurrencyInfo(12));
    }


    /// <summary>
    /// 나갈래 안살래 ㅋ
    /// </summary>
    void DestroyPrefab()
    {
        // The menu scene's bActive flag is set back to true before the popup removes itself by its
        // transform name.
        HSingletonScene<HMenuSceneMng>.I.bActive = true;
        HSingleton<HPrefabMng>.I.DestroyPrefab(transform.name);
    }

    /// <summary>
    /// 캐쉬로 구매
    /// </summary>
    void CashPayment()
    {
        // Opens the same charge popup, with the same state 2, as the insufficient-gem path in
        // PaymentBtn.
        Touch_Anim[0].Play("MButton_Click");
        HSingletonScene<HMenuSceneMng>.I.nChargeState = 2;
        HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset", E_H_RESOURCELOAD.E_3_StageSelectScene, "MChargeMoneyPopupPrefab", string.Empty, string.Empty);
    }

    /// <summary>
    /// 첫번째 탭 선택시
    /// </summary>
    void FirstTapChoice()
    {
        // The selected tab gets depths 4 and 5 so it draws above the other tab at 1 and 2. Each
        // tab's text sits one depth above its button.
        pTapBtn_Sprite[0].depth = 4;
        pTapBtnText_Sprite[0].depth = 5;

        pTapBtn_Sprite[1].depth = 1;
        pTapBtnText_Sprite[1].depth = 2;

        for (int i = 0; i < pFirstTap_GameObject.Length; i++)
        {
            pFirstTap_GameObject[i].SetActive(true);
        }
        for (int i = 0; i < pSecondTap_GameObject.Length; i++)
        {
            pSecondTap_GameObject[i].SetActive(false);
        }
    }

    /// <summary>
    /// 두번째 탭 선택시
    /// </summary>
    void SecondTapChoice()
    {
        pTapBtn_Sprite[0].depth = 1;
        pTapBtnText_Sprite[0].depth = 2;

        pTapBtn_Sprite[1].depth = 4;
        pTapBtnText_Sprite[1].depth = 5;

        for (int i = 0; i < pFirstTap_GameObject.Length; i++)
        {
            pFirstTap_GameObject[i].SetActive(false);
        }
        for (int i = 0; i < pSecondTap_GameObject.Length; i++)
        {
            pSecondTap_GameObject[i].SetActive(true);
        }
    }
}
