/*
 * Ranking scopes: none at 0, friend at 1, world at 2; E_END equals 3.
 */
using UnityEngine;

public enum WHICH_RANKING
{
    E_0_NONE = 0,
    E_1_Friend,
    E_2_World,
    E_END,

}
