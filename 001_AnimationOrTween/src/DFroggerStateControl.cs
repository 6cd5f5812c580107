/*
 * Controls a Frogger tower. Awake loads its stats from the value table, Start places it and fills
 * a pool of ten missiles, and Update keeps m_TransList as the monsters inside attack range. The
 * shot states read that list and call SetMissile, which launches pooled missiles in a ring.
 * OnDestroy returns the pool to the prefab manager and turns off the haste effect.
 */
using UnityEngine;
using System.Collections.Generic;

public class DFroggerStateControl : DTowerBaseController {

	public Vector3 vCurRotValue;

	public List<DSnowMissileStateControl> MissileList;

	/// <summary>
	/// Copied into each missile's fSlowDelay; Awake replaces this default with the table value.
	/// </summary>
	public float fStunTime = 1.0f;

	void Awake()
	{
		MissileList = new List<DSnowMissileStateControl>();
		
		nMissileCount = 0;
		nUpgradeCount = 0;
		
		UpgradUIInfo.cMng = this;
		
		nTowerBaseAttackDamage = HSingleton<DValueTableMng>.I.GetTowerInfo (E_D_TOWER_INFO.E_D_SNOWTOWER_ATT);
		nTowerUpgradeDamage = HSingleton<DValueTableMng>.I.GetTowerInfo (E_D_TOWER_INFO.E_D_SNOWTOWER_UPGRADE_ATT);
		
		nAttackDistance = HSingleton<DValueTableMng>.I.GetTowerInfo (E_D_TOWER_INFO.E_D_SNOWTOWER_DIST);
		nAttackUpgradeDistance = HSingleton<DValueTableMng>.I.GetTowerInfo (E_D_TOWER_INFO.E_D_SNOWTOWER_UPGRADE_DIST);
		
		// Table speeds are in hundredths, so 150 gives a 1.5 delay.
		m_fShotDelay = HSingleton<DValueTableMng>.I.GetTowerInfo (E_D_TOWER_INFO.E_D_SNOWTOWER_ATT_SPEED) / 100f;
		fUpgradeDelay = HSingleton<DValueTableMng>.I.GetTowerInfo (E_D_TOWER_INFO.E_D_SNOWTOWER_UPGRADE_ATT_SPEED) / 100f;
		
		fStunTime = System.Convert.ToSingle(HSingleton<DValueTableMng>.I.GetSpecialInfo(E_D_SPECIALINFO.E_D_FROGGERSTUNTIME));

		base.Awake ();
	}

	// Use this for initialization
	void Start () {

		// Parses the fifth character of the great-grandparent's name as a one-digit depth offset;
		// it throws if that name is too short or the character is not a digit, and it must run
		// before the reparenting below changes this chain.
		int offsetdepthcal = int.Parse(this.transform.parent.parent.parent.name.Substring(4,1));

		m_TowerSprite.width = nSpriteRadius * 2;
		m_TowerSprite.height = nSpriteRadius * 2;
		m_TowerSprite.depth += offsetdepthcal;

		// vCenterPosVec is read after reparenting, so it is in TowerOffsetTrans space, then
		// shifted 25 right and 25 down; the missiles are created afterwards at that center.
		transform.parent.parent = HSingleton<DCurStageMng>.I.TowerOffsetTrans;
		vCenterPosVec = transform.parent.localPosition;
		vCenterPosVec.x += 25;
		vCenterPosVec.y -= 25;

		vCurRotValue = m_TowerSprite.transform.localEulerAngles;

		UpgradeMoney = HSingleton<DValueTableMng>.I.GetTowerInfo (E_D_TOWER_INFO.E_D_SNOWTOWER_UPGRADE1_MONEY);


		ChangeScene ("DFroggerStandState");

		// Ten slots hold five paired shots before a missile is reused.
		for (int i=0; i<10; i++) {
			CreateMissile(i);
		}

		base.Start ();
	}

	void Update () {

		// Adds monsters that enter range and drops those that leave; each Contains scans the whole
		// list.
		for (int i =0; i<HSingleton<DCurStageMng>.I.MonsterList.Count; i++) {
			if(DMath.CircleToCircle(vCenterPosVec, nAttackDistance,HSingleton<DCurStageMng>.I.MonsterList[i].getCenPos(),HSingleton<DCurStageMng>.I.MonsterList[i].fRadius))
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
		// Runs backwards, so a removal skips no entry.
		for (int i = m_TransList.Count - 1; i >= 0; i--) {
			
			if(m_TransList[i] == null)
			{
				m_TransList.RemoveAt(i);
			}
			else if(!m_TransList[i].transform.parent.gameObject.activeInHierarchy)
			{
				m_TransList.RemoveAt(i);
			}
		}
		
		base.Update ();
	}
	void OnDestroy()
	{
		// Hands each pooled missile's parent back through DestroyPrefab; MissileList is null
		// afterwards.
		for (int i=0; i<MissileList.Count; i++) {
			HSingleton<HPrefabMng>.I.DestroyPrefab(MissileList[i].transform.parent.gameObject);
		}
		
		MissileList.Clear ();
		MissileList = null;
		
		if (HasteGame != null) {
			HasteGame.SetActive(false);
		}
		HasteGame = null;
	}

	void CreateMissile(int idx)
	{
		// Even slots load the L prefab, odd slots the R one; with paired calls from slot 0, as the
		// shot states make, the aimed missile takes an L slot and the opposite one an R slot.
		if (idx % 2 == 0) {
			MissileList.Add(HSingleton<HPrefabMng>.I.CreatePrefab ("4_MissileOffset", E_H_RESOURCELOAD.E_4_GameScene, "4_Missile/"+sMissileName+"L", vCenterPosVec, Vector3.one, transform.parent.name+sMissileName+idx).transform.FindChild("MotionState").GetComponent<DSnowMissileStateControl>());
		}
		else
		{
			MissileList.Add(HSingleton<HPrefabMng>.I.CreatePrefab ("4_MissileOffset", E_H_RESOURCELOAD.E_4_GameScene, "4_Missile/"+sMissileName+"R", vCenterPosVec, Vector3.one, transform.parent.name+sMissileName+idx).transform.FindChild("MotionState").GetComponent<DSnowMissileStateControl>());
		}
	}
	
	public void SetMissile(float fAngle)
	{
		// Clears any earlier target; the angle arrives in degrees and is stored in radians.
		MissileList [nMissileCount].m_TargetTrans = null;
		MissileList[nMissileCount].transform.parent.localPosition = vCenterPosVec;
		MissileList [nMissileCount].MoveAngle = fAngle * Mathf.Deg2Rad;
		MissileList [nMissileCount].fMoveTimeCheck = DGameTimer.I.DefaultGameTime;
		MissileList [nMissileCount].SetMissileSetting (nTowerBaseAttackDamage);
		MissileList [nMissileCount].fSlowDelay = fStunTime;
		
		nMissileCount++;
		
		// Ring wrap: after slot 9 the next shot uses slot 0.
		if (nMissileCount >= MissileList.Count) {
			nMissileCount = 0;
		}
	}
}
