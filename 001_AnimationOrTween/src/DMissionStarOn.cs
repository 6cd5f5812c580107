using UnityEngine;

/// <summary>
/// Lights one star sprite for each cleared mission of the stage being played.
/// </summary>
public class DMissionStarOn : MonoBehaviour
{
	public UISprite[] pSprite;
	
	void Start ()
	{
		// A stage with no achievement data for nPlayingStage gives null here and lights no
		// stars.
		int[] nStateValue = HSingleton<HMng>.I.GetStageAchieveData(HSingleton<HMng>.I.nPlayingStage);
		
		int nStarCount = 0;
		
		// Flags 1 to 3 are each 0 or 1, so the total is between 0 and 3, and pSprite needs at
		// least three entries.
		for(int i=1; nStateValue != null && i<=3; ++i)
			nStarCount += nStateValue[i];
		
		for(int i=0; i<nStarCount; ++i) {
			pSprite[i].spriteName = "IGMissionStarSprite";	
		}
	}

	void Update ()
	{
	}
}
