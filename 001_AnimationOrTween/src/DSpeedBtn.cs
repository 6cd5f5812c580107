/*
 * Toggles game speed between 1 and 2 after the game has started and while no pause popup is open.
 */
using UnityEngine;

public class DSpeedBtn : MonoBehaviour {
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

        Touch_Anim.Play("MButton_Click");
        HSingleton<DCurStageMng>.I.bIsBtnClick = true;

        if (HSingleton<DCurStageMng>.I.bIsGameStart && !HSingleton<DCurStageMng>.I.bIsCreatePausePopup)
        {
            // While the timer runs, the live nGameSpeed is toggled. While it is paused,
            // nSaveGameSpeed is toggled instead, so the running speed is left alone.
            if (!DGameTimer.I.m_bIsTimerPause)
            {
                // Only a value of exactly 1 goes to 2; any other value, including 2, resets to 1.
                // Unlike DPauseBtn, there is no bIsPlayPauseBtn check here.
                if (DGameTimer.I.nGameSpeed == 1)
                {
                    DGameTimer.I.nGameSpeed = 2;
                    // The sprite name is set opposite to the new speed: reaching speed 2 shows the
                    // "1Speed" icon, and returning to 1 shows the "2Speed" icon.
                    pSprite.spriteName = "IGBar1SpeedBTN";
                }
                else
                {
                    DGameTimer.I.nGameSpeed = 1;
                    pSprite.spriteName = "IGBar2SpeedBTN";
                }
            }
            else
            {
                if(DGameTimer.I.nSaveGameSpeed == 1)
                {
                    DGameTimer.I.nSaveGameSpeed = 2;
                    pSprite.spriteName = "IGBar1SpeedBTN";
                }
                else
                {
                    DGameTimer.I.nSaveGameSpeed = 1;
                    pSprite.spriteName = "IGBar2SpeedBTN";
                }
            }
        }
    }
}
