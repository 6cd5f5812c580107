using UnityEngine;

public class DGotoMenuBtn : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Starts loading the stage-select scene, then removes this button's object.
	/// </summary>
	void OnClick()
	{
		HSingleton<HEtcMng>.I.LoadLevelAsync("3_StageSelectScene");
		
		HSingleton<HPrefabMng>.I.DestroyPrefab(gameObject);
	}
}
