/*
 * Buy button for one tower type. Awake loads the price from the tower table and shows it. Update
 * enables the button only while money covers the price. ClickMessage builds the tower, pays for it
 * and counts the build.
 */
using UnityEngine;

public class DSalamanderBtnPrefab : MonoBehaviour 
{
    public BoxCollider bIsCollider;

    public UILabel PriceLabel;
    public UIButton BuyBtnButton;
    public int Price = 150;

    void Awake()
    {
        Price = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_LIGHTTOWER_BUY_MONEY);
        PriceLabel.text = Price.ToString();
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
    void Update()
    {
        // Equal money is enough: a price of 150 with 150 money enables the button, and 149 money
        // disables it.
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
        // This method does not check money and subtracts Price as it stands, so affordability
        // rests on the collider toggle in Update. The "Salamander" entry must already exist for
        // the increment to read it.
        HSingleton<DCurStageMng>.I.CreateTowerUIGame.CreateTower("2_Tower/DSalamanderPrefab");
        HSingleton<DCurStageMng>.I.nMoney = HSingleton<DCurStageMng>.I.nMoney - Price;
        HSingleton<DCurStageMng>.I.TowerBuildMissionDic["Salamander"] = HSingleton<DCurStageMng>.I.TowerBuildMissionDic["Salamander"] + 1;
    }
}
