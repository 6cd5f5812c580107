using UnityEngine;

public class DCancelBtn : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// The popup is found by its default clone name, so it must be instantiated under that name.
	/// </summary>
	void OnClick()
	{
		HSingleton<HPrefabMng>.I.DestroyPrefab("DMessagePopupPrefab(Clone)");
	}
}
