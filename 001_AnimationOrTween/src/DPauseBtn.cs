/*
 * Pause/resume toggle for the game timer. The sprite and the stage's bIsPause flag are switched
 * together with it.
 */
using UnityEngine;

public class DPauseBtn : MonoBehaviour {
    public UISprite pSprite;
    public Animation Touch_Anim;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {
        // Clicks are ignored entirely while bIsPlayPauseBtn is set; neither the animation nor the
        // flags change.
        if (HSingleton<DCurStageMng>.I.bIsPlayPauseBtn)
            return;

        Touch_Anim.Play("MButton_Click");
        HSingleton<DCurStageMng>.I.bIsBtnClick = true;

        // The toggle acts only after the game has started and while no pause popup exists. The
        // click flag is set regardless.
        if (HSingleton<DCurStageMng>.I.bIsGameStart && !HSingleton<DCurStageMng>.I.bIsCreatePausePopup)
        {
            // The timer's own pause state picks the branch: a paused timer resumes and shows the
            // pause icon, while a running timer pauses and shows the play icon.
            if (DGameTimer.I.m_bIsTimerPause)
            {
                pSprite.spriteName = "IGBarPauseBTN";
                HSingleton<DCurStageMng>.I.bIsPause = false;
                DGameTimer.I.Resume();
            }
            else
            {
                pSprite.spriteName = "IGBarPlayBTN";
                HSingleton<DCurStageMng>.I.bIsPause = true;
                DGameTimer.I.Pause();
            }
            
        }

    }
}
