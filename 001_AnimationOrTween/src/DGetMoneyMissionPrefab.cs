/*
 * UI panel for a collect-money mission. It clears once the stage manager's nGetMoney reaches
 * nCount and refreshes the time and money labels while in progress. It then follows the stage
 * manager's result at nIndex. Its start time comes from the DMissionReal clone named by character
 * 14 of its own name.
 */
using UnityEngine;

public class DGetMoneyMissionPrefab : DMissionCommon
{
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
        nMissionStartTime = GameObject.Find("DMissionReal" + (transform.name.Substring(14, 1)) + "(Clone)").GetComponent<DMissionCommon>().nMissionStartTime;
    }

    void Update()
    {
        if (nIsClear == 0)
        {
            // e.g. nCount 500 with nGetMoney 480 stays in progress and shows 480 / 500.
            if (HSingleton<DCurStageMng>.I.nGetMoney >= nCount)
            {
                MissionClear();
            }
            if (bIsTimeLimit)
            {
                // Same mm : ss countdown as the crash panel: the limit minus (start minus current
                // time).
                TimeLimitLabel.text = ((nLimitTime - (int)(nMissionStartTime - DGameTimer.I.DefaultGameTime)) / 60).ToString("00") + " : " + ((nLimitTime - (int)(nMissionStartTime - DGameTimer.I.DefaultGameTime)) % 60).ToString("00");
                MultiMissionCountLabel.text = HSingleton<DCurStageMng>.I.nGetMoney + " / " + nCount.ToString("00");
            }
            else
            {
                SoloMissionCountLabel.text = HSingleton<DCurStageMng>.I.nGetMoney + " / " + nCount.ToString("00");
            }


        }

        // Result 0 in the stage manager's entry resets this panel to in progress without touching
        // the info objects.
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
        MainSprite.spriteName = "GetMoneySprite";

        CompensationCountLabel.text = nDiamondCount.ToString();
        // Keeps the layout that matches the time limit and destroys the other; both show the count
        // starting at 00.
        if (bIsTimeLimit)
        {
            TimeLimitGame.SetActiveRecursively(true);
            Destroy(UntimeLimitGame);
            TimeLimitLabel.text = (nLimitTime / 60).ToString() + " : " + (nLimitTime % 60).ToString();
            MultiMissionCountLabel.text = "00 / " + nCount.ToString("00");
        }
        else
        {
            UntimeLimitGame.SetActiveRecursively(true);
            Destroy(TimeLimitGame);
            SoloMissionCountLabel.text = "00 / " + nCount.ToString("00");
        }

        // When bIsGetDiamond is set, the panel starts cleared.
        if (bIsGetDiamond)
        {
            MissionClear();
        }
    }
}
