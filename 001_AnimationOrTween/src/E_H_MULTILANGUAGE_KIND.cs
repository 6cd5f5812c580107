/*
 * Six message groups numbered 0 to 5, with no count member.
 */
using UnityEngine;

public enum E_H_MULTILANGUAGE_KIND
{
    E_MESSAGE  = 0,
	E_SETTING_MESSAGE,
	E_TOWER_MESSAGE,
	E_SHOP_MESSAGE,
	E_MISSION_MESSAGE,
	E_INGAMEMISSION_MESSAGE,
}
