/*
 * Three tab key states numbered 0 to 2; E_M_TAP_KEY_MAX equals 3.
 */
using UnityEngine;

public enum E_M_TAP_KEY_STATE
{
    E_M_TAP_KEY_FIRST=0,
    E_M_TAP_KEY_SECOND,
    E_M_TAP_KEY_THIRD,
    E_M_TAP_KEY_MAX
};
