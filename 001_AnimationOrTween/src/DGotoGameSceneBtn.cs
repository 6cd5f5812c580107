using UnityEngine;

public class DGotoGameSceneBtn : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Starts loading the game scene, then removes this button's object.
	/// </summary>
	void OnClick()
	{
		HSingleton<HEtcMng>.I.LoadLevelAsync("4_GameScene");
		
		HSingleton<HPrefabMng>.I.DestroyPrefab(gameObject);
	}
}
