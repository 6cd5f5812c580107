/*
 * Every frame re-reads the achievement data of the stage captured in Start and toggles three
 * sprites. Slot 2 shows the crown sprite matching trophy value 1 to 3. Slot 1 shows when
 * MISSION_DIE is nonzero. Slot 0 shows only when every mission is complete. The array needs at
 * least three sprites.
 */
using UnityEngine;

public class YFailedShowTrophy : MonoBehaviour {
	
	public	UISprite[]	pMissionClear_GameObject;
	private 		int		nPlayingStage = 1;
	
	// Use this for initialization
	void Start () 
	{
		nPlayingStage = HSingleton<HMng>.I.nPlayingStage;
	}
	
	// Update is called once per frame
	void Update () 
	{
		ChangeClearState();
	}
	
	void ChangeClearState()
	{
		
		int[]	nMissionData	= HSingleton<HMng>.I.GetStageAchieveData(nPlayingStage);
		
		if(nMissionData[(int)E_H_DATABASE_INDEX.TROPHYBROZNE] == 0)
		{
			pMissionClear_GameObject[2].enabled		=false;
		}
		else
		{
			pMissionClear_GameObject[2].enabled		=true;
			// A nonzero value outside 1 to 3 leaves the sprite enabled with whatever sprite name
			// it already had.
			switch(nMissionData[(int)E_H_DATABASE_INDEX.TROPHYBROZNE])
			{
			case 1:
				pMissionClear_GameObject[2].spriteName =	"CPStageCC_BSprite";
				break;
			case 2:
				pMissionClear_GameObject[2].spriteName =	"CPStageCC_SSprite";
				break;
			case 3:
				pMissionClear_GameObject[2].spriteName =	"CPStageCC_GSprite";
				break;
			}	
		}
		
		if(nMissionData[(int)E_H_DATABASE_INDEX.MISSION_DIE] == 0)
		{
			pMissionClear_GameObject[1].enabled		=false;
		}
		else
		{
			pMissionClear_GameObject[1].enabled		=true;
		}
		
		int		nCheck	=0;
		// The loop stops at the first incomplete mission, so nCheck ends at 0 or 1. For example,
		// flags 1,0,1 give 1 and hide slot 0.
		for(int i = 0; i < HDefine.MISSION_MAXNUM; ++i)
		{
			if(nMissionData[(int)E_H_DATABASE_INDEX.MISSON_COMPLETE1+i] == 0)
			{
				nCheck++;
				break;
			}
		}
		
		if(nCheck == 0)
		{
			pMissionClear_GameObject[0].enabled		=true;
		}
		else
		{
			pMissionClear_GameObject[0].enabled		=false;
		}
	}
}
