/*
 * Shows gold-medal stages over total stages, for example "12/30", from the achievement data once,
 * at Start, and clears the label on destroy.
 */
using UnityEngine;

public class MMedalFont : MonoBehaviour {

	public UILabel pMedal_Font;

	private int nGoldMedalValue;
	// Use this for initialization
	void Start () {
		pMedal_Font.text = HSingleton<HMng>.I.UserTable.AchieveData.goldstage.ToString() + "/" + HSingleton<HMng>.I.UserTable.AchieveData.totalstage.ToString();
	}

	void OnDestroy()
	{
		pMedal_Font = null;
	}
	
}
