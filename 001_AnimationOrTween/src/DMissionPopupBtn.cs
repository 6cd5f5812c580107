using UnityEngine;

/// <summary>
/// Opens the mission popup and pauses the game.
/// </summary>
public class DMissionPopupBtn : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {
        // The shared pause-popup flag stops this popup from opening while another pause popup is
        // up.
        if (!HSingleton<DCurStageMng>.I.bIsCreatePausePopup)
        {
            HSingleton<DCurStageMng>.I.MissionPopupGame.SetActive(true);
            DGameTimer.I.Pause();
            HSingleton<DCurStageMng>.I.bIsCreatePausePopup = true;
        }
    }
}
