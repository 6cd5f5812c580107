/*
 * Runs a tower that fires one reusable missile object. Awake loads its damage, range and shot
 * delay from the value table. Start reparents it under the stage's tower offset, works out its
 * centre, enters the stand state and creates the missile. Each frame, Update keeps m_TransList in
 * step with the monsters in range. The shot state calls SetMissile, which points that single
 * missile at a target and switches it to its hit state. The missile made in Start is destroyed in
 * OnDestroy.
 */
using UnityEngine;

public class DLaserSealStateControl : DTowerBaseController
{
	public DAirplaneMissileStateControl MissileGame;			// 미사일
    public Vector3 vCurRotValue = Vector3.zero;
    // Use this for initialization

    void Awake()
    {
        nMissileCount = 0;
        nUpgradeCount = 0;
        UpgradUIInfo.cMng = this;
        nTowerBaseAttackDamage = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_AIRPLANETOWER_ATT);
        nTowerUpgradeDamage = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_AIRPLANETOWER_UPGRADE_ATT);
        nAttackDistance = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_AIRPLANETOWER_DIST);
        nAttackUpgradeDistance = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_AIRPLANETOWER_UPGRADE_DIST);
        // The table value is divided by 100, so a stored 150 gives a 1.5 delay. The upgrade step
        // is scaled the same way, so the upgrade state can subtract one from the other.
        m_fShotDelay = (float)HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_AIRPLANETOWER_ATT_SPEED) / 100;
        fUpgradeDelay = (float)HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_AIRPLANETOWER_UPGRADE_ATT_SPEED) / 100;
        // base.Awake is called last, after these fields hold the table values.
        base.Awake();
    }

	// Use this for initialization
	void Start () 
	{
		// 그리는 레이어 순서
		int zIndex = int.Parse(transform.parent.parent.parent.name.Substring(4,1));
		// The sprite becomes a square with side nSpriteRadius * 2. The character at index 4 of the
		// great-grandparent's name is parsed as a digit and added to the depth, so a '3' there
		// raises the depth by 3. int.Parse throws if that character is not a digit.
		m_TowerSprite.width = nSpriteRadius * 2;
        m_TowerSprite.height = nSpriteRadius * 2;
		m_TowerSprite.depth += zIndex;

		transform.parent.parent = HSingleton<DCurStageMng>.I.TowerOffsetTrans;
		// The centre is the parent's local position shifted by (+25, -25), so (100, 200) becomes
		// (125, 175). CreateMissile spawns the missile at the same (25, -25) offset.
		vCenterPosVec = transform.parent.localPosition;
		vCenterPosVec.x += 25;
		vCenterPosVec.y -= 25;
		ChangeScene("DLaserSealStandState");
		
        // This is the first upgrade price. The upgrade state charges it and then replaces it with
        // the second-level price.
        UpgradeMoney = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_AIRPLANETOWER_UPGRADE1_MONEY);
		
		// Keeps the sprite's current euler angles so that SetMissile only has to replace the z
		// component.
		vCurRotValue = m_TowerSprite.transform.localEulerAngles;
		CreateMissile();
		base.Start();
	}

    // Update is called once per frame
    void Update()
    {
        // Adds each monster whose circle overlaps the attack circle and drops each one that no
        // longer overlaps, so each in-range monster is listed once.
        for (int i = 0; i < HSingleton<DCurStageMng>.I.MonsterList.Count; i++)
        {
            if (DMath.CircleToCircle(vCenterPosVec,
                nAttackDistance,
                HSingleton<DCurStageMng>.I.MonsterList[i].getCenPos(),
                HSingleton<DCurStageMng>.I.MonsterList[i].fRadius))
            {
                if (!m_TransList.Contains(HSingleton<DCurStageMng>.I.MonsterList[i]))
                {
                    m_TransList.Add(HSingleton<DCurStageMng>.I.MonsterList[i]);
                }
            }
            else
            {
                if (m_TransList.Contains(HSingleton<DCurStageMng>.I.MonsterList[i]))
                {
                    m_TransList.Remove(HSingleton<DCurStageMng>.I.MonsterList[i]);
                }
            }
        }

        // Entries that have left MonsterList are never range-tested above again. This pass removes
        // the destroyed ones and those whose parent object is inactive.
        for (int i = m_TransList.Count - 1; i >= 0; i--)
        {
            if (m_TransList[i] == null || !m_TransList[i].transform.parent.gameObject.activeInHierarchy)
            {
                m_TransList.RemoveAt(i);
            }
        }
        base.Update();
    }
    void OnDestroy()
    {
        // Destroys the parent prefab made in CreateMissile. HasteGame is only deactivated and its
        // reference cleared.
        HSingleton<HPrefabMng>.I.DestroyPrefab(MissileGame.transform.parent.gameObject);
        if (HasteGame != null)
        {
            HasteGame.SetActive(false);
        }
        HasteGame = null;
    }
    public void CreateMissile()
    {
        // Creates the missile under the object named after this tower's parent, at local (25,
        // -25), and keeps the controller on its MotionState child.
        MissileGame = HSingleton<HPrefabMng>.I.CreatePrefab(transform.parent.name, E_H_RESOURCELOAD.E_4_GameScene, "4_Missile/" + sMissileName, new Vector3(25,-25), Vector3.one, transform.parent.name + sMissileName).transform.FindChild("MotionState").GetComponent<DAirplaneMissileStateControl>();
    }

    public void UpgradeMissile()
    {
        MissileGame.UpgradeMissile();
    }

    /// <summary>
    /// Aims the single missile at TransObj and fires it. Atan2 on |y| gives 0 to 180 degrees, and a
    /// negative y maps that to 360 minus the angle, so the result spans 0 to 360. A target at (-10,
    /// -10) from the centre gives 135, then 225.
    /// </summary>
    public void SetMissile(DObjectState TransObj)
    {
        MissileGame.m_TargetTrans = TransObj;
        
        float x = TransObj.getCenPos().x - vCenterPosVec.x;
        float y = TransObj.getCenPos().y - vCenterPosVec.y;

        float angle = Mathf.Atan2(Mathf.Abs(y), x) * Mathf.Rad2Deg;

        if (y < 0)
        {
            angle = 360 - angle;
        }
        
        // Only z changes. The damage passed is the current base damage, which each upgrade raises.
        vCurRotValue.z = angle;
        MissileGame.SetRotation(vCurRotValue);
        MissileGame.SetMissileSetting(nTowerBaseAttackDamage);
        // The missile's state is switched last, after its target, rotation and damage are set.
        MissileGame.ChangeScene("DAirplaneMissileHitState");
    }
}
