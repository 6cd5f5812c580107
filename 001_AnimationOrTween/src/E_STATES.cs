/*
 * Login states whose numeric name prefixes match their values; E_MAX equals 5.
 */
using UnityEngine;

public enum E_STATES
{
    E_0_NONE            = 0,
    E_1_GETFIRSTPERMISSION,
    E_2_GETSECONDPERMISSION,
    E_3_BINDFAILED,
    E_4_LOGOUT,
    
    E_MAX
}
