/**@file		DMissionPrefab.cs
 * @brief		스테이지 클리어/패배에서 각각의 미션 보상금을 표시하는 프리팹 관련 스크립트
 */
using UnityEngine;

//---------------------------------------------------------------------------
/** @class		DMissionPrefab
 *	@brief		스테이지 클리어/패배에서 각각의 미션 보상금을 표시하는 프리팹
 */
public class DMissionPrefab : MonoBehaviour
{
	public	UISprite			MainIconSprite;
	public	UILabel				MissionCommentLabel;
	public	GameObject			MissionClearGame;
	public	UILabel				pMissionMoney_Label;	// 미션을 클리어할 때 획득하는 돈.
	public	UILabel				Mission_Label;
 
	//-----------------------------------------------------------
	void	Start()
	{
		// Only the first character is parsed, so this works for indices 0 to 9 with names such as
		// "2(Clone)".
		int		nCurIndex		= int.Parse(transform.name.Substring(0, 1));
		// The fields are '/'-separated: type first, then option, then reward points, then
		// type-specific fields, then an optional time limit, and the comment text last.
		string[] Mission_Array	= HSingleton<DValueTableMng>.I.GetMissionInfo(HSingleton<HMng>.I.nPlayingStage, nCurIndex).Split('/');
		int		nMissionPoint	=0;

		int		nMissionArrayIndex	=0;
		// The index advances on every read, so each branch must consume exactly its own layout's
		// fields. If a branch reads one field too few or too many, the comment label gets the
		// wrong field.
		string	MissionType		=Mission_Array[nMissionArrayIndex++];

				
		// Layout is type/option/points/object type/durability, then the time limit, then the
		// comment. For example, "CrashMission/TimeLimit/100/A/2/60/text" gives 100 points and the
		// comment "text".
		if("CrashMission" == MissionType)
		{	
			string	cOption			=Mission_Array[nMissionArrayIndex++];
			nMissionPoint			=int.Parse(Mission_Array[nMissionArrayIndex++]);
			string	cCrashObjectType=Mission_Array[nMissionArrayIndex++];
			int		nDurabilityType	=int.Parse(Mission_Array[nMissionArrayIndex++]);
			
			MainIconSprite.spriteName="CrashObject";

			// The extra time-limit field exists only when the option is "TimeLimit"; reading past
			// it keeps the comment index aligned.
			if("TimeLimit" == cOption)
			{
				string	fTime_limit	=Mission_Array[nMissionArrayIndex++];
			}

			MissionCommentLabel.text=Mission_Array[nMissionArrayIndex++];
		}
		else if("TowerBuildMission" == MissionType)
		{
			string	cOption			=Mission_Array[nMissionArrayIndex++];
			nMissionPoint			=int.Parse(Mission_Array[nMissionArrayIndex++]);
			string	cTowerType		=Mission_Array[nMissionArrayIndex++];
			int		nTowerCount		=int.Parse(Mission_Array[nMissionArrayIndex++]);
			// The icon sprite name is "build" followed by the tower-type field, so an atlas sprite
			// with that exact name must exist.
			MainIconSprite.spriteName="build"+cTowerType;


			MissionCommentLabel.text=Mission_Array[nMissionArrayIndex++];
		}
		else if("GetMoneyMission" == MissionType)
		{			
			string	cOption			=Mission_Array[nMissionArrayIndex++];
			nMissionPoint			=int.Parse(Mission_Array[nMissionArrayIndex++]);
			int		nMissionMoney	=int.Parse(Mission_Array[nMissionArrayIndex++]);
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

			// With the "TowerKill" option, one extra field holds the tower type used for the icon,
			// and the comment follows it.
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


        // An unrecognised mission type leaves the points at 0 and the icon and comment label
        // unchanged.
        pMissionMoney_Label.text = nMissionPoint.ToString();
	}	
	// 오브젝트가 파괴될때
	void	OnDestroy()
	{
		pMissionMoney_Label =null;
	}

	//-----------------------------------------------------------
	//-----------------------------------------------------------
	public	void	ChangeColor()
	{
		MissionClearGame.SetActive(true);
        Mission_Label.color = new Color(0.5f, 0.5f, 0.5f);
	}//----------------------------------------------------------
}
