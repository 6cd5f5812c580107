/*
 * Lights mission stars for the stage being played: it sums the three mission flags in that stage's
 * achievement data and turns that many sprites into lit stars.
 */
using UnityEngine;

public class DMissionStarOn : MonoBehaviour
{
	public UISprite[] pSprite;
	
	void Start ()
	{
		int[] nStateValue = HSingleton<HMng>.I.GetStageAchieveData(HSingleton<HMng>.I.nPlayingStage);
		// A stage with no achievement data lights no stars.
		if(nStateValue == null)
			return;
		
		int nStarCount = 0;
		
		for(int i=1; i<=3; ++i)
			nStarCount += nStateValue[i];
		
		for(int i=0; i<nStarCount; ++i) {
			pSprite[i].spriteName = "IGMissionStarSprite";	
		}
	}

	void Update ()
	{
	}
}
