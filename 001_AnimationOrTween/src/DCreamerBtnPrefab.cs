/*
 * Tower-purchase button. Awake loads the price from the value table and shows it, Update enables
 * the button only while stage money covers that price, and ClickMessage builds the tower on the
 * open tile.
 */
using UnityEngine;

public class DCreamerBtnPrefab : MonoBehaviour {

    public BoxCollider bIsCollider;
    public UILabel PriceLabel;
    public UIButton BuyBtnButton;
    public int Price = 150;
    void Awake()
    {
        Price = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_SNOWFLOWERTOWER_BUY_MONEY);
        PriceLabel.text = Price.ToString();
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // The collider and the button look follow one test. With Price 150, nMoney 149 disables
        // the button, while 150 enables it.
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
        // The tower is created first and then the money is deducted. The "Creamer" build counter
        // is raised last, and CreateTower also closes the popup.
        HSingleton<DCurStageMng>.I.CreateTowerUIGame.CreateTower("2_Tower/DCreamerPrefab");
        HSingleton<DCurStageMng>.I.nMoney -= Price;
        ++HSingleton<DCurStageMng>.I.TowerBuildMissionDic["Creamer"];
    }
}
