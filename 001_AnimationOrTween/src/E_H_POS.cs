/*
 * Screen corners numbered 0 to 3, with the top pair first and the bottom pair after.
 */
using UnityEngine;

public enum E_H_POS
{
    E_LEFT_TOP = 0,
    E_RIGHT_TOP,
    E_LEFT_BOTTOM,
    E_RIGHT_BOTTOM,
}
