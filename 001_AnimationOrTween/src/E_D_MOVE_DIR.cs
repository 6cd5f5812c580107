/*
 * Four move directions, from left at 0 to down at 3; E_D_DIR_MAX is 4, the count.
 */
using UnityEngine;

public enum E_D_MOVE_DIR
{
	E_D_DIR_LEFT = 0,
	E_D_DIR_UP,
	E_D_DIR_RIGHT,
	E_D_DIR_DOWN,

	E_D_DIR_MAX
};
