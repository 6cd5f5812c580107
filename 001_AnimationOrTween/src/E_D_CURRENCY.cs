/*
 * Purchasable currency items, numbered from zero in declaration order and ending in a count
 * member.
 */
using UnityEngine;

/// <summary>
/// E_D_CURRENCY
/// </summary>
public enum E_D_CURRENCY
{
    E_D_CURRENCY_THEME3 = 0,
    E_D_CURRENCY_THEME4,
    E_D_CURRENCY_THEME5,
    E_D_CURRENCY_THEME6,
    E_D_CURRENCY_CHARACTER_ROLF,
    E_D_CURRENCY_CHARACTER_PIPIN,
    E_D_CURRENCY_CHARACTER_AMY,
    E_D_CURRENCY_GEM_1,
    E_D_CURRENCY_GEM_2,
    E_D_CURRENCY_GEM_3,
    E_D_CURRENCY_GEM_4,
    E_D_CURRENCY_HEARTS_X10,
    E_D_CURRENCY_HEARTS_1WEEK,
    E_D_CURRENCY_PROMOTION1,
    E_D_CURRENCY_PROMOTION2,
    E_D_CURRENCY_PROMOTION3,
    E_D_CURRENCY_PROMOTION4,
    E_D_CURRENCY_PROMOTION5,
    E_D_CURRENCY_PROMOTION6,
    E_D_CURRENCY_PROMOTION7,
    E_D_CURRENCY_PROMOTION8,
    E_D_CURRENCY_PROMOTION9,
    /// <summary>
    /// E_D_CURRENCY_MAX equals 22, the number of items above, because their values run from 0 to 21
    /// with none set explicitly.
    /// </summary>
    E_D_CURRENCY_MAX,
};
