/*
 * Spawns one mission-info prefab for each mission slot, up to HDefine.MISSION_MAXNUM. Each goes
 * under the matching parent and gets the slot index as its name argument; DMissionPrefab reads the
 * index back from the first character of its name. MissionParentOffset needs at least
 * MISSION_MAXNUM entries.
 */
using UnityEngine;

public class DMissionInfoOffset : MonoBehaviour
{
	public	GameObject[]		MissionParentOffset; 
	 
	//-----------------------------------------------------------
	void	Start()
	{
		for(int i = 0; i < HDefine.MISSION_MAXNUM; ++i)
		{
			HSingleton<HPrefabMng>.I.CreatePrefab(MissionParentOffset[i], E_H_RESOURCELOAD.E_4_GameScene, "11_Result/DMissionInfoPrefab", 0, i.ToString());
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
