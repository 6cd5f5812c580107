/*
 * Popup entry for a tower-build mission. Over-build missions clear once the built count reaches
 * nCount, and under-build missions fail once it goes past nCount. Each frame the entry also
 * mirrors the state of the in-game indicator with the same nIndex. SetMissionInfo must run before
 * Update relies on the "_Max" key.
 */
using UnityEngine;

public class DTowerBuildMissionPrefab : DMissionCommon
{
    /// <summary>
    /// Shows one panel per state: 0 in progress, 1 cleared, 2 failed.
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

    }
    // Update is called once per frame

    void Update()
    {
        if (nIsClear == 0)
        {
            if (bIsOverBuild)
            {
                // Clears at the target, e.g. with nCount 3 the third tower of that type clears it.
                if (HSingleton<DCurStageMng>.I.TowerBuildMissionDic[sObjectType] >= nCount)
                {
                    MissionClear();
                }
            }
            else
            {
                // Strictly greater, so with nCount 3 building three is allowed and the fourth
                // fails.
                if (HSingleton<DCurStageMng>.I.TowerBuildMissionDic[sObjectType] > nCount)
                {
                    MissionFail();
                }
            }

            // Shows the current count against the target, both padded to two digits.
            SoloMissionCountLabel.text = HSingleton<DCurStageMng>.I.TowerBuildMissionDic[sObjectType].ToString("00") + " / " + nCount.ToString("00");
        }

        // Adopts the in-game mission's state whenever the two differ.
        if (HSingleton<DCurStageMng>.I.MissionOffset.MissionCommon[this.nIndex].nIsClear != this.nIsClear)
        {
            switch (HSingleton<DCurStageMng>.I.MissionOffset.MissionCommon[this.nIndex].nIsClear)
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
                default:
                    break;
            }
        }


        base.Update();
    }

    public void SetMissionInfo()
    {
        // The sprite name is built before "_Max" is appended, so it uses the plain object type.
        MainSprite.spriteName = "build" + sObjectType;

        string tSprite = string.Empty;
        if (bIsMaxBuild == true)
        {
            // Makes Update read the same dictionary key that DMissionOffset uses for max-count
            // missions.
            sObjectType += "_Max";
        }

        CompensationCountLabel.text = nDiamondCount.ToString();

        // Build missions have no time limit, so that UI is removed and the untimed one is shown.
        DestroyObject(TimeLimitGame);

        UntimeLimitGame.SetActiveRecursively(true);

        SoloMissionCountLabel.text = "00 / " + nCount.ToString("00");

        // Already-achieved missions are shown as cleared at once.
        if (bIsGetDiamond == true)
        {
            MissionClear();
        }
    }
}
