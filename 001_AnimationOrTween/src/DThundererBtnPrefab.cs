/*
 * Buy button for one tower type. Awake takes the price from the tower table and labels it. Each
 * Update enables the button only when money covers the price. ClickMessage builds the tower, pays
 * and counts the build.
 */
using UnityEngine;

public class DThundererBtnPrefab : MonoBehaviour 
{
    public BoxCollider bIsCollider;

    public UILabel PriceLabel;
    public UIButton BuyBtnButton;
    public int Price = 150;

    void Awake()
    {
        Price = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_ARROWTOWER_BUY_MONEY);
        PriceLabel.text = Price.ToString();
    }

	void Start () {
	
	}

	// Update is called once per frame
    void Update()
    {
        // At or below the current money enables the button. For example, a price of 150 with 151
        // money is enabled.
        this.bIsCollider.enabled = Price <= HSingleton<DCurStageMng>.I.nMoney;

        if (this.bIsCollider.enabled == false)
        {
            this.BuyBtnButton.SetState(UIButtonColor.State.Disabled, false);
        }
        else
        {
            this.BuyBtnButton.SetState(UIButtonColor.State.Normal, false);
        }
    }

    void ClickMessage()
    {
        // The price comes off without a check, so the Update toggle is the only guard shown. The
        // "Thunderer" key must exist for its count to be read.
        HSingleton<DCurStageMng>.I.CreateTowerUIGame.CreateTower("2_Tower/DThundererPrefab");
        HSingleton<DCurStageMng>.I.nMoney = HSingleton<DCurStageMng>.I.nMoney - Price;
        HSingleton<DCurStageMng>.I.TowerBuildMissionDic["Thunderer"] = HSingleton<DCurStageMng>.I.TowerBuildMissionDic["Thunderer"] + 1;
    }
}
