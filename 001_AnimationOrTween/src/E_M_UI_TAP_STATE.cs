/*
 * Three UI tab states numbered 0 to 2; E_M_TAP_MAX equals 3.
 */
using UnityEngine;

public enum E_M_UI_TAP_STATE
{
	E_M_TAP_FIRST = 0,
	E_M_TAP_SECOND,
	E_M_TAP_THIRD,
	E_M_TAP_MAX
};
