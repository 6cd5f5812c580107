/*
 * Popup button layouts: OK with cancel at 0, OK only at 1, cancel only at 2.
 */
using UnityEngine;

public enum E_H_POPUPWINDOWTYPE
{
    E_OK_CALCEL = 0,
    E_OK,
    E_CANCEL
}
