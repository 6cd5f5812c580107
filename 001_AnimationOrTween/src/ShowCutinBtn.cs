/*
 * On click, closes the open message popup, opens the first cut-scene popup and pauses the menu's
 * background music.
 */
using UnityEngine;

public class ShowCutinBtn : MonoBehaviour
{
	void Start() {
	}
		
	void Update() {
	}
		
	void OnClick () {
		HSingleton<HPrefabMng>.I.DestroyMessagePopupPrefab();

		HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset", E_H_RESOURCELOAD.E_1_CutScene, "CutScene/MCutScene1", string.Empty, string.Empty);
		HSingletonScene<HMenuSceneMng>.I.SoundBGMSource.Pause();
	}
}
