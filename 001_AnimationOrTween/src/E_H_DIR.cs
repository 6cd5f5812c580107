/*
 * Directions are numbered right, left, up, down, which differs from the left, up, right, down
 * order of E_D_MOVE_DIR.
 */
using UnityEngine;

public enum E_H_DIR
{
    E_RIGHT=0,
    E_LEFT,
    E_UP,
    E_DOWN,
        
    E_MAX
}
