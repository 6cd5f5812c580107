/*
 * Popup for the UI preview step. On start it places four corner preview prefabs, and a click
 * closes it and returns the tutorial to the hub. Its own destruction also destroys the four corner
 * prefabs.
 */
using UnityEngine;

public class DTutorialUIPreviewPopupPrefab : MonoBehaviour
{

	// Use this for initialization

	void Awake()
	{

	}

	void Start()
	{
		// Each corner prefab goes under its own corner anchor with a fixed offset and a fixed
		// name, so OnDestroy can find it by that name plus "(Clone)".
		HSingleton<HPrefabMng>.I.CreatePrefab("TopLeftUIOffset", E_H_RESOURCELOAD.E_4_GameScene, "9_Tutorial/UIPreviewScene/DTutoUIPreviewLTPrefab", new Vector3(135,-170, 0) ,Vector3.one, "DTutoUIPreviewLTPrefab");
		HSingleton<HPrefabMng>.I.CreatePrefab("TopRightUIOffset", E_H_RESOURCELOAD.E_4_GameScene, "9_Tutorial/UIPreviewScene/DTutoUIPreviewRTPrefab", new Vector3(-14, -160, 0), Vector3.one, "DTutoUIPreviewRTPrefab");
		HSingleton<HPrefabMng>.I.CreatePrefab("DBottomLeftUIOffset", E_H_RESOURCELOAD.E_4_GameScene, "9_Tutorial/UIPreviewScene/DTutoUIPreviewLBPrefab", new Vector3(135, 149, 0), Vector3.one, "DTutoUIPreviewLBPrefab");
		HSingleton<HPrefabMng>.I.CreatePrefab("DBottomRightUIOffset", E_H_RESOURCELOAD.E_4_GameScene, "9_Tutorial/UIPreviewScene/DTutoUIPreviewRBPrefab", new Vector3(-135, 145, 0), Vector3.one, "DTutoUIPreviewRBPrefab");
	}

	// Update is called once per frame
	void Update()
	{

	}

	/// <summary>
	/// Destroying this popup first fires OnDestroy, which removes the corner prefabs; the hub then
	/// moves on, because the preview step is done.
	/// </summary>
	void OnClick()
	{
		HSingleton<HPrefabMng>.I.DestroyPrefab(gameObject);
		HSingletonScene<DTutorialStateMng>.I.ChangeScene("DTutorialNoneScene");
	}

	/// <summary>
	/// The corner prefabs are removed here so they go away with the popup, however it is destroyed.
	/// </summary>
	void OnDestroy()
	{
		HSingleton<HPrefabMng>.I.DestroyPrefab("DTutoUIPreviewLTPrefab(Clone)");
		HSingleton<HPrefabMng>.I.DestroyPrefab("DTutoUIPreviewRTPrefab(Clone)");
		HSingleton<HPrefabMng>.I.DestroyPrefab("DTutoUIPreviewLBPrefab(Clone)");
		HSingleton<HPrefabMng>.I.DestroyPrefab("DTutoUIPreviewRBPrefab(Clone)");
	}

}
