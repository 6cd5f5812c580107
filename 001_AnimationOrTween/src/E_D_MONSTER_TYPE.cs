/*
 * Seven monster kinds numbered 0 to 6; E_D_MONSTER_MAX equals 7, their count.
 */
using UnityEngine;

public enum E_D_MONSTER_TYPE
{
	E_D_MONSTER_NORMAL = 0,
	E_D_MONSTER_FLY,
	E_D_MONSTER_HEAVY,
	E_D_MONSTER_NORMALBIG,
	E_D_MONSTER_FLYBIG,
	E_D_MONSTER_HEAVYBIG,
	E_D_MONSTER_BOSS,

	E_D_MONSTER_MAX
};
