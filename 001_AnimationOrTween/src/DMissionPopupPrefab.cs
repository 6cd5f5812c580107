/*
 * Builds the mission list shown in the mission popup from the same DCurStageMng.MissionList
 * strings the in-game indicators use. Each entry is spawned under MissionOffset[i] and given the
 * parsed reward, count and flags. A final token after the type-specific ones becomes the entry's
 * info label text. Missions the achievement data marks as done get bIsGetDiamond. SetMissionInfo
 * is called last, and it relies on every field already being set, including the flag that makes it
 * clear the entry at once.
 */
using UnityEngine;

public class DMissionPopupPrefab : MonoBehaviour
{
    /// <summary>
    /// Parent slot for each popup entry, indexed by mission number.
    /// </summary>
    public GameObject[] MissionOffset = new GameObject[3];

    void Start()
    {
        int nOffset;

        // Null means no entry starts as achieved; mission i's flag is read from index 1 + i.
        int[] TempAchieveChk = HSingleton<HMng>.I.GetStageAchieveData( HSingleton<HMng>.I.nPlayingStage );

        for (int i = 0; i < HDefine.MISSION_MAXNUM; i++ )
        {
            nOffset = 0;
            // Same token layout as the in-game parser, plus one trailing info-text token per
            // mission.
            string[] TempText = HSingleton<DCurStageMng>.I.MissionList[i].Split('/');

            string MissionType = TempText[nOffset++];

            if (MissionType == "CrashMission")  // 크래쉬 미션
            {
                DCrashMissionPrefab TempCrashMissionPrefab = HSingleton<HPrefabMng>.I.CreatePrefab(MissionOffset[i], E_H_RESOURCELOAD.E_4_GameScene, "7_Mission/DCrashMissionPrefab", -1, "DMissionPrefab" + i).GetComponent<DCrashMissionPrefab>();

                string timeLimit = TempText[nOffset++];
                int CompensationCount = int.Parse(TempText[nOffset++]);
                string ObjectType = TempText[nOffset++];
                // Field order is type, limit flag, reward, object type, count, then an optional
                // limit and the info text.
                int tCount = int.Parse(TempText[nOffset++]);

                TempCrashMissionPrefab.sMissionTitle = MissionType;
                TempCrashMissionPrefab.nDiamondCount = CompensationCount;
                TempCrashMissionPrefab.sObjectType = ObjectType;
                TempCrashMissionPrefab.nCount = tCount;

                // Only "TimeLimit" enables the limit and causes an extra numeric token to be read.
                TempCrashMissionPrefab.bIsTimeLimit = ( timeLimit == "TimeLimit" )  ? true : false;
                TempCrashMissionPrefab.bIsAllCrash = ( ObjectType == "All" ) ? true : false;
                TempCrashMissionPrefab.bIsCastleCrash = ( ObjectType == "Castle" ) ? true : false;
                // nIndex ties this entry to MissionOffset.MissionCommon[nIndex], whose state the
                // entry mirrors each frame.
                TempCrashMissionPrefab.nIndex = i;

                if (timeLimit == "TimeLimit")
                {
                    int tLimitTime = int.Parse(TempText[nOffset++]);
                    TempCrashMissionPrefab.nLimitTime = tLimitTime;
                }

                // The info text must be read after the optional limit token, or it would take the
                // number instead.
                TempCrashMissionPrefab.MissionInfoLabel.text = TempText[nOffset++];

                if (TempAchieveChk != null && TempAchieveChk[1 + i] == 1)
                {
                    // SetMissionInfo checks this flag and clears the entry immediately.
                    TempCrashMissionPrefab.bIsGetDiamond = true;
                }

                // Called after all fields are assigned, because it builds the labels and sprite
                // from them.
                TempCrashMissionPrefab.SetMissionInfo();
            }
            else if ( MissionType == "TowerBuildMission" )  // 타워 건설 미션
            {
                DTowerBuildMissionPrefab TempTowerBuildMissionPrefab = HSingleton<HPrefabMng>.I.CreatePrefab(MissionOffset[i], E_H_RESOURCELOAD.E_4_GameScene, "7_Mission/DTowerBuildMissionPrefab", -1, "DMissionPrefab" + i).GetComponent<DTowerBuildMissionPrefab>();

                string maxCount = TempText[nOffset++];
                int CompensationCount = int.Parse(TempText[nOffset++]);
                string ObjectType = TempText[nOffset++];
                int tCount = int.Parse(TempText[nOffset++]);

                TempTowerBuildMissionPrefab.sMissionTitle = MissionType;
                TempTowerBuildMissionPrefab.nDiamondCount = CompensationCount;
                // The "_Max" suffix is not added here; SetMissionInfo appends it when bIsMaxBuild
                // is set.
                TempTowerBuildMissionPrefab.sObjectType = ObjectType;
                TempTowerBuildMissionPrefab.nCount = tCount;

                // "UnderCount" gives false/false, "MaxCount" gives true/true, and any other value
                // gives over-build only, the same mapping DMissionOffset uses.
                TempTowerBuildMissionPrefab.bIsOverBuild = ( maxCount != "UnderCount" ) ? true : false;
                TempTowerBuildMissionPrefab.bIsMaxBuild = (maxCount == "MaxCount") ? true : false;

                TempTowerBuildMissionPrefab.nIndex = i;

                // Tower-build strings have no optional token, so the info text always directly
                // follows the count.
                TempTowerBuildMissionPrefab.MissionInfoLabel.text = TempText[nOffset++];

                if (TempAchieveChk != null && TempAchieveChk[1 + i] == 1)
                {
                    TempTowerBuildMissionPrefab.bIsGetDiamond = true;
                }

                TempTowerBuildMissionPrefab.SetMissionInfo();
            }
            else if ( MissionType == "GetMoneyMission" ) // 소지골드 미션
            {
                DGetMoneyMissionPrefab TempGetMoneyMissionPrefab = HSingleton<HPrefabMng>.I.CreatePrefab(MissionOffset[i], E_H_RESOURCELOAD.E_4_GameScene, "7_Mission/DGetMoneyMissionPrefab", -1, "DMissionPrefab" + i).GetComponent<DGetMoneyMissionPrefab>();

                string timeLimit = TempText[nOffset++];
                int CompensationCount = int.Parse(TempText[nOffset++]);
                // Money missions carry no object type; the count comes right after the reward.
                int tCount = int.Parse(TempText[nOffset++]);

                TempGetMoneyMissionPrefab.sMissionTitle = MissionType;
                TempGetMoneyMissionPrefab.nDiamondCount = CompensationCount;
                TempGetMoneyMissionPrefab.nCount = tCount;

                TempGetMoneyMissionPrefab.bIsTimeLimit = (timeLimit == "TimeLimit") ? true : false;

                TempGetMoneyMissionPrefab.nIndex = i;

                if (timeLimit == "TimeLimit")
                {
                    int tLimitTime = int.Parse(TempText[nOffset++]);
                    TempGetMoneyMissionPrefab.nLimitTime = tLimitTime;
                }

                // Read after the optional limit token so it lands on the info text.
                TempGetMoneyMissionPrefab.MissionInfoLabel.text = TempText[nOffset++];

                if (TempAchieveChk != null && TempAchieveChk[1 + i] == 1)
                {
                    TempGetMoneyMissionPrefab.bIsGetDiamond = true;
                }

                TempGetMoneyMissionPrefab.SetMissionInfo();
            }
            else if (MissionType == "MonsterKillMission")  // 몬스터 킬수 미션
            {
                DMonsterKillMissionPrefab TempMonsterKillMissionPrefab = HSingleton<HPrefabMng>.I.CreatePrefab(MissionOffset[i], E_H_RESOURCELOAD.E_4_GameScene, "7_Mission/DMonsterKillMissionPrefab", -1, "DMissionPrefab" + i).GetComponent<DMonsterKillMissionPrefab>();

                string killType = TempText[nOffset++];
                int CompensationCount = int.Parse(TempText[nOffset++]);
                // For tower kills the object type follows the count, before the info text.
                int tCount = int.Parse(TempText[nOffset++]);

                TempMonsterKillMissionPrefab.sMissionTitle = MissionType;
                TempMonsterKillMissionPrefab.nDiamondCount = CompensationCount;
                TempMonsterKillMissionPrefab.nCount = tCount;

                TempMonsterKillMissionPrefab.bIsTowerKill = (killType == "TowerKill") ? true : false;

                TempMonsterKillMissionPrefab.nIndex = i;

                // This token is present only for "TowerKill", so other kill missions go straight
                // to the info text.
                if (killType == "TowerKill")
                {
                    TempMonsterKillMissionPrefab.sObjectType = TempText[nOffset++];
                }

                TempMonsterKillMissionPrefab.MissionInfoLabel.text = TempText[nOffset++];

                if (TempAchieveChk != null && TempAchieveChk[1 + i] == 1)
                {
                    TempMonsterKillMissionPrefab.bIsGetDiamond = true;
                }

                // SetMissionInfo picks the sprite and clears the entry if it was already achieved.
                TempMonsterKillMissionPrefab.SetMissionInfo();
            }
         }
    }

	void Update()
	{
	
	}
}
