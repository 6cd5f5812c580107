/*
 * Fills the name, price and comment labels for tower nIndex from the value tables and the language
 * text, once at Start.
 */
using UnityEngine;

public class DUITitleImgPrefab : MonoBehaviour {

    public UILabel TowerNameLabel;
    public UILabel TowerPriceLabel;
    public UILabel TowerCommentLabel;

    public int nIndex = 0;
    // Use this for initialization
    void Start()
    {
        TowerNameLabel.text = HSingleton<DValueTableMng>.I.GetTowerNameInfo((E_D_TOWER_NAME_IFNO)(0 + nIndex));
        // Price entries for each tower sit nine apart, so nIndex 2 reads the basic-tower price
        // entry plus 18.
        TowerPriceLabel.text = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_BASICTOWER_BUY_MONEY + nIndex * 9).ToString();
        TowerCommentLabel.text = HSingleton<HConfigMng>.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_TOWER_MESSAGE,nIndex);
    }
    
    // Update is called once per frame
    void Update()
    {

    }
}
