using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Anchor tower: homing anchors from a pool of five; an anchor that hits a monster throws split
/// shots at objects, one more per upgrade.
/// </summary>
public class DPumpkinStateControl : DTowerBaseController
{
	public List<DAnchorMissileStateControl> MissileList = null;

	void Awake()
	{
		MissileList = new List<DAnchorMissileStateControl>();
		nMissileCount = 0;
		nUpgradeCount = 0;
		UpgradUIInfo.cMng = this;

		nTowerBaseAttackDamage = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_ANCHORTOWER_ATT);
		nTowerUpgradeDamage = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_ANCHORTOWER_UPGRADE_ATT);
		nAttackDistance = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_ANCHORTOWER_DIST);
		nAttackUpgradeDistance = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_ANCHORTOWER_UPGRADE_DIST);
		m_fShotDelay = (float)HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_ANCHORTOWER_ATT_SPEED) / 100;
		fUpgradeDelay = (float)HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_ANCHORTOWER_UPGRADE_ATT_SPEED) / 100;
		base.Awake();
	}

	// Use this for initialization
	void Start()
	{
		int zIndex = int.Parse(transform.parent.parent.parent.name.Substring(4,1));
		m_TowerSprite.width = nSpriteRadius * 2;
		m_TowerSprite.height = nSpriteRadius * 2;
		m_TowerSprite.depth += zIndex;

		transform.parent.parent = HSingleton<DCurStageMng>.I.TowerOffsetTrans;
		vCenterPosVec = transform.parent.localPosition;
		vCenterPosVec.x += 25;
		vCenterPosVec.y -= 25;

		UpgradeMoney = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_ANCHORTOWER_UPGRADE1_MONEY);
		ChangeScene("DPumpkinStandState");

		for(int i = 0; i < 5; i++)
		{
			CreateMissile(i);
		}
		base.Start();
	}

	// Update is called once per frame
	void Update()
	{
		for(int i = 0; i < HSingleton<DCurStageMng>.I.MonsterList.Count; i++)
		{
			if(DMath.CircleToCircle(vCenterPosVec,
			                        nAttackDistance,
			                        HSingleton<DCurStageMng>.I.MonsterList[i].getCenPos(),
			                        HSingleton<DCurStageMng>.I.MonsterList[i].fRadius))
			{
				if(!m_TransList.Contains(HSingleton<DCurStageMng>.I.MonsterList[i]))
				{
					m_TransList.Add(HSingleton<DCurStageMng>.I.MonsterList[i]);
				}
			}
			else
			{
				if(m_TransList.Contains(HSingleton<DCurStageMng>.I.MonsterList[i]))
				{
					m_TransList.Remove(HSingleton<DCurStageMng>.I.MonsterList[i]);
				}
			}
		}

		for(int i = m_TransList.Count - 1; i >= 0; i--)
		{
			if(m_TransList[i] == null || !m_TransList[i].transform.parent.gameObject.activeInHierarchy)
			{
				m_TransList.RemoveAt(i);
			}
		}
		base.Update();
	}

	void OnDestroy()
	{
		// The pooled anchors live under "4_MissileOffset", not under the tower, so they are freed
		// here.
		for(int i = 0; i < MissileList.Count; i++)
		{
			HSingleton<HPrefabMng>.I.DestroyPrefab(MissileList[i].transform.parent.gameObject);
		}

		MissileList.Clear();
		MissileList = null;

		if(HasteGame != null)
		{
			HasteGame.SetActive(false);
		}
		HasteGame = null;
	}

	private void CreateMissile(int idx)
	{
		MissileList.Add(HSingleton<HPrefabMng>.I.CreatePrefab("4_MissileOffset", E_H_RESOURCELOAD.E_4_GameScene, "4_Missile/" + sMissileName, vCenterPosVec, Vector3.one, transform.parent.name + sMissileName + idx).transform.FindChild("MotionState").GetComponent<DAnchorMissileStateControl>());
	}

	/// <summary>
	/// Each upgrade gives every anchor in the pool one more split shot.
	/// </summary>
	public void UpgradeMissile()
	{
		for(int i = 0; i < MissileList.Count; i++)
		{
			MissileList[i].UpgradeMissile();
		}
	}

	/// <summary>
	/// The anchor homes on the target; bIsTargetMonster decides whether it throws split shots.
	/// </summary>
	public void SetMissile(DObjectState TargetObj, bool bIsTargetMonster)
	{
		MissileList[nMissileCount].m_TargetTrans = TargetObj;
		MissileList[nMissileCount].bTargetIsMonster = bIsTargetMonster;
		MissileList[nMissileCount].transform.parent.localPosition = vCenterPosVec;
		MissileList[nMissileCount].SetMissileSetting(nTowerBaseAttackDamage);

		nMissileCount++;
		if(nMissileCount >= MissileList.Count)
		{
			nMissileCount = 0;
		}
	}
}
