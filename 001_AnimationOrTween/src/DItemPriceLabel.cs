/*
 * Shows an item price from the stage table, two entries per item: nItemNum 1 reads two past the
 * skill-1 price.
 */
using UnityEngine;

public class DItemPriceLabel : MonoBehaviour 
{
	public UILabel pLabel;
	public int nItemNum;
	
	void Start () 
	{
		pLabel.text = HSingleton<DValueTableMng>.I.GetStageInfo(E_D_STAGE_INFO.E_D_SKILL1_ITEM_BUY_MONEY+(nItemNum * 2)).ToString();
	}
	

	void Update ()
	{
	}
}
