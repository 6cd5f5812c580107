/*
 * Five in-game item kinds numbered 0 to 4; E_MAX equals 5, their count.
 */
using UnityEngine;

internal enum E_G_ITEMTYPE 
{
	E_GUARD_ITEM = 0,
	E_HEART_ITEM, 
	E_SPEED_ITEM,
	E_STOP_ITEM,
	E_SLOW_ITEM,

	E_MAX
};
