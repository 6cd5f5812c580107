/*
 * Plays the press animation, then opens an OK/Cancel popup asking about the cut-in, naming
 * ShowCutinBtn and DCancelBtn for its buttons.
 */
using UnityEngine;

public class CutInBtn : MonoBehaviour
{
	public Animation TouchAni;
	
	void Start() {
	}
		
	void Update() {
	}
		
	void OnClick() {
		TouchAni.Play("MButton_Click");
		HSingleton<HPrefabMng>.I.CreateMessagePopupPrefab("PopupOffset", Vector3.one, "Show Cutin Animation?",
														  string.Empty, false, E_H_POPUPWINDOWTYPE.E_OK_CALCEL, 
														  "ShowCutinBtn", "DCancelBtn");
	}
}
