/*
 * Sets this object's label once in Awake to the shop text for nIndex, so only the serialized value
 * of nIndex counts.
 */
using UnityEngine;

public class DItemCommentLabel : MonoBehaviour
{
	public int nIndex;
	private UILabel pLabel;
	void Awake()
	{
		pLabel = GetComponent<UILabel>();
		pLabel.text = HSingleton<HConfigMng>.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_SHOP_MESSAGE, nIndex);
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
