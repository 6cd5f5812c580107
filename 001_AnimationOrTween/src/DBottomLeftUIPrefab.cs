/*
 * Drives the bottom-left stage HUD: a life icon that changes with the remaining carrot life, or
 * with the game timer in loop mode, and a crash-object icon. Start reads the stage's achievement
 * data once to learn whether the crash object was already held. Update re-picks the icon every
 * frame and plays the life icon's animation once each time the watched value reaches 9 or 5. It
 * also lights the crash-object icon once the stage manager reports the object cleared. The crown
 * flag is the only state carried between frames for the animation, and bOnce_Trophy limits the
 * trophy animation to one play.
 */
using UnityEngine;

public class DBottomLeftUIPrefab : MonoBehaviour {

    public UISprite pCarrotLifeSprite;
    public UISprite pCrashObjSprite;

    /// <summary>
    /// Set only in Start; true means the crash object was already held, so Update leaves that icon
    /// alone.
    /// </summary>
    private bool bIsHoldCrashObj;

    private enum triplebool { On_Crown, Off_Crown, Stay_Crown };

    private bool bOnce_Trophy = false;
    private triplebool bOnce_Crown = triplebool.Off_Crown;
	// Use this for initialization
	void Start () {
        int[] achieveData = HSingleton<HMng>.I.GetStageAchieveData(HSingleton<HMng>.I.nPlayingStage);

        if (achieveData != null)
        {
            // Index 4 of the achievement array is the crash-object flag; 1 shows the icon at full
            // alpha, anything else dims it to 0.2.
            if (achieveData[4] == 1)
            {
                bIsHoldCrashObj = true;
                pCrashObjSprite.alpha = 1;
            }
            else
            {
                bIsHoldCrashObj = false;
                pCrashObjSprite.alpha = 0.2f;
            }
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (!HSingleton<DCurStageMng>.I.m_bIsLoop)
        {
            // Thresholds are checked from high to low, so 10 or more, 6 to 9 and 1 to 5 each get
            // their own sprite; below 1 no branch runs and the last sprite stays.
            if (HSingleton<DCurStageMng>.I.nCarrotLife >= 10)
            {
                pCarrotLifeSprite.spriteName = "CPStageCC_GSprite";
            }
            else if (HSingleton<DCurStageMng>.I.nCarrotLife >= 6)
            {
                pCarrotLifeSprite.spriteName = "CPStageCC_SSprite";
            }
            else if (HSingleton<DCurStageMng>.I.nCarrotLife >= 1)
            {
                pCarrotLifeSprite.spriteName = "CPStageCC_BSprite";
            }
        }
        else
        {
            if (DGameTimer.I.DefaultGameTime >= 10)
            {
                pCarrotLifeSprite.spriteName = "CPStageCC_GSprite";
            }
            else if (DGameTimer.I.DefaultGameTime >= 6)
            {
                pCarrotLifeSprite.spriteName = "CPStageCC_SSprite";
            }
            else if (DGameTimer.I.DefaultGameTime >= 1)
            {
                pCarrotLifeSprite.spriteName = "CPStageCC_BSprite";
            }

        }

        // The animation plays on reaching 9 or 5 and is re-armed on reaching 8 or 4. For example,
        // life dropping 10, 9, 8, 7, 6, 5 plays it at 9 and again at 5. Both the life count and
        // the timer are tested here whatever the mode.
        if (bOnce_Crown == triplebool.Off_Crown)
        {
            if(HSingleton<DCurStageMng>.I.nCarrotLife == 9 || HSingleton<DCurStageMng>.I.nCarrotLife == 5 || (int)DGameTimer.I.DefaultGameTime == 9 || (int)DGameTimer.I.DefaultGameTime == 5)
            {
                pCarrotLifeSprite.animation.Play();
                bOnce_Crown = triplebool.On_Crown;
            }
        }

        if (HSingleton<DCurStageMng>.I.nCarrotLife == 8 || HSingleton<DCurStageMng>.I.nCarrotLife == 4 || (int)DGameTimer.I.DefaultGameTime == 8 || (int)DGameTimer.I.DefaultGameTime == 4)
        {
            bOnce_Crown = triplebool.Off_Crown;
        }

        if (!bIsHoldCrashObj)
        {
            // The sprite name is set every frame, but the alpha and animation change only on the
            // first frame, guarded by bOnce_Trophy.
            if (HSingleton<DCurStageMng>.I.bIsObjectClear)
            {
                pCrashObjSprite.spriteName = "CPObjectACSprite";
                if (!bOnce_Trophy)
                {
                    pCrashObjSprite.animation.Play();
                    pCrashObjSprite.alpha = 1;
                    bOnce_Trophy = !bOnce_Trophy;
                }            
            }
        }
	}
}
