/*
 * Writes the player's monster-kill count from the achievement data into a label once, at Start,
 * and drops the reference when destroyed.
 */
using UnityEngine;

public class MHuntMonsterFont : MonoBehaviour {
	
	public UILabel pHuntMonster_Font;
	// Use this for initialization
	void Start () {
		pHuntMonster_Font.text = HSingleton<HMng>.I.UserTable.AchieveData.monsterkill.ToString();
	}
	
	void OnDestroy()
	{
		pHuntMonster_Font = null;
	}
}
