/*
 * Controller for a Spikefish tower. Awake reads its stats from the octor entries of the value
 * table. Start sets up the sprite, the center point and a pool of 36 missiles, then enters the
 * stand state. Update keeps m_TransList to the live monsters in attack range. Shots go out through
 * SetMissile, which launches untargeted missiles along a given angle, taking pool slots in turn;
 * OnDestroy releases the pool.
 */
using UnityEngine;
using System.Collections.Generic;

public class DSpikefishStateControl : DTowerBaseController
{
	//방향이 저장되어있는벡터값
	public Vector3				vCurRotValue;

	//미사일 리스트
	public List<DOctorMissileStateControl>		MissileList;

	// Use this for initialization
	void Awake () 
	{
		MissileList = new List<DOctorMissileStateControl>();

		nMissileCount = 0;
		nUpgradeCount = 0;
		UpgradUIInfo.cMng = this;
		nTowerBaseAttackDamage = HSingleton<DValueTableMng>.I.GetTowerInfo (E_D_TOWER_INFO.E_D_OCTORTOWER_ATT);
		nTowerUpgradeDamage = HSingleton<DValueTableMng>.I.GetTowerInfo (E_D_TOWER_INFO.E_D_OCTORTOWER_UPGRADE_ATT);
		nAttackDistance = HSingleton<DValueTableMng>.I.GetTowerInfo (E_D_TOWER_INFO.E_D_OCTORTOWER_DIST);
		nAttackUpgradeDistance = HSingleton<DValueTableMng>.I.GetTowerInfo (E_D_TOWER_INFO.E_D_OCTORTOWER_UPGRADE_DIST);
		m_fShotDelay = HSingleton<DValueTableMng>.I.GetTowerInfo (E_D_TOWER_INFO.E_D_OCTORTOWER_ATT_SPEED) / 100f;
		fUpgradeDelay = HSingleton<DValueTableMng>.I.GetTowerInfo (E_D_TOWER_INFO.E_D_OCTORTOWER_UPGRADE_ATT_SPEED) / 100f;
		base.Awake ();
	}

	void Start () 
	{
		// Read before the reparenting below replaces this great-grandparent; the character at
		// index 4 must be a digit and is added to the sprite depth.
		int nIdx = int.Parse ( transform.parent.parent.parent.name.Substring(4,1) );

		m_TowerSprite.width = nSpriteRadius * 2;
		m_TowerSprite.height = nSpriteRadius * 2;
		m_TowerSprite.depth += nIdx;

		transform.parent.parent = HSingleton<DCurStageMng>.I.TowerOffsetTrans;

		vCenterPosVec = transform.parent.localPosition;
		vCenterPosVec.x += 25;
		vCenterPosVec.y -= 25;

		vCurRotValue = m_TowerSprite.transform.localEulerAngles;

		UpgradeMoney = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_OCTORTOWER_UPGRADE1_MONEY);

		ChangeScene("DSpikefishStandState");

		// 36 missiles cover three 12-shot volleys before a slot is reused.
		for ( int i = 0; i < 36; ++i )
		{
			CreateMissile (i);
		}

		base.Start ();
	}
	// Update is called once per frame
	void Update () 
	{
		// Adds monsters whose circle overlaps the attack circle and drops those that left it;
		// Contains makes each check a linear search.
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
		
		// Runs backwards, so a RemoveAt skips no entry.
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
		GameObject obj = HSingleton<HPrefabMng>.I.CreatePrefab ("4_MissileOffset", E_H_RESOURCELOAD.E_4_GameScene, "4_Missile/" + sMissileName, vCenterPosVec, Vector3.one, transform.parent.name + sMissileName + idx, string.Empty);
		MissileList.Add(obj.transform.FindChild ("MotionState").GetComponent<DOctorMissileStateControl>());
	}
	/// <summary>
	/// The angle comes in degrees and is stored in radians: 90 becomes about 1.571.
	/// </summary>
	public void	SetMissile(float fAngle)
	{
		// Clears any earlier target, since pooled missiles are reused.
		this.MissileList [this.nMissileCount].m_TargetTrans = null;
		this.MissileList [this.nMissileCount].transform.parent.localPosition = this.vCenterPosVec;
		this.MissileList [this.nMissileCount].MoveAngle = fAngle * Mathf.Deg2Rad;
		// Stamps the launch time with the game timer before the missile is switched into its move
		// state.
		this.MissileList [this.nMissileCount].fMoveTimeCheck = DGameTimer.I.DefaultGameTime;

		this.MissileList [this.nMissileCount].SetMissileSetting (this.nTowerBaseAttackDamage);
		this.MissileList [this.nMissileCount].ChangeScene ("DOctorMissileMoveState");

		// Wraps to 0 after the last pooled missile, so a slot is reused regardless of its current
		// flight.
		this.nMissileCount++;
		if (this.nMissileCount >= this.MissileList.Count)
			this.nMissileCount = 0;
	}
	
}
