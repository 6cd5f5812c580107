/*
 * Shared state and result handling for mission panels and stars. nIsClear is 0 while in progress,
 * 1 when cleared and 2 when failed. MissionClear and MissionFail set it and switch the three info
 * objects, skipping any that are null. Update records the start time once the stage starts and
 * fails a timed mission when its limit is reached.
 */
using UnityEngine;

public class DMissionCommon : MonoBehaviour
{
    public string sMissionTitle;
    public string sObjectType = string.Empty;
    public bool bIsTimeLimit;
    public int nDiamondCount;
    public int nCount;
    public int nLimitTime;
    public int nMissionStartTime;
    public int nIsClear;
    public bool bIsGetDiamond;

    public bool bIsOverBuild;
    public bool bIsMaxBuild;
    public bool bIsTowerKill;
    public bool bIsAllCrash;
    public bool bIsCastleCrash;
    public int nIndex;
    public UISprite MainSprite;
    public UILabel MissionInfoLabel;
    public UILabel CompensationCountLabel;//uilabel
    public GameObject TimeLimitGame;
    public GameObject UntimeLimitGame;
    public UILabel SoloMissionCountLabel;
    public UILabel TimeLimitLabel;
    public UILabel MultiMissionCountLabel;

    public GameObject CurMissionInfoGame;
    public GameObject FailMissionInfo;
    public GameObject SuccesslMissionInfo;

    void Start()
    {

    }

    public void Update()
    {
        if (nIsClear == 0)
        {
            if (bIsTimeLimit)
            {
                // Elapsed is nMissionStartTime minus the current DefaultGameTime; e.g. start 300
                // and limit 60 fail once the timer is at 240 or lower.
                if (nMissionStartTime != 0 && (nMissionStartTime - DGameTimer.I.DefaultGameTime) >= nLimitTime)
                {
                    MissionFail();
                }
                // Runs after the check above, so the frame that records the start cannot fail.
                // Because 0 means not recorded, a start time of exactly 0 is recorded again on the
                // next frame.
                if (0 == nMissionStartTime && HSingleton<DCurStageMng>.I.bIsGameStart)
                {
                    nMissionStartTime = (int)DGameTimer.I.DefaultGameTime;
                }
            }
        }
    }

    protected void MissionClear()
    {
        if (FailMissionInfo != null)
        {
            FailMissionInfo.SetActive(false);
        }
        if (SuccesslMissionInfo != null)
        {
            SuccesslMissionInfo.SetActive(true);
        }
        if (CurMissionInfoGame != null)
        {
            CurMissionInfoGame.SetActive(false);
        }
        nIsClear = 1;
    }
    protected void MissionFail()
    {
        if (SuccesslMissionInfo != null)
        {
            SuccesslMissionInfo.SetActive(false);
        }
        if (FailMissionInfo != null)
        {
            FailMissionInfo.SetActive(true);
        }
        if (CurMissionInfoGame != null)
        {
            CurMissionInfoGame.SetActive(false);
        }
        nIsClear = 2;
    }
}
