using UnityEngine;

public class DGotoPaymentBtn : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Closes the message popup, then opens the purchase popup from stage-select resources.
	/// </summary>
	void OnClick()
	{
		HSingleton<HPrefabMng>.I.DestroyPrefab("DMessagePopupPrefab(Clone)");
		HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset", E_H_RESOURCELOAD.E_3_StageSelectScene, "MStarPopupPrefab");
	}
}
