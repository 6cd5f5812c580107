/*
 * DestroyPrefab removes the purchase warning popup by destroying its clone, found by name.
 */
using UnityEngine;

public class YWarningofBuyItem : MonoBehaviour
{
	
	void Start ()
	{
	}
	
	void Update ()
	{
	}
	void DestroyPrefab()
	{
		HSingleton<HPrefabMng>.I.DestroyPrefab("YWarningofBuyItem(Clone)");
	}
}
