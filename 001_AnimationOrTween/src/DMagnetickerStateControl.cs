/*
 * Controller for a Magneticker tower. Awake loads its stats from the value table, and Start
 * positions the tower, enters the stand state and prebuilds a pool of five missiles. Update keeps
 * m_TransList holding the live monsters inside attack range for the state classes to read. States
 * fire through SetMissile, which hands out pooled missiles in turn, and OnDestroy returns the pool
 * to the prefab manager.
 */
using UnityEngine;
using System.Collections.Generic;

public class DMagnetickerStateControl : DTowerBaseController
{
	//미사일 리스트
	public List<DMagnetMissileStateControl>		MissileList;

	/// <summary>
	/// Copied onto every missile fired; it starts at 3 and each upgrade adds 2.
	/// </summary>
	public int nHitGetMoney;

	// Use this for initialization
	void Awake () 
	{
		MissileList = new List<DMagnetMissileStateControl>();

		nMissileCount = 0;
		nUpgradeCount = 0;
		UpgradUIInfo.cMng = this;
		nTowerBaseAttackDamage = HSingleton<DValueTableMng>.I.GetTowerInfo (E_D_TOWER_INFO.E_D_MAGNETTOWER_ATT);
		nTowerUpgradeDamage = HSingleton<DValueTableMng>.I.GetTowerInfo (E_D_TOWER_INFO.E_D_MAGNETTOWER_UPGRADE_ATT);
		nAttackDistance = HSingleton<DValueTableMng>.I.GetTowerInfo (E_D_TOWER_INFO.E_D_MAGNETTOWER_DIST);	
		nAttackUpgradeDistance = HSingleton<DValueTableMng>.I.GetTowerInfo (E_D_TOWER_INFO.E_D_MAGNETTOWER_UPGRADE_DIST);
		// Table speeds are in hundredths: a value of 150 becomes a 1.5 shot delay.
		m_fShotDelay = HSingleton<DValueTableMng>.I.GetTowerInfo (E_D_TOWER_INFO.E_D_MAGNETTOWER_ATT_SPEED) / 100f;
		fUpgradeDelay = HSingleton<DValueTableMng>.I.GetTowerInfo (E_D_TOWER_INFO.E_D_MAGNETTOWER_UPGRADE_ATT_SPEED) / 100f;
		nHitGetMoney = 3;
		base.Awake ();
	}

	void Start () 
	{
		// Reads the fifth character of the great-grandparent's name as one digit, before the
		// reparenting below changes that ancestor. A name shorter than five characters or a
		// non-digit there makes this throw.
		int nIdx = int.Parse ( transform.parent.parent.parent.name.Substring(4,1) );

		m_TowerSprite.width = nSpriteRadius * 2;
		m_TowerSprite.height = nSpriteRadius * 2;
		m_TowerSprite.depth += nIdx;

		ChangeScene ("DMagnetickerStandState");

		transform.parent.parent = HSingleton<DCurStageMng>.I.TowerOffsetTrans;

		UpgradeMoney = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_MAGNETTOWER_UPGRADE1_MONEY);
		
		// Taken after reparenting, then shifted 25 along x and -25 along y.
		vCenterPosVec = transform.parent.localPosition;
		vCenterPosVec.x += 25;
		vCenterPosVec.y -= 25;

		for ( int i = 0; i < 5; ++i )
		{
			CreateMissile (i);
		}

		base.Start ();
	}
	// Update is called once per frame
	void Update () 
	{
		for ( int i = 0; i < HSingleton<DCurStageMng>.I.MonsterList.Count; ++i )
		{
			if ( DMath.CircleToCircle ( vCenterPosVec, nAttackDistance, HSingleton<DCurStageMng>.I.MonsterList[i].getCenPos (), HSingleton<DCurStageMng>.I.MonsterList[i].fRadius ) ) 
			{
				if ( m_TransList.Contains ( HSingleton<DCurStageMng>.I.MonsterList[i] ) == false)
				{
					m_TransList.Add (HSingleton<DCurStageMng>.I.MonsterList[i]);
				}
			}
			else
			{
				if ( m_TransList.Contains ( HSingleton<DCurStageMng>.I.MonsterList[i] ) )
					m_TransList.Remove (HSingleton<DCurStageMng>.I.MonsterList[i]);
			}
		}
		
		// Drops entries destroyed or deactivated since they were added, which the pass above
		// cannot catch once a monster has left MonsterList.
		for ( int i = m_TransList.Count - 1; i >= 0; i-- )
		{
			if ( m_TransList[i] == null || m_TransList[i].transform.parent.gameObject.activeInHierarchy == false)
				m_TransList.RemoveAt(i);
		}

		base.Update ();
	}

	void OnDestroy()
	{
		for ( int i = 0; i < MissileList.Count; ++i )
		{
			HSingleton<HPrefabMng>.I.DestroyPrefab(MissileList[i].transform.parent.gameObject);
		}

		MissileList.Clear ();
		MissileList = null;

		if ( HasteGame != null )
			HasteGame.SetActive (false);
		HasteGame = null;
	}

	void		CreateMissile(int idx)
	{
		// Each pooled missile gets a unique name built from the parent name, missile name and
		// index.
		GameObject obj = HSingleton<HPrefabMng>.I.CreatePrefab ("4_MissileOffset", E_H_RESOURCELOAD.E_4_GameScene, "4_Missile/" + sMissileName, vCenterPosVec, Vector3.one, transform.parent.name + sMissileName + idx, string.Empty);
		MissileList.Add(obj.transform.FindChild ("MotionState").GetComponent<DMagnetMissileStateControl>());
	}
	public void	SetMissile(DObjectState TargetObj, bool bIsTargetMonster)
	{
		this.MissileList [this.nMissileCount].m_TargetTrans = TargetObj;
		this.MissileList [this.nMissileCount].bTargetIsMonster = bIsTargetMonster;
		this.MissileList [this.nMissileCount].transform.parent.localPosition = this.vCenterPosVec;

		this.MissileList [this.nMissileCount].SetMissileSetting (this.nTowerBaseAttackDamage);

		this.MissileList [this.nMissileCount].nHitGetMoney = this.nHitGetMoney;
		this.MissileList [this.nMissileCount].nUpgradeCount = this.nUpgradeCount;

		// Round-robin: with five missiles the sixth shot reuses slot 0, whatever that missile is
		// doing.
		this.nMissileCount++;
		if (this.nMissileCount >= this.MissileList.Count)
			this.nMissileCount = 0;
	}
}
