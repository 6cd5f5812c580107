/*
 * Gem package button: nBtnIdx selects which shop entries its price and gem labels show, and a
 * click passes that package's diamond amount and currency to YLoginMng.SetMoney.
 */
using UnityEngine;

public class MPaymentBtn : MonoBehaviour {

    public UILabel pPrice_Label = null;
    public UILabel pGemCount_Label = null;
    public UnityEngine.Animation Touch_Anim = null;

    public int nBtnIdx = 0;
	void Start () {
        // Each button index steps two shop entries: nBtnIdx 1 reads E_D_GEMBUY_1_CASH + 2 for the
        // price, which is shown with ".00" appended.
        pPrice_Label.text =
            HSingleton<DValueTableMng>.I.GetShopInfo(E_D_SHOP_INFO.E_D_GEMBUY_1_CASH +
            nBtnIdx * 2) + ".00";

        pGemCount_Label.text = "+" + HSingleton<DValueTableMng>.I.GetShopInfo(E_D_SHOP_INFO.E_D_GEMBUY_1_COUNT +
            nBtnIdx * 2).ToString();
	}

    void OnDestroy()
    {

    }

    void OnClick()
    {
        Touch_Anim.Play("MButton_Click");

        // The currency entry is 7 + nBtnIdx, so button 1 reads entry 8.
        HSingleton<YLoginMng>.I.SetMoney(
            HSingleton<HMng>.I.GetIntentionCalc(
            E_D_INTENTION_INFO.E_D_INTENTION_DIAMOND,
            nBtnIdx),
            HSingleton<DValueTableMng>.I.GetCurrencyInfo(7 + nBtnIdx));
    }
}
