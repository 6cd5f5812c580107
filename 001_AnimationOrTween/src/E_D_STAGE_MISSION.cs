using UnityEngine;

/// <summary>
/// A stage's three missions in order, the same index as each mission's result slot ("0(Clone)"
/// to "2(Clone)").
/// </summary>
public enum E_D_STAGE_MISSION
{
	INDEX = 0,
	BUILDING_ITEM,
	MOMENEY,
}
