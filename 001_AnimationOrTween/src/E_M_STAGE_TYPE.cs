/*
 * Three stage kinds: normal, time and boss; E_M_STAGE_TYPE_MAX equals 3.
 */
using UnityEngine;

public enum E_M_STAGE_TYPE
{
    E_M_STAGE_NORMAL = 0,
    E_M_STAGE_TIME,
    E_M_STAGE_BOSS,
    E_M_STAGE_TYPE_MAX
};
