/*
 * UI panel for a crash-objects mission, tied to a DMissionReal object whose digit comes from this
 * object's name. While the mission is open, Update clears it when the crash target is met and
 * refreshes the time and count labels. It then follows the stage manager's result at nIndex.
 * SetMissionInfo keeps one layout and destroys the other.
 */
using UnityEngine;

public class DCrashMissionPrefab : DMissionCommon
{
    /// <summary>
    /// nIsClear 0 means in progress, 1 cleared and 2 failed; each case shows exactly one of the
    /// three info objects.
    /// </summary>
    void OnEnable()
    {
        if (nIsClear == 0)
        {
            CurMissionInfoGame.SetActive(true);
            SuccesslMissionInfo.SetActive(false);
            FailMissionInfo.SetActive(false);
        }
        else if (nIsClear == 1)
        {
            CurMissionInfoGame.SetActive(false);
            SuccesslMissionInfo.SetActive(true);
            FailMissionInfo.SetActive(false);
        }
        else if (nIsClear == 2)
        {
            CurMissionInfoGame.SetActive(false);
            SuccesslMissionInfo.SetActive(false);
            FailMissionInfo.SetActive(true);
        }
    }

    void Start()
    {
        // Character 14 of this object's name picks the mission number, so the name needs at least
        // 15 characters; the start time is copied from the matching DMissionReal clone.
        nMissionStartTime = GameObject.Find("DMissionReal" + (transform.name.Substring(14, 1)) + "(Clone)").GetComponent<DMissionCommon>().nMissionStartTime;
    }

    void Update()
    {
        if (nIsClear == 0)
        {
            if (bIsAllCrash)
            {
                // For the all-crash type, a single remaining tile counts as done only if its
                // parent's name contains Castle.
                if (HSingleton<DCurStageMng>.I.TileList.Count == 0 || (HSingleton<DCurStageMng>.I.TileList.Count == 1 && HSingleton<DCurStageMng>.I.TileList[0].transform.parent.name.Contains("Castle")))
                {
                    MissionClear();
                }
            }
            if (!bIsAllCrash)
            {
                if (!bIsCastleCrash)
                {
                    if (HSingleton<DCurStageMng>.I.CrashObjectMissionDic[sObjectType] >= nCount)
                    {
                        MissionClear();
                    }
                }
            }
            if (bIsTimeLimit)
            {
                // Remaining time in mm : ss, with elapsed as start minus the current
                // DefaultGameTime; e.g. limit 120 and elapsed 45 give 75, shown as 01 : 15.
                TimeLimitLabel.text = ((nLimitTime - (int)(nMissionStartTime - DGameTimer.I.DefaultGameTime)) / 60).ToString("00") + " : " + ((nLimitTime - (int)(nMissionStartTime - DGameTimer.I.DefaultGameTime)) % 60).ToString("00");
                
                if (bIsAllCrash)
                {
                    SoloMissionCountLabel.text = ((nLimitTime - (int)(nMissionStartTime - DGameTimer.I.DefaultGameTime)) / 60).ToString("00") + " : " + ((nLimitTime - (int)(nMissionStartTime - DGameTimer.I.DefaultGameTime)) % 60).ToString("00");
                }
                else if (bIsCastleCrash)
                {
                    TimeLimitLabel.text = ((nLimitTime - (int)(nMissionStartTime - DGameTimer.I.DefaultGameTime)) / 60).ToString("00") + " : " + ((nLimitTime - (int)(nMissionStartTime - DGameTimer.I.DefaultGameTime)) % 60).ToString("00");
                }
                else
                {
                    MultiMissionCountLabel.text = HSingleton<DCurStageMng>.I.CrashObjectMissionDic[sObjectType].ToString("00") + " / " + nCount.ToString("00");
                }
            }
            else
            {
                SoloMissionCountLabel.text = HSingleton<DCurStageMng>.I.CrashObjectMissionDic[sObjectType].ToString("00") + " / " + nCount.ToString("00");
            }

            
        }

        // A different result in the stage manager's entry at nIndex clears, fails or resets this
        // panel.
        if (HSingleton<DCurStageMng>.I.MissionOffset.MissionCommon[nIndex].nIsClear != nIsClear)
        {
            switch (HSingleton<DCurStageMng>.I.MissionOffset.MissionCommon[nIndex].nIsClear)
            {
                case 1:
                    MissionClear();
                    break;
                case 2:
                    MissionFail();
                    break;
                case 0:
                    nIsClear = 0;
                    break;
            }
        }
        base.Update();
    }

    public void SetMissionInfo()
    {
        MainSprite.spriteName = "CrashObject";
        CompensationCountLabel.text = nDiamondCount.ToString();
        if (sObjectType == "All")
            bIsAllCrash = true;
        // Castle and other timed missions keep the timed layout. Timed all-crash keeps the untimed
        // layout with a watch icon, and untimed missions keep the untimed layout. The unused
        // layout is destroyed.
        if (bIsTimeLimit && bIsCastleCrash)
        {
            TimeLimitGame.SetActiveRecursively(true);
            Destroy(UntimeLimitGame);
            TimeLimitLabel.text = (nLimitTime/60).ToString() + " : " + (nLimitTime % 60).ToString();
            MultiMissionCountLabel.text = "00 / " + nCount.ToString("00");
        }
        else if (bIsTimeLimit && !bIsAllCrash)
        {
            TimeLimitGame.SetActiveRecursively(true);
            Destroy(UntimeLimitGame);
            TimeLimitLabel.text = (nLimitTime / 60).ToString() + " : " + (nLimitTime % 60).ToString();
            MultiMissionCountLabel.text = "00 / " + nCount.ToString("00");
        }
        else if (bIsTimeLimit && bIsAllCrash)
        {
            UntimeLimitGame.SetActiveRecursively(true);
            UntimeLimitGame.transform.FindChild("TypeSprite1").GetComponent<UISprite>().spriteName = "IGMIconWatchSprite";
            Destroy(TimeLimitGame);
        }
        else
        {
            UntimeLimitGame.SetActiveRecursively(true);
            Destroy(TimeLimitGame);
        }

        // When bIsGetDiamond is set, the panel starts in the cleared state.
        if (bIsGetDiamond)
        {
            MissionClear();
        }
    }
}
