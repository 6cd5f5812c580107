/*
 * Opens the pause popup and pauses the game timer.
 */
using UnityEngine;

public class DPausePopupBtn : MonoBehaviour {
    public Animation Touch_Anim;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {

        Touch_Anim.Play("MButton_Click");

        // Setting bIsCreatePausePopup blocks repeat popups. It also makes the pause and speed
        // buttons ignore clicks until the flag is cleared.
        if (HSingleton<DCurStageMng>.I.bIsGameStart && !HSingleton<DCurStageMng>.I.bIsCreatePausePopup)
        {
            HSingleton<HPrefabMng>.I.CreatePrefab("PopupOffset", E_H_RESOURCELOAD.E_4_GameScene, "5_UI/DPausePopupPrefab", -1, string.Empty, string.Empty);
            HSingleton<DCurStageMng>.I.bIsCreatePausePopup = true;
            DGameTimer.I.Pause();

        }

    }
}
