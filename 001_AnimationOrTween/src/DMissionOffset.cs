/*
 * Builds the in-game mission indicators for the current stage. For each mission index it splits
 * the slash-separated string in DCurStageMng.MissionList[i], spawns the matching prefab under
 * ParentGame[i], and copies the parsed tokens into that prefab's DMissionCommon fields. The
 * component registers itself as DCurStageMng.MissionOffset first, so the popup mission entries can
 * later compare their nIsClear with MissionCommon[nIndex]. Missions that the stage's achievement
 * data marks as done are cleared at once. Tokens are read strictly in order through nOffset, so
 * each branch must consume them in the order the mission string was written.
 */
using UnityEngine;

public class DMissionOffset : MonoBehaviour
{
    /// <summary>
    /// Parent object for each mission slot, indexed by mission number, so it needs at least
    /// HDefine.MISSION_MAXNUM entries.
    /// </summary>
    public GameObject[] ParentGame = new GameObject[3];
    /// <summary>
    /// Filled in Start with the spawned mission components; popup entries read nIsClear from here
    /// through DCurStageMng.MissionOffset.
    /// </summary>
    public DMissionCommon[] MissionCommon = new DMissionCommon[3];

    void Start()
    {
        // Registered before any mission is built, so the shared manager points at this instance.
        HSingleton<DCurStageMng>.I.MissionOffset = this;

        // May be null, in which case no mission starts cleared; mission i's achieved flag sits at
        // index 1 + i, and index 0 is not read here.
        int[] TempAchieveChk = HSingleton<HMng>.I.GetStageAchieveData(HSingleton<HMng>.I.nPlayingStage);

        for (int i = 0; i < HDefine.MISSION_MAXNUM; i++)
        {
            int nOffset = 0;
            // Example string "CrashMission/TimeLimit/3/Castle/1/60" splits into type, limit flag,
            // reward 3, object Castle, count 1, limit 60; a missing token throws
            // IndexOutOfRangeException and a non-numeric one makes int.Parse throw
            // FormatException.
            string[] TempText = HSingleton<DCurStageMng>.I.MissionList[i].Split('/');

            string MissionType = TempText[nOffset++];

            if (MissionType == "CrashMission")  // 크래쉬 미션
            {
                // The concrete component is stored through its DMissionCommon base so every slot
                // can be handled alike later.
                MissionCommon[i] = HSingleton<HPrefabMng>.I.CreatePrefab(ParentGame[i], E_H_RESOURCELOAD.E_4_GameScene, "7_Mission/DCrashMissionReal", -1, "DMissionReal" + i).GetComponent<DCrashMissionReal>();

                string timeLimit = TempText[nOffset++];
                int CompensationCount = int.Parse(TempText[nOffset++]);
                string ObjectType = TempText[nOffset++];
                int tCount = int.Parse(TempText[nOffset++]);

                MissionCommon[i].sMissionTitle = MissionType;
                MissionCommon[i].sObjectType = ObjectType;
                MissionCommon[i].nDiamondCount = CompensationCount;
                MissionCommon[i].nCount = tCount;

                // Only the exact text "TimeLimit" turns the limit on; any other value also means
                // no limit token follows.
                MissionCommon[i].bIsTimeLimit = (timeLimit == "TimeLimit") ? true : false;
                // "All" and "Castle" each set one flag; any other object type leaves both false.
                MissionCommon[i].bIsAllCrash = (ObjectType == "All") ? true : false;
                MissionCommon[i].bIsCastleCrash = (ObjectType == "Castle") ? true : false;

                if (timeLimit == "TimeLimit")
                {
                    // This token exists only for time-limited missions, so reading it here keeps
                    // nOffset aligned.
                    int tLimitTime = int.Parse(TempText[nOffset++]);
                    MissionCommon[i].nLimitTime = tLimitTime;
                }

                if (TempAchieveChk != null && TempAchieveChk[1 + i] == 1)
                {
                    // MissionClear is reached through the concrete type because
                    // DCrashMissionReal-style classes declare their own MissionClear, and a call
                    // through the base reference would run the base version instead.
                    MissionCommon[i].transform.GetComponent<DCrashMissionReal>().MissionClear();
                }
            }
            else if (MissionType == "TowerBuildMission")  // 타워 건설 미션
            {
                MissionCommon[i] = HSingleton<HPrefabMng>.I.CreatePrefab(ParentGame[i], E_H_RESOURCELOAD.E_4_GameScene, "7_Mission/DTowerBuildMissionReal", -1, "DMissionReal" + i).GetComponent<DTowerBuildMissionReal>();

                // Expected values are "UnderCount", "MaxCount" or another build mode; it decides
                // both the flags and the dictionary key.
                string maxCountString = TempText[nOffset++];
                int CompensationCount = int.Parse(TempText[nOffset++]);
                string ObjectType = TempText[nOffset++];
                int tCount = int.Parse(TempText[nOffset++]);

                MissionCommon[i].sMissionTitle = MissionType;
                MissionCommon[i].sObjectType = ObjectType;
                MissionCommon[i].nDiamondCount = CompensationCount;
                MissionCommon[i].nCount = tCount;

                // The "_Max" suffix changes the key that Update looks up in TowerBuildMissionDic,
                // so an object type T is counted under T_Max.
                MissionCommon[i].sObjectType += (maxCountString == "MaxCount") ? "_Max" : string.Empty;

                // "UnderCount" leaves both flags false (the mission fails when the count is
                // exceeded), "MaxCount" sets both, and any other value sets only bIsOverBuild.
                if (maxCountString != "UnderCount")
                {
                    MissionCommon[i].bIsOverBuild = true;

                    if (maxCountString == "MaxCount")
                    {
                        MissionCommon[i].bIsMaxBuild = true;
                    }
                }

                if (TempAchieveChk != null && TempAchieveChk[1 + i] == 1)
                {
                    // Clearing goes through the subclass so its sprite and animation change along
                    // with nIsClear.
                    MissionCommon[i].transform.GetComponent<DTowerBuildMissionReal>().MissionClear();
                }
            }
            else if (MissionType == "GetMoneyMission")  // 소지골드 미션
            {
                MissionCommon[i] = HSingleton<HPrefabMng>.I.CreatePrefab(ParentGame[i], E_H_RESOURCELOAD.E_4_GameScene, "7_Mission/DGetMoneyMissionReal", -1, "DMissionReal" + i).GetComponent<DGetMoneyMissionReal>();
                	
				// Money missions have no object-type token, so the count follows the reward
				// directly.
				string timeLimit = TempText[nOffset++];
                int CompensationCount = int.Parse(TempText[nOffset++]);
                int tCount = int.Parse(TempText[nOffset++]);
                
                MissionCommon[i].sMissionTitle = MissionType;
                MissionCommon[i].nCount  = tCount;
                MissionCommon[i].nDiamondCount = CompensationCount;
                MissionCommon[i].bIsTimeLimit = (timeLimit == "TimeLimit") ? true : false;
                
				if (timeLimit == "TimeLimit")
                {
                    int tLimitTime = int.Parse(TempText[nOffset++]);
                    MissionCommon[i].nLimitTime = tLimitTime;
                }
                
				if (TempAchieveChk != null && TempAchieveChk[1 + i] == 1)
                {
                    MissionCommon[i].transform.GetComponent<DGetMoneyMissionReal>().MissionClear();
                }
                
            }
            else if (MissionType == "MonsterKillMission")  // 몬스터 킬수 미션
            {
                MissionCommon[i] = HSingleton<HPrefabMng>.I.CreatePrefab(ParentGame[i], E_H_RESOURCELOAD.E_4_GameScene, "7_Mission/DMonsterKillMissionReal", -1, "DMissionReal" + i).GetComponent<DMonsterKillMissionReal>();

                // Only "TowerKill" counts per object type; any other kill type counts all monster
                // kills.
                string killType = TempText[nOffset++];
                int CompensationCount = int.Parse(TempText[nOffset++]);
                int tCount = int.Parse(TempText[nOffset++]);

                MissionCommon[i].sMissionTitle = MissionType;
                MissionCommon[i].nCount = tCount;
                MissionCommon[i].nDiamondCount = CompensationCount;
                MissionCommon[i].bIsTowerKill = (killType == "TowerKill") ? true : false;

                if (killType == "TowerKill")
                {
                    // The object type comes after the count and is present only for tower kills.
                    MissionCommon[i].sObjectType = TempText[nOffset++];
                }

                if (TempAchieveChk != null && TempAchieveChk[1 + i] == 1)
                {
                    MissionCommon[i].transform.GetComponent<DMonsterKillMissionReal>().MissionClear();
                }
            }
            // Set for every built mission so popup entries with the same index can find this slot.
            MissionCommon[i].nIndex = i;
        }
    }

    void Update()
    {
    
    }
}
