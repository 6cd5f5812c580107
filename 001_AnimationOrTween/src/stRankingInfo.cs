/*
 * One ranking row holding the same data as stMyRankingInfoInWorld, but in a different field order.
 */
using UnityEngine;

public struct stRankingInfo
{
	public int nRank;
	public int nGoldStage;
	public int nMission;
	public int nObject;
	public int nStage;
	public string sUserId;
	public string sCharacter;
	public string sName;
};
