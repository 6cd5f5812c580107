/*
 * Writes the player's gold from the achievement data into a label once, at Start, and clears the
 * label on destroy.
 */
using UnityEngine;

public class MMoneyFont : MonoBehaviour {

	public UILabel pMoney_Font;

	// Use this for initialization
	void Start () {
		pMoney_Font.text = HSingleton<HMng>.I.UserTable.AchieveData.gold.ToString();
	}

	void OnDestroy()
	{
		pMoney_Font = null;
	}
}
