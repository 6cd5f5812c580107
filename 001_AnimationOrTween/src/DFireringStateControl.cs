/*
 * Controller for the fire-ring tower. Awake loads its combat stats from the value table, and Start
 * places it under the stage's tower root and builds a pool of ten missiles. Update keeps
 * m_TransList in step with the monsters inside its attack circle. The state classes read
 * m_TransList to choose targets and call SetMissile to fire, which hands each shot to the next
 * missile in the pool.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class DFireringStateControl : DTowerBaseController
{
	public Vector3 vCurRotValue;
	/// <summary>
	/// Fixed pool of missiles created in Start; nMissileCount is the index of the one fired next.
	/// </summary>
	public List<DRocketMissileStateControl> MissileList;
	//------------------------------------ Inspector Valable ------------------------------------//


	// ------------------------------------ Basic Unity3D Event Function ------------------------------------ //
	protected void Awake()
	{
		MissileList = new List<DRocketMissileStateControl>();
		nMissileCount = 0;							// 처리할 Missile 인덱스 초기화
		nUpgradeCount = 0;							// 업그레이드 횟수 초기화

		UpgradUIInfo.cMng = this;

		nTowerBaseAttackDamage = DValueTableMng.I.GetTowerInfo(E_D_TOWER_INFO.E_D_ROCKETTOWER_ATT);
		nTowerUpgradeDamage = DValueTableMng.I.GetTowerInfo(E_D_TOWER_INFO.E_D_ROCKETTOWER_UPGRADE_ATT);
		nAttackDistance = DValueTableMng.I.GetTowerInfo(E_D_TOWER_INFO.E_D_ROCKETTOWER_DIST);
		nAttackUpgradeDistance = DValueTableMng.I.GetTowerInfo(E_D_TOWER_INFO.E_D_ROCKETTOWER_UPGRADE_DIST);
		// Table speeds are divided by 100, so an entry of 150 gives a shot delay of 1.5.
		m_fShotDelay = DValueTableMng.I.GetTowerInfo(E_D_TOWER_INFO.E_D_ROCKETTOWER_ATT_SPEED) / 100.0f;
		fUpgradeDelay = DValueTableMng.I.GetTowerInfo(E_D_TOWER_INFO.E_D_ROCKETTOWER_UPGRADE_ATT_SPEED) / 100.0f;

		base.Awake();
	}

	protected void Start()
	{
		// Reads the character at index 4 of the great-grandparent's name as a digit and adds it to
		// the sprite depth; a shorter name or a non-digit throws here. This must run before the
		// reparenting below changes that hierarchy.
		int nTowerPosY = int.Parse(transform.parent.parent.parent.name.Substring(4, 1));
		m_TowerSprite.width = nSpriteRadius * 2;
		m_TowerSprite.height = nSpriteRadius * 2;
		m_TowerSprite.depth += nTowerPosY;


		transform.parent.parent = DCurStageMng.I.TowerOffsetTrans;
		vCenterPosVec = transform.parent.localPosition;
		// Offsets the parent's position by (+25, -25) to get the centre used for range checks and
		// as the missile spawn point, so it must be set before CreateMissile runs.
		vCenterPosVec.x += 25f;
		vCenterPosVec.y -= 25f;

		vCurRotValue = m_TowerSprite.transform.localEulerAngles;
	   
		UpgradeMoney =  DValueTableMng.I.GetTowerInfo(E_D_TOWER_INFO.E_D_ROCKETTOWER_UPGRADE1_MONEY);
		ChangeScene("DFireringStandState");

		for(int i = 0;i < 10;i++)
		{
			CreateMissile(i);

		}
		base.Start();
	}

	protected void Update()
	{
		for (int i = 0; i < DCurStageMng.I.MonsterList.Count; i++)					// 리스트 갯수만큼 배열 돌려줌
		{
			if (DMath.CircleToCircle(vCenterPosVec, nAttackDistance, DCurStageMng.I.MonsterList[i].getCenPos(), DCurStageMng.I.MonsterList[i].fRadius))		// 충돌 체크
			{
				if (m_TransList.Contains(DCurStageMng.I.MonsterList[i]) == false)				// 리스트에 안들어왔을때
				{
					m_TransList.Add(DCurStageMng.I.MonsterList[i]);				// 추가
				}
			}
			else
			{
				if (m_TransList.Contains(DCurStageMng.I.MonsterList[i]) == true)					// 충돌을 했는데
				{
					m_TransList.Remove(DCurStageMng.I.MonsterList[i]);															// 리스트에서 삭제
				}
			}
		}

		// Walks backwards so RemoveAt does not skip entries, dropping monsters that were destroyed
		// or whose parent object was deactivated.
		for (int i = m_TransList.Count - 1; i >= 0; i--)																						// 리스트 갯수만큼 돌림
		{
			if (m_TransList[i] == null || m_TransList[i].transform.parent.gameObject.activeInHierarchy == false)		// 만약 오브젝트가 null 이면 또는 오브젝트 활성화 여부
			{
				m_TransList.RemoveAt(i);																			// 에러 방지
			}
		}

		base.Update();
	}
	
	private void OnDestroy()
	{
		for(int i = 0; i < MissileList.Count; i++)
		{
			HSingleton<HPrefabMng>.I.DestroyPrefab(MissileList[i].transform.parent.gameObject);
		}
		MissileList.Clear();
		MissileList = null;
		
		if (HasteGame != null)
		{
			HasteGame.SetActive(false);
		}
		HasteGame = null;
	}

	//------------------------------------ object member Function ------------------------------------//
	private void CreateMissile(int idx)
	{
		MissileList.Add(HSingleton<HPrefabMng>.I.CreatePrefab("4_MissileOffset", E_H_RESOURCELOAD.E_4_GameScene, "4_Missile/" + sMissileName,
		vCenterPosVec, Vector3.one, transform.parent.name + sMissileName + idx).transform.FindChild("MotionState").GetComponent<DRocketMissileStateControl>());
	}

	public void SetMissile(DObjectState TargetObj, bool bIsTargetMonster)
	{
		// Only a forced target is stored in m_TargetTrans; for any other target it is cleared and
		// the missile flies on MoveAngle alone.
		if( TargetObj == DCurStageMng.I.CompulsionTargetObj)
		{
			MissileList[nMissileCount].m_TargetTrans = DCurStageMng.I.CompulsionTargetObj;
		}
		else
		{
			MissileList[nMissileCount].m_TargetTrans = null;
		}
		MissileList[nMissileCount].transform.parent.localPosition = vCenterPosVec;
		float fX = TargetObj.getCenPos().x  - vCenterPosVec.x;
		float fY = TargetObj.getCenPos().y - vCenterPosVec.y;
		// Atan2 gives radians, e.g. a target straight above (dx 0, dy 10) gives π/2.
		float angle = Mathf.Atan2(fY, fX);
		MissileList[nMissileCount].MoveAngle = angle;
		MissileList[nMissileCount].bTargetIsMonster = bIsTargetMonster;
		MissileList[nMissileCount].fMoveTimeCheck = DGameTimer.I.DefaultGameTime;
		MissileList[nMissileCount].ShotReady();

		MissileList[nMissileCount].SetMissileSetting(nTowerBaseAttackDamage);
		nMissileCount ++;							// 다음 왔을때 처리할 Missile의 Idx

		// Wraps after the last of the ten missiles, so the eleventh shot reuses missile 0.
		if(nMissileCount >= MissileList.Count)
		{
			nMissileCount = 0;
		}
	}
}
