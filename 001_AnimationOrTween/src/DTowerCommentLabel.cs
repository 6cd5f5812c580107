/*
 * Sets this label once in Awake to the tower text for nIndex, so only the serialized value of
 * nIndex counts.
 */
using UnityEngine;

public class DTowerCommentLabel : MonoBehaviour
{
	public int nIndex;
	private UILabel pLabel;
	void Awake()
	{
		pLabel = GetComponent<UILabel>();
		pLabel.text = HSingleton<HConfigMng>.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_TOWER_MESSAGE, nIndex);
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
