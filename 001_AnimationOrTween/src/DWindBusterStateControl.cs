/*
 * Controls a WindBuster tower. Awake loads stats and slow time from the value table, Start sizes
 * and places it and builds a five-missile pool, and Update keeps m_TransList as the monsters
 * inside attack range. SetMissile launches the next pooled missile at a given target.
 * AttackEffectOn and AttackEffectOff switch the vane attack animation and its sprite together.
 */
using UnityEngine;
using System.Collections.Generic;

public class DWindBusterStateControl : DTowerBaseController {

	public Vector3 vCurRotValue;

	/// <summary>
	/// Copied into each missile's fSlowDelay; each upgrade adds 1.
	/// </summary>
	public float fSlowTime;

	public List<DVaneMissileStateControl> MissileList;

	public UISpriteAnimation VaneAttackAnimation;

	public UISprite VaneAttackSprite;

	void Awake()
	{
		MissileList = new List<DVaneMissileStateControl>();

		nMissileCount = 0;
		nUpgradeCount = 0;
		
		UpgradUIInfo.cMng = this;

		nTowerBaseAttackDamage = HSingleton<DValueTableMng>.I.GetTowerInfo (E_D_TOWER_INFO.E_D_VANETOWER_ATT);
		nTowerUpgradeDamage = HSingleton<DValueTableMng>.I.GetTowerInfo (E_D_TOWER_INFO.E_D_VANETOWER_UPGRADE_ATT);
		
		nAttackDistance = HSingleton<DValueTableMng>.I.GetTowerInfo (E_D_TOWER_INFO.E_D_VANETOWER_DIST);
		nAttackUpgradeDistance = HSingleton<DValueTableMng>.I.GetTowerInfo (E_D_TOWER_INFO.E_D_VANETOWER_UPGRADE_DIST);
		
		// Speeds are stored in hundredths, so a table value of 120 becomes a 1.2 delay.
		m_fShotDelay = HSingleton<DValueTableMng>.I.GetTowerInfo (E_D_TOWER_INFO.E_D_VANETOWER_ATT_SPEED) / 100f;
		fUpgradeDelay = HSingleton<DValueTableMng>.I.GetTowerInfo (E_D_TOWER_INFO.E_D_VANETOWER_UPGRADE_ATT_SPEED) / 100f;

		fSlowTime = System.Convert.ToSingle(HSingleton<DValueTableMng>.I.GetSpecialInfo(E_D_SPECIALINFO.E_D_VANESLOWTIME));

		base.Awake ();
	}

	// Use this for initialization
	void Start () {

		// Parses the fifth character of the great-grandparent's name as a one-digit depth offset;
		// it throws if the name is too short or that character is not a digit, and it must be read
		// before the reparenting below.
		int offsetdepthcal = int.Parse(this.transform.parent.parent.parent.name.Substring(4,1));

		m_TowerSprite.width = nSpriteRadius * 2;
		m_TowerSprite.height = nSpriteRadius * 2;
		m_TowerSprite.depth += offsetdepthcal;

		ChangeScene ("DWindBusterStandState");
		// vCenterPosVec is read after reparenting, so it is in TowerOffsetTrans space, then
		// shifted 25 right and 25 down before the missiles spawn there.
		transform.parent.parent = HSingleton<DCurStageMng>.I.TowerOffsetTrans;
		vCenterPosVec = transform.parent.localPosition;
		vCenterPosVec.x += 25;
		vCenterPosVec.y -= 25;

		UpgradeMoney = HSingleton<DValueTableMng>.I.GetTowerInfo (E_D_TOWER_INFO.E_D_VANETOWER_UPGRADE1_MONEY);
		vCurRotValue = m_TowerSprite.transform.localEulerAngles;

		// Five slots, one per shot, so the sixth shot reuses slot 0.
		for (int i=0; i<5; i++) {
			CreateMissile(i);
		}

		base.Start ();
	}

	void Update () {
		
		// Adds monsters that enter range and removes those that leave; each Contains scans the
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
		// Hands each pooled missile's parent back through DestroyPrefab before clearing the list.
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
		MissileList.Add(HSingleton<HPrefabMng>.I.CreatePrefab ("4_MissileOffset", E_H_RESOURCELOAD.E_4_GameScene, "4_Missile/"+sMissileName, vCenterPosVec, Vector3.one, transform.parent.name+sMissileName+idx).transform.FindChild("MotionState").GetComponent<DVaneMissileStateControl>());
	}

	public void SetMissile(DObjectState TargetObj)
	{
		// Only the compulsion target is handed to the missile as m_TargetTrans; any other target
		// gives null and serves only for the launch angle.
		if (TargetObj == HSingleton<DCurStageMng>.I.CompulsionTargetObj) {
			MissileList [nMissileCount].m_TargetTrans = HSingleton<DCurStageMng>.I.CompulsionTargetObj;
		} else {
			MissileList [nMissileCount].m_TargetTrans = null;
		}
		MissileList[nMissileCount].transform.parent.localPosition = vCenterPosVec;
		float X = TargetObj.getCenPos().x - vCenterPosVec.x;
		float Y = TargetObj.getCenPos().y - vCenterPosVec.y;
		// Kept in radians as Atan2 returns them, whereas the Frogger's SetMissile takes degrees.
		float Angle = Mathf.Atan2 (Y, X);
		
		MissileList [nMissileCount].MoveAngle = Angle;
		MissileList [nMissileCount].fSlowDelay = fSlowTime;
		MissileList [nMissileCount].fMoveTimeCheck = DGameTimer.I.DefaultGameTime;
		MissileList [nMissileCount].ShotReady ();
		// ShotReady runs before the damage is set on the missile.
		MissileList [nMissileCount].SetMissileSetting (nTowerBaseAttackDamage);

		nMissileCount++;

		// Ring wrap: after slot 4 comes slot 0.
		if (nMissileCount >= MissileList.Count) {
			nMissileCount = 0;
		}
	}

	public void AttackEffectOn()
	{
		VaneAttackAnimation.enabled = true;
		VaneAttackSprite.enabled = true;
		// Enables the animation and sprite together, then resets the animation.
		VaneAttackAnimation.Reset ();
	}

	public void AttackEffectOff()
	{
		VaneAttackAnimation.enabled = false;
		VaneAttackSprite.enabled = false;
	}
}
