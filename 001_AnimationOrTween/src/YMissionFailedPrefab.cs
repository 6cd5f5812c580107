/*
 * Fills one mission row on the fail screen. It reads its mission index from the first character of
 * its object name. If the achievement data marks that mission complete, it shows the clear marker,
 * spawns the comment-clear prefab and greys the comment label. It then parses the mission's
 * '/'-separated info string with the same layout as DMissionPrefab to set icon, comment text and
 * reward points.
 */
using UnityEngine;

public class YMissionFailedPrefab : MonoBehaviour {
	
	public	UISprite			MainIconSprite;
	public	UILabel				MissionCommentLabel;
	public	UILabel				pMissionMoney_Label;	// 미션을 클리어할 때 획득하는 돈.
	public	GameObject			MissionClearGame;
	
	//-----------------------------------------------------------
	void	Start()
	{
		
		// Only one digit is read, so indices are limited to 0 to 9 and names such as "1(Clone)".
		int		nCurIndex		= int.Parse(transform.name.Substring(0, 1));
		string[] Mission_Array	= HSingleton<DValueTableMng>.I.GetMissionInfo(HSingleton<HMng>.I.nPlayingStage, nCurIndex).Split('/');

		int[]	nMissionData=HSingleton<HMng>.I.GetStageAchieveData(HSingleton<HMng>.I.nPlayingStage);
		
		
		if(nMissionData !=null)
		{
			// When no achievement data exists, the clear marker and grey colour are skipped, and
			// the row is still filled in.
			if(nMissionData[(int)E_H_DATABASE_INDEX.MISSON_COMPLETE1+nCurIndex] == 1)
			{
				MissionClearGame.SetActive(true);
				// The marker goes under the "0_Background" child of the object found by the name
				// "N(Clone)". GameObject.Find returns the first active object with that name.
				HSingleton<HPrefabMng>.I.CreatePrefab(GameObject.Find(nCurIndex+"(Clone)").transform.FindChild("0_Background").gameObject, E_H_RESOURCELOAD.E_4_GameScene, "11_Result/ClearFolder/MissionCommentClearGame", 0, "MissionCommentClearGame"+nCurIndex);
				// The colour is set before the text below, and assigning the text does not reset
				// it.
				MissionCommentLabel.color =new Color(0.5f, 0.5f, 0.5f);
			}
		}


		int		nMissionArrayIndex	=0;
		int		nMissionPoint		=0;
		// The index advances on every read, so each branch must consume its exact field layout for
		// the comment to land on the last field.
		string	MissionType			=Mission_Array[nMissionArrayIndex++];
				
		// Layout is type/option/points/object type/durability, then the time limit, then the
		// comment. For example, "CrashMission/None/50/A/1/text" shows 50 points.
		if("CrashMission" == MissionType)
		{
			string	cOption			=Mission_Array[nMissionArrayIndex++];
			nMissionPoint			=int.Parse(Mission_Array[nMissionArrayIndex++]);
			string	cCrashObjectType=Mission_Array[nMissionArrayIndex++];
			int		nDurabilityType	=int.Parse(Mission_Array[nMissionArrayIndex++]);
			
			MainIconSprite.spriteName="CrashObject";
			
			// The extra field exists only with the "TimeLimit" option; it is read past so the
			// comment index stays aligned.
			if("TimeLimit" == cOption)
			{
				string fTime_limit=Mission_Array[nMissionArrayIndex++];
			}
			
			MissionCommentLabel.text=Mission_Array[nMissionArrayIndex++];
		}
		else if("TowerBuildMission" == MissionType)
		{
			string	cOption			=Mission_Array[nMissionArrayIndex++];
			nMissionPoint			=int.Parse(Mission_Array[nMissionArrayIndex++]);
			string	cTowerType		=Mission_Array[nMissionArrayIndex++];
			int		nTowerCount		=int.Parse(Mission_Array[nMissionArrayIndex++]);
			// The icon name is "build" plus the tower type, which matches the sprite naming used
			// for "TowerKill" icons.
			MainIconSprite.spriteName="build"+cTowerType;
			
			MissionCommentLabel.text=Mission_Array[nMissionArrayIndex++];
		}
		else if("GetMoneyMission" == MissionType)
		{			
			string	cOption			=Mission_Array[nMissionArrayIndex++];
			nMissionPoint			=int.Parse(Mission_Array[nMissionArrayIndex++]);
			int		nMissionMoney		=int.Parse(Mission_Array[nMissionArrayIndex++]);
			MainIconSprite.spriteName="GetMoneySprite";
			
			if("TimeLimit" == cOption)
			{
				string	fTime_limit		=Mission_Array[nMissionArrayIndex++];
			}
			
			MissionCommentLabel.text=Mission_Array[nMissionArrayIndex++];
		}
		else if("MonsterKillMission" == MissionType)
		{
			string	cOption				=Mission_Array[nMissionArrayIndex++];
			nMissionPoint				=int.Parse(Mission_Array[nMissionArrayIndex++]);
			int		fMonsterKillCount	=int.Parse(Mission_Array[nMissionArrayIndex++]);
			
			// "TowerKill" adds one tower-type field before the comment and uses it for the icon.
			if("TowerKill" == cOption)
			{
				MainIconSprite.spriteName="build" + Mission_Array[nMissionArrayIndex++];
			}
			else
			{
				MainIconSprite.spriteName="MonsterKill";
			}
			MissionCommentLabel.text=Mission_Array[nMissionArrayIndex++];
		}
		// An unrecognised type leaves the points at 0, so the label shows "0".
		pMissionMoney_Label.text = nMissionPoint.ToString();
	}	
	// 오브젝트가 파괴될때
	void	OnDestroy()
	{
		pMissionMoney_Label =null;
	}

}
