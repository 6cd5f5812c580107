/*
 * Tutorial steps run from E_D_TUTO_NONE at 0 to 6; E_D_TUTO_MAX is 7.
 */
using UnityEngine;

public enum E_D_TUTORIAL_STATE
{
	E_D_TUTO_NONE = 0,
	E_D_TUTO_UIPREVIEW,
	E_D_TUTO_TOWERBUILD,
	E_D_TUTO_TOWERUPGRADE,
	E_D_TUTO_TOWERATTACK,
	E_D_TUTO_TARGETSETTING,
	E_D_TUTO_TARGETUNSETTING,

	E_D_TUTO_MAX
};
