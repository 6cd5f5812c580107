/*
 * Game background tracks, six themes plus clear and fail, with E_BGM_MAX as count.
 */
using UnityEngine;

public enum E_D_BGM_GAME
{
    E_D_THEME1,
    E_D_THEME2,
    E_D_THEME3,
    E_D_THEME4,
    E_D_THEME5,
    E_D_THEME6,
    E_D_STAGECLEAR,
    E_D_STAGEFAIL,
    E_BGM_MAX
};
