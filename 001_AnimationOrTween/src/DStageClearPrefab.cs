/*
 * Builds the stage-clear screen in steps. Start fills the per-mission star flags and three trophy
 * values from the stage's achievement data. CreatePrefab(index) is then called with 0 to 8: clear
 * banner, star frame, three mission stars, three trophies, then the diamond counter. Start must
 * run first. The star steps also need the mission objects "0(Clone)" to "2(Clone)" that
 * DMissionInfoOffset creates.
 */
using UnityEngine;

public class DStageClearPrefab : MonoBehaviour
{
	public	GameObject	YouWinOffset;

	/// <summary>
	/// One flag per mission, true when the achievement data records that mission as complete (value
	/// 1).
	/// </summary>
	public	bool[]		bIsMissionStar;
	/// <summary>
	/// Slot 0 holds the raw bronze-trophy value from the data. Slot 1 is 1 only when every mission
	/// is complete. Slot 2 is 1 when the MISSION_DIE entry is 1.
	/// </summary>
	public	int[]		nThrophySprite;

	void	Start()
	{
		bIsMissionStar		= new bool[HDefine.MISSION_MAXNUM];
		nThrophySprite		= new int[HDefine.MISSION_MAXNUM];
		int[]	nMissionData=HSingleton<HMng>.I.GetStageAchieveData(HSingleton<HMng>.I.nPlayingStage);
		int		nCheck		=0;

		// A stage with no achievement data lights no stars and no trophies.
		if(nMissionData == null)
			return;

		for(int i = 0; i < HDefine.MISSION_MAXNUM; ++i)
		{
			if(nMissionData[(int)E_H_DATABASE_INDEX.MISSON_COMPLETE1+i] == 1)
			{
				nCheck++;
				bIsMissionStar[i] = true;
			}
		}

		// A nonzero value is copied as is; for example, 2 later makes step 6 spawn DSCrownTrophy.
		if(nMissionData[(int)E_H_DATABASE_INDEX.TROPHYBROZNE] != 0)
		{
			nThrophySprite[0] = nMissionData[(int)E_H_DATABASE_INDEX.TROPHYBROZNE];
		}

		// nCheck counts complete missions, so equality means no mission was left incomplete.
		if(nCheck == HDefine.MISSION_MAXNUM)
		{
			nThrophySprite[1] = 1;
		}

		if(nMissionData[(int)E_H_DATABASE_INDEX.MISSION_DIE] == 1)
		{
			nThrophySprite[2] = 1;
		}
	}

	//-----------------------------------------------------------
	public	void	CreatePrefab(int index)
	{
		switch(index)
		{
			case 0:
				HSingleton<HPrefabMng>.I.CreatePrefab(YouWinOffset, E_H_RESOURCELOAD.E_4_GameScene, "11_Result/ClearFolder/DClearPrefab");
				break;
			case 1:
				HSingleton<HPrefabMng>.I.CreatePrefab(YouWinOffset, E_H_RESOURCELOAD.E_4_GameScene, "11_Result/ClearFolder/DStarPrefab");
				break;
			case 2:
				// Steps 2 to 4 check the star flag by the E_D_STAGE_MISSION value, while the
				// lookups use fixed names "0(Clone)" to "2(Clone)". GameObject.Find returns null
				// if that object is missing, and the chained call then throws. If the mission is
				// not complete, the step does nothing.
				if(true == bIsMissionStar[(int)E_D_STAGE_MISSION.INDEX])
				{	
					DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_STARBEAT);
					HSingleton<HPrefabMng>.I.CreatePrefab("Star1Offset", E_H_RESOURCELOAD.E_4_GameScene, "11_Result/ClearFolder/DStarSprite", 0, "DStarSprite0");
					// The clear marker goes under the mission object's "0_Background" child and
					// gets a name with the mission index as suffix.
					HSingleton<HPrefabMng>.I.CreatePrefab(GameObject.Find("0(Clone)").transform.FindChild("0_Background").gameObject, E_H_RESOURCELOAD.E_4_GameScene, "11_Result/ClearFolder/MissionCommentClearGame", 0, "MissionCommentClearGame"+(int)E_D_STAGE_MISSION.INDEX);
					GameObject.Find("0(Clone)").GetComponent<DMissionPrefab>().ChangeColor();
				}
				break;
			case 3:
				if(true == bIsMissionStar[(int)E_D_STAGE_MISSION.BUILDING_ITEM])
				{					
					DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_STARBEAT);
					HSingleton<HPrefabMng>.I.CreatePrefab("Star2Offset", E_H_RESOURCELOAD.E_4_GameScene, "11_Result/ClearFolder/DStarSprite", 0, "DStarSprite1");
					HSingleton<HPrefabMng>.I.CreatePrefab(GameObject.Find("1(Clone)").transform.FindChild("0_Background").gameObject, E_H_RESOURCELOAD.E_4_GameScene, "11_Result/ClearFolder/MissionCommentClearGame", 0, "MissionCommentClearGame"+(int)E_D_STAGE_MISSION.BUILDING_ITEM);
					GameObject.Find("1(Clone)").GetComponent<DMissionPrefab>().ChangeColor();
				}
				break;
			
