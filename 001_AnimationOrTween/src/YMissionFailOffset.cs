/*
 * Fail-screen counterpart of DMissionInfoOffset. It spawns one YMissionFailPrefab per mission
 * slot, up to MISSION_MAXNUM, under the matching parent and passes the slot index as the name.
 * MissionParentOffset needs at least MISSION_MAXNUM entries.
 */
using UnityEngine;



public class YMissionFailOffset : MonoBehaviour
{
	public	GameObject[]		MissionParentOffset; 
	 
	//-----------------------------------------------------------
	void	Start()
	{
		for(int i = 0; i < HDefine.MISSION_MAXNUM; ++i)
		{
			HSingleton<HPrefabMng>.I.CreatePrefab(MissionParentOffset[i], E_H_RESOURCELOAD.E_4_GameScene, "11_Result/YMissionFailPrefab", 0, i.ToString());
			// 0 : 성공시키기
			// 1 : 방어타워 짓기
			// 2 : 골드 벌기
			// 3 : 몬스터 죽이기			
		}
	}

	//-----------------------------------------------------------
	void	Update()
	{
		
	}
}
