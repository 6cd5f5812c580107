/*
 * Left tutorial button at 0 and right at 1; E_G_TUTORIAL_ARRAW_MAX equals 2, their count.
 */
using UnityEngine;

internal enum E_G_TUTORIAL_FIRSTTAP_BTN
{
	E_G_TUTORIAL_LEFT = 0,
	E_G_TUTORIAL_RIGHT,
	E_G_TUTORIAL_ARRAW_MAX

};
