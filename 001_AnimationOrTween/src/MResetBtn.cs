/*
 * Reset button: a click plays its touch animation and opens an OK/Cancel message popup under
 * PopupOffset with message text 6, passing MResetPopup and DCancelBtn to CreateMessagePopupPrefab.
 */
using UnityEngine;

public class MResetBtn : MonoBehaviour
{
	public UnityEngine.Animation Touch_Anim = null;

	void OnDestroy()
	{

	}

	void OnClick()
    {
		Touch_Anim.Play("MButton_Click");

		HSingleton<HPrefabMng>.I.CreateMessagePopupPrefab(
			"PopupOffset",
			Vector3.zero,
			HSingleton<HConfigMng>.I
			.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_MESSAGE, 6),
			string.Empty,
			true,
			E_H_POPUPWINDOWTYPE.E_OK_CALCEL,
			"MResetPopup",
			"DCancelBtn");
	}
}
