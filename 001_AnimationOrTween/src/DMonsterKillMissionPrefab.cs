/*
 * Popup entry for a monster-kill mission. While unresolved it compares the stage's kill counters
 * with nCount and updates its progress label. Each frame it also adopts the state of the in-game
 * mission with the same nIndex, so a clear or fail there shows here too. nIsClear 0 means in
 * progress, 1 cleared and 2 failed.
 */
using UnityEngine;

public class DMonsterKillMissionPrefab : DMissionCommon
{
    /// <summary>
    /// Shows exactly one of the three info panels for states 0, 1 and 2; any other value leaves the
    /// panels untouched.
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
            if (bIsTowerKill)
            {
                // The dictionary indexer throws KeyNotFoundException if sObjectType has no entry.
                if (HSingleton<DCurStageMng>.I.TowerKillCountMissionDic[sObjectType] >= nCount)
                    MissionClear();

                // "00" pads to two digits, so 7 of 12 shows as "07 / 12"; values of 100 or more
                // print in full.
                SoloMissionCountLabel.text = HSingleton<DCurStageMng>.I.TowerKillCountMissionDic[sObjectType].ToString("00") + " / " + nCount.ToString("00");
            }
            else
            {
                if (HSingleton<DCurStageMng>.I.nMonsterKillCount >= nCount)
                    MissionClear();

                SoloMissionCountLabel.text = HSingleton<DCurStageMng>.I.nMonsterKillCount.ToString("00") + " / " + nCount.ToString("00");
            }
        }

        // Keeps the popup in step with the in-game indicator; state 0 is copied directly without
        // calling anything.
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

    /// <summary>
    /// Called once by DMissionPopupPrefab after its fields are set.
    /// </summary>
    public void SetMissionInfo()
    {
        CompensationCountLabel.text = nDiamondCount.ToString();

        if (bIsTowerKill)
        {
            // The tower kind picks the sprite, so a sprite named "build" plus the object type must
            // exist in the atlas.
            MainSprite.spriteName = "build" + sObjectType;

            UntimeLimitGame.SetActiveRecursively(true);

            // Kill missions never show a time limit, so that branch of the UI is removed.
            DestroyObject(TimeLimitGame);

            SoloMissionCountLabel.text = "00 / " + nCount.ToString("00");
        }
        else
        {
            MainSprite.spriteName = "MonsterKill";

            UntimeLimitGame.SetActiveRecursively(true);

            DestroyObject(TimeLimitGame);

            SoloMissionCountLabel.text = "00 / " + nCount.ToString("00");
        }

        // Entries already achieved this stage are shown as cleared straight away.
        if (bIsGetDiamond == true)
        {
            MissionClear();
        }
    }
}
