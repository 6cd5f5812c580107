using UnityEngine;

public class HDefine
{
	/// <summary>
	/// Missions per stage: mission1 to mission3 of a stage's achieve record.
	/// </summary>
	public const int MISSION_MAXNUM = 3;
}
