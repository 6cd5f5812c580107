using UnityEngine;

/// <summary>
/// Closes the mission popup after a 0.1 s delay.
/// </summary>
public class DMissionPopupCloseBtn : MonoBehaviour {

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnClick()
    {
        Invoke("SemiDelay",0.1f);
    }

    void SemiDelay()
    {
        HSingleton<DCurStageMng>.I.bIsCreatePausePopup = false;
        // Resumes only if the game was not separately paused, so closing the popup does not undo a
        // user pause.
        if (!HSingleton<DCurStageMng>.I.bIsPause)
        {
            DGameTimer.I.Resume();
        }
        // Hidden last, after the flag and timer are restored.
        HSingleton<DCurStageMng>.I.MissionPopupGame.SetActive(false);
    }
}
