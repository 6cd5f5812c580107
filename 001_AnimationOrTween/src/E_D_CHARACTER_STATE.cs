/*
 * Character display states by health level, touch and attack, with E_D_MAX as count.
 */
using UnityEngine;

public enum E_D_CHARACTER_STATE
{
	E_D_FULLHP,
	E_D_MIDHP,
	E_D_LOWHP,
	E_D_TOUCH,
	E_D_ATTACK,
	E_D_MAX

};
