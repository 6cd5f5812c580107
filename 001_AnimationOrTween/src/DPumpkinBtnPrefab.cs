/*
 * Purchase button for one tower. Awake loads the cost from the value table, Update enables
 * clicking only while nMoney >= Price, and ClickMessage builds the tower, pays for it and counts
 * the build.
 */
using UnityEngine;

public class DPumpkinBtnPrefab : MonoBehaviour {

    public BoxCollider bIsCollider;
    public UILabel PriceLabel;
    public UIButton BuyBtnButton;
    public int Price = 150;
    void Awake()
    {
        Price = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_ANCHORTOWER_BUY_MONEY);
        PriceLabel.text = Price.ToString();
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // For example, Price 150 with 149 money greys the button out; at 150 it returns to Normal.
        bIsCollider.enabled = HSingleton<DCurStageMng>.I.nMoney >= Price;
        if (!bIsCollider.enabled)
        {
            BuyBtnButton.SetState(UIButtonColor.State.Disabled, false);
        }
        else
        {
            BuyBtnButton.SetState(UIButtonColor.State.Normal, false);
        }
	}

    void ClickMessage()
    {
        // The tower is built on the current tile and the popup closes first. Price is then
        // deducted and "Pumpkin" incremented.
        HSingleton<DCurStageMng>.I.CreateTowerUIGame.CreateTower("2_Tower/DPumpkinPrefab");
        HSingleton<DCurStageMng>.I.nMoney -= Price;
        ++HSingleton<DCurStageMng>.I.TowerBuildMissionDic["Pumpkin"];
    }
}
