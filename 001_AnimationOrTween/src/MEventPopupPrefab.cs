/*
 * Shows nTime in a label and refreshes it every frame; closing re-enables the menu scene and
 * destroys the popup by its object name.
 */
using UnityEngine;

public class MEventPopupPrefab : MonoBehaviour 
{
	public UILabel pTime_Label;
	int nTime;
	
	void Start () 
	{
		pTime_Label.text = nTime.ToString();
	}
	
	void Update () 
	{
		pTime_Label.text = nTime.ToString();
	}

	void OnDestroy()
	{
	}

	void PaymentBtn()
	{
	}

	void DestroyPrefab()
	{
		HSingletonScene<HMenuSceneMng>.I.bActive = true;

		HSingleton<HPrefabMng>.I.DestroyPrefab(transform.name);
	}
}
