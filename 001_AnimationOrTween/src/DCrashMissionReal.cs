/*
 * In-game star for a crash mission. It checks the same clear conditions as the panel, plays the
 * medal sound on clear, and fails a timed mission once nLimitTime has passed since the recorded
 * start. Its MissionClear and MissionFail hide the base ones and change only the sprite and
 * animation, ignoring calls once the mission is resolved.
 */
using UnityEngine;

public class DCrashMissionReal : DMissionCommon
{
    public UISprite pSprite;
    int nCheckCount;

    public Animation MissionReal_Anim;
    string FailSprite = "IGMissionStarSprite";
    string SuccessSprite = "IGMissionStarSprite";
    void Start()
    {
        PlayAnimation("MStarMissionTriggerNormalAnim");
    }
	
    void Update()
    {
        if (nIsClear == 0)
        {
            if (bIsAllCrash)
            {
                if (HSingleton<DCurStageMng>.I.TileList.Count == 0 || (HSingleton<DCurStageMng>.I.TileList.Count == 1 && HSingleton<DCurStageMng>.I.TileList[0].transform.parent.name.Contains("Castle")))
                {
                    DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_GETMEDAL);
                    MissionClear();
                }
            }
            if(!bIsAllCrash)
            {
                if (!bIsCastleCrash)
                {
                    if (HSingleton<DCurStageMng>.I.CrashObjectMissionDic[sObjectType] >= nCount)
                    {
                        DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_GETMEDAL);
                        MissionClear();
                    }
                }
            }
            if (bIsTimeLimit)
            {
                // The start time is captured on the first frame after the game starts; 0 means not
                // yet recorded.
                if(0 == nMissionStartTime && HSingleton<DCurStageMng>.I.bIsGameStart)
                    nMissionStartTime = (int)DGameTimer.I.DefaultGameTime;

                // Elapsed here is the current DefaultGameTime minus the start; e.g. start 100 and
                // limit 60 fail once the timer reaches 160.
                if( nMissionStartTime != 0 && (DGameTimer.I.DefaultGameTime - nMissionStartTime) >= nLimitTime )
                {
                    MissionFail();
                }
            }
        }
        // Whenever no clip is playing, the idle trigger clip is restarted.
        if(MissionReal_Anim.isPlaying == false)
        {
            MissionReal_Anim.Play("MStarMissionTriggerNormalAnim");
        }

        base.Update();
    }

    void MissionFail()
    {
        // Keeps a resolved mission from changing state again.
        if (nIsClear != 0)
            return;

        nIsClear = 2;
        pSprite.spriteName = FailSprite;
        pSprite.color = Color.black;
        PlayAnimation("MStarMissionTriggerNormalAnim");
    }
    public void MissionClear()
    {
        if (nIsClear != 0)
            return;
        nIsClear = 1;
        pSprite.spriteName = SuccessSprite;
        PlayAnimation("MStarMissionTriggerAnim");
    }


    void PlayAnimation(string strTarget)
    {
        if(null == MissionReal_Anim)
        {
            MissionReal_Anim = GetComponent<Animation>();
        }
        MissionReal_Anim.Play(strTarget);
    }
}
