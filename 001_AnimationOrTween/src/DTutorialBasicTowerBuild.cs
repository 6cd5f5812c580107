/*
 * Tutorial button that builds the basic tower on a fixed tile. It charges the table price and ends
 * the build tutorial step. The built tower is stored as DTutorialStateMng.OnTowerPrefab for the
 * upgrade steps that follow.
 */
using UnityEngine;

public class DTutorialBasicTowerBuild : MonoBehaviour
{
    public UILabel PriceLabel;
    
    /// <summary>
    /// The default of 150 applies only until Start replaces it with the value-table price.
    /// </summary>
    public int Price = 150;
  
    void Start()
    {
        Price = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_BASICTOWER_BUY_MONEY);
        PriceLabel.text = Price.ToString();
    }

    void Update()
    {

    }

    void ClickMessage()
    {
        int TempX = 3;
        int TempY = 4;

        // Resolves to "Tile3Line", then its child "Tile04"; "00" pads 4 to "04".
        GameObject TempGrup = GameObject.Find("Tile" + TempX + "Line").transform.FindChild("Tile" + TempY.ToString("00")).gameObject;

        // Saved so the ground-click upgrade step can call SetUpgrade on this tower.
        HSingletonScene<DTutorialStateMng>.I.OnTowerPrefab = HSingleton<HPrefabMng>.I.CreatePrefab(TempGrup, E_H_RESOURCELOAD.E_4_GameScene, "9_Tutorial/DTutoBasicTowerPrefab", 0.0f, "DTutoBasicTowerPrefab").GetComponent<DTutoTowerPrefab>();


        // The price is subtracted without checking the current balance.
        HSingleton<DCurStageMng>.I.nMoney -= Price;

        HSingleton<HPrefabMng>.I.DestroyPrefab("9_Tutorial/TowerBuildScene/DBuildTutorial_2_PopupPrefab(Clone)");

        HSingletonScene<DTutorialStateMng>.I.ChangeScene("DTutorialNoneScene");
    }
}
