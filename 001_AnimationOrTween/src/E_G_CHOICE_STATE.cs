// 선택한 오브젝트 블럭에 대한 정보값

using UnityEngine;

/// <summary>
/// Without an access modifier this enum is internal.
/// </summary>
enum E_G_CHOICE_STATE
{
	E_G_SELECT_ONE = 0,
	E_G_SELECT_TWO,
	E_G_SELECT_THREE,
	E_G_SELECT_FOUR,
	E_G_SELECT_FIVE ,

	/// <summary>
	/// E_G_SELECT_MAX is 5.
	/// </summary>
	E_G_SELECT_MAX
};
