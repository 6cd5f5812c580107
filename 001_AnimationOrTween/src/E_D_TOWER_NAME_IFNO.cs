/*
 * Sixteen tower kinds, numbered 0 to 15 in declaration order.
 */
using UnityEngine;

public enum E_D_TOWER_NAME_IFNO
{
    E_D_BASICTOWER = 0,
    E_D_SHITTOWER,
    E_D_STARTOWER,
    E_D_SUNTOWER,
    E_D_LASERTOWER,
    E_D_VANETOWER,
    E_D_MOONTOWER,
    E_D_ROCKETTOWER,
    E_D_ARROWTOWER,
    E_D_AIRPLANETOWER,
    E_D_SNOWTOWER,
    E_D_LIGHTTOWER,
    E_D_ANCHORTOWER,
    E_D_OCTORTOWER,
    E_D_MAGNETTOWER,
    E_D_SNOWFLOWERTOWER,

    /// <summary>
    /// E_D_MAX equals 16, the tower count, because no member sets an explicit value.
    /// </summary>
    E_D_MAX
};
