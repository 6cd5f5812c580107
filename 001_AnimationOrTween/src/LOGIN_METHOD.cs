/*
 * Login methods: none at 0, Facebook at 1, guest at 2; E_MAX equals 3.
 */
using UnityEngine;

public enum LOGIN_METHOD
{
    E_0_NONE = 0,
    E_1_FACEBOOK,
    E_2_GUEST,

    E_MAX
}
