using UnityEngine;

/// <summary>
/// Positions in the array HMng.GetStageAchieveData returns: rank, mission1 to mission3, then
/// objectdestroy.
/// </summary>
public enum E_H_DATABASE_INDEX
{
	TROPHYBROZNE = 0,	// rank: 1 bronze, 2 silver, 3 gold crown
	MISSON_COMPLETE1 = 1,	// first of HDefine.MISSION_MAXNUM mission flags
	MISSION_DIE = 4,	// objectdestroy, shown as the object trophy
}
