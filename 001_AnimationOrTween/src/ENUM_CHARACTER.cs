using UnityEngine;

/// <summary>
/// Character ids are the character intention (1) times 100 plus the slot, so the first character
/// is 100.
/// </summary>
public enum ENUM_CHARACTER
{
	E_100_Banana = 100,
}
