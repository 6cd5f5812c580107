/*
 * Four tutorial pages numbered 0 to 3; E_G_TUTORIAL_MAX equals 4.
 */
using UnityEngine;

internal enum E_G_TUTORIAL_FIRSTTAP
{
	E_G_TUTORIAL_1 =0,
	E_G_TUTORIAL_2,
	E_G_TUTORIAL_3,
	E_G_TUTORIAL_4,

	E_G_TUTORIAL_MAX
};
