using UnityEngine;

public class DStageAllClearPopupPrefab : MonoBehaviour 
{
	public Animation TouchAni;
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	void OnClick()
	{
		TouchAni.Play("MButton_Click");
		// Loads stage select first, then removes this popup.
		HSingleton<HEtcMng>.I.LoadLevelAsync("3_StageSelectScene");
		HSingleton<HPrefabMng>.I.DestroyPrefab(gameObject);
	}
}
