using UnityEngine;

public class MDiamondFont : MonoBehaviour {

	public UILabel pDiamond_Font;

	private int nDiamondValue;

	// Use this for initialization
	void Start () {
		// Shown as "cleared/total", e.g. mission 12 and totalstage 40 give "12/40".
		pDiamond_Font.text = HSingleton<HMng>.I.UserTable.AchieveData.mission.ToString() + "/" + HSingleton<HMng>.I.UserTable.AchieveData.totalstage.ToString();

	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnDestroy()
	{
		pDiamond_Font = null;
	}
}
