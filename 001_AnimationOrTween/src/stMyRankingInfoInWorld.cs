/*
 * The player's world ranking row: rank, integer stage, object, mission and gold stage values, plus
 * name, user ID and character strings.
 */
using UnityEngine;

public struct stMyRankingInfoInWorld
{
	public int nRank;
	public int nStage;
	public int nObject;
	public int nMission;
	public int nGoldStage;
	public string sName;
	public string sUserID;
	public string sCharacter;
};
