/*
 * Runs an arrow tower that fires from a pool of ten reusable arrow objects. Awake loads its stats
 * from the value table. Start places the tower, computes its centre, enters the stand state and
 * then creates the pool. Each frame, Update keeps m_TransList in step with the monsters in range.
 * The shot states call SetMissile once per arrow, and it launches the next pooled arrow in turn.
 * OnDestroy destroys every pooled arrow.
 */
using UnityEngine;
using System.Collections.Generic;

public class DThundererStateControl : DTowerBaseController
{	
    public Vector3 vCurRotValue = Vector3.zero;
    /// <summary>
    /// The pool is filled in Start. nMissileCount is the index of the next arrow to launch.
    /// </summary>
    public List<DArrowMissileStateControl> MissileList = null;

    void Awake()
    {
        MissileList = new List<DArrowMissileStateControl>();
        nMissileCount = 0;
        nUpgradeCount = 0;
        UpgradUIInfo.cMng = this;
		
        nTowerBaseAttackDamage = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_ARROWTOWER_ATT);
        nTowerUpgradeDamage = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_ARROWTOWER_UPGRADE_ATT);
        nAttackDistance = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_ARROWTOWER_DIST);
        nAttackUpgradeDistance = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_ARROWTOWER_UPGRADE_DIST);
        // Dividing by 100 turns a stored 120 into a 1.2 delay. The upgrade step uses the same
        // scale, so it can be subtracted directly.
        m_fShotDelay = (float)HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_ARROWTOWER_ATT_SPEED) / 100;
        fUpgradeDelay = (float)HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_ARROWTOWER_UPGRADE_ATT_SPEED) / 100;
        base.Awake();
    }

	// Use this for initialization
	void Start () 
	{
		// The digit at index 4 of the great-grandparent's name is added to the sprite depth. A '2'
		// there adds 2, and a non-digit makes int.Parse throw.
		int zIndex = int.Parse(transform.parent.parent.parent.name.Substring(4,1));
		m_TowerSprite.width = nSpriteRadius * 2;
        m_TowerSprite.height = nSpriteRadius * 2;
		m_TowerSprite.depth += zIndex;

        transform.parent.parent = HSingleton<DCurStageMng>.I.TowerOffsetTrans;
		// The centre is the parent's local position moved by (+25, -25). Every arrow is spawned
		// and reset to this point.
		vCenterPosVec = transform.parent.localPosition;
		vCenterPosVec.x += 25;
		vCenterPosVec.y -= 25;	
        vCurRotValue = m_TowerSprite.transform.localEulerAngles;

        UpgradeMoney = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_ARROWTOWER_UPGRADE1_MONEY);
		ChangeScene("DThundererStandState");
		
		// Ten arrows are created once. After the tenth launch, SetMissile reuses the first arrow
		// even if it is still in flight.
		for(int i = 0; i < 10; i++)
		{
			CreateMissile(i);
		}
		base.Start();
	}

    // Update is called once per frame
    void Update()
    {
        // Adds each monster whose circle overlaps the attack circle, once, and removes each that
        // no longer overlaps.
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

        // Runs backwards, so a RemoveAt skips no entry.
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
        // Destroys the parent prefab of every pooled arrow, then clears the list and drops it.
        for (int i = 0; i < MissileList.Count; i++)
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
        // Each arrow is created under the object named "4_MissileOffset" at the tower centre. Its
        // name ends with the pool index, which keeps the ten names distinct.
        MissileList.Add(HSingleton<HPrefabMng>.I.CreatePrefab("4_MissileOffset", E_H_RESOURCELOAD.E_4_GameScene, "4_Missile/" + sMissileName, vCenterPosVec, Vector3.one, transform.parent.name + sMissileName + idx).transform.FindChild("MotionState").GetComponent<DArrowMissileStateControl>());
    }
	/// <summary>
	/// Launches the next pooled arrow from the centre along fAngle, which is converted from degrees
	/// to radians, with no homing target. Its move timer is reset and it carries the current base
	/// damage.
	/// </summary>
	public void SetMissile(float fAngle)
	{
		MissileList[nMissileCount].m_TargetTrans = null;
		MissileList[nMissileCount].transform.parent.localPosition = vCenterPosVec;
		MissileList[nMissileCount].MoveAngle = fAngle * Mathf.Deg2Rad;
		MissileList[nMissileCount].fMoveTimeCheck = DGameTimer.I.DefaultGameTime;
		MissileList[nMissileCount].SetMissileSetting(nTowerBaseAttackDamage);
        
		// The index wraps to 0 after the last arrow, so the launches run 0, 1, …, 9, 0 and so on.
		nMissileCount++;
		if(nMissileCount >= MissileList.Count)
		{
			nMissileCount = 0;
		}
	}
}
