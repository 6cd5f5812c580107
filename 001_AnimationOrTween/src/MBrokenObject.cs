/*
 * Writes the player's destroyed-object count from the achievement data into a label once, at
 * Start, and drops the label reference when destroyed.
 */
using UnityEngine;

public class MBrokenObject : MonoBehaviour {

	public UILabel pBrokenObject_Font;
	// Use this for initialization
	void Start () {
		pBrokenObject_Font.text = HSingleton<HMng>.I.UserTable.AchieveData.objectdestroy.ToString();
	}

	void OnDestroy()
	{
		pBrokenObject_Font = null;
	}
}
