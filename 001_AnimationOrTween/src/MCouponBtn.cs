/*
 * Coupon button: on release it opens the Popup/MUICouponPopupPrefab popup under PopupOffset, and a
 * press does nothing.
 */
using UnityEngine;

public class MCouponBtn : MonoBehaviour
{

	void OnDestroy()
	{

	}

	void OnBtnPress()
	{

	}

	void OnBtnRelease()
	{
		HSingleton<HPrefabMng>.I.CreatePopupPrefab(
            "PopupOffset",
            E_H_RESOURCELOAD.E_3_StageSelectScene,
            "Popup/MUICouponPopupPrefab");
	}
}