			case 4:
				if(true == bIsMissionStar[(int)E_D_STAGE_MISSION.MOMENEY])
				{
					DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_STARBEAT);
					HSingleton<HPrefabMng>.I.CreatePrefab("Star3Offset", E_H_RESOURCELOAD.E_4_GameScene, "11_Result/ClearFolder/DStarSprite", 0, "DStarSprite2");
					HSingleton<HPrefabMng>.I.CreatePrefab(GameObject.Find("2(Clone)").transform.FindChild("0_Background").gameObject, E_H_RESOURCELOAD.E_4_GameScene, "11_Result/ClearFolder/MissionCommentClearGame", 0, "MissionCommentClearGame"+(int)E_D_STAGE_MISSION.MOMENEY);
					GameObject.Find("2(Clone)").GetComponent<DMissionPrefab>().ChangeColor();
				}
				break;
			case 5:
				if(1 == nThrophySprite[1])
				{
					HSingleton<HPrefabMng>.I.CreatePrefab("Throphy1Offset", E_H_RESOURCELOAD.E_4_GameScene, "11_Result/ClearFolder/DStarTrophy");
				}
				break;
			case 6:
				// 3 selects DGCrownTrophy and 2 selects DSCrownTrophy. Any other value, including
				// 0 when there is no trophy, falls through to DBCrownTrophy.
				if(3 == nThrophySprite[0])
				{
					HSingleton<HPrefabMng>.I.CreatePrefab("Throphy2Offset", E_H_RESOURCELOAD.E_4_GameScene, "11_Result/ClearFolder/DGCrownTrophy");
				}
                else if (2 == nThrophySprite[0])
                {
                    HSingleton<HPrefabMng>.I.CreatePrefab("Throphy2Offset", E_H_RESOURCELOAD.E_4_GameScene, "11_Result/ClearFolder/DSCrownTrophy");
                }
				else
				{
					HSingleton<HPrefabMng>.I.CreatePrefab("Throphy2Offset", E_H_RESOURCELOAD.E_4_GameScene, "11_Result/ClearFolder/DBCrownTrophy");
				}
				break;
			case 7:
				if(1 == nThrophySprite[2])
				{
					HSingleton<HPrefabMng>.I.CreatePrefab("Throphy3Offset", E_H_RESOURCELOAD.E_4_GameScene, "11_Result/ClearFolder/DObjTrophy");
				}
				break;
			case 8:	// diamond
				// An index outside 0 to 8 matches no case and creates nothing.
				HSingleton<HPrefabMng>.I.CreatePrefab("2_WaveInfoOffset", E_H_RESOURCELOAD.E_4_GameScene, "11_Result/ClearFolder/DGetDiamondCountPrefab");
				break;
				
		}
	}
}
