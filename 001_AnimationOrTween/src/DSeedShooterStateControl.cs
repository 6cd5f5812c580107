/*
 * Runs one seed tower. Awake loads its damage, range and shot delay from the value table. Start
 * lays out the sprite, moves the tower under TowerOffsetTrans, derives its centre and fills a pool
 * of five missiles. Each Update refreshes m_TransList, the monsters inside the attack circle,
 * before the base update. The state classes call SetMissile, which hands out pooled missiles in
 * turn, and OnDestroy releases the pool and hides the haste effect.
 */
using System.Collections.Generic;
using UnityEngine;

public class DSeedShooterStateControl : DTowerBaseController
{
    //! Common Variables
    //========================
    public Vector3 vCurRotValue;
    /// <summary>
    /// Fixed pool of missiles from Start. nMissileCount is the index of the missile the next
    /// SetMissile uses.
    /// </summary>
    public List<DMissileBaseController> MissileList;
    //========================

    //! Component Functions
    //========================
    void Awake()
    {
        MissileList = new List<DMissileBaseController>();

        nMissileCount = 0;
        nUpgradeCount = 0;

        UpgradUIInfo.cMng = this;

        nTowerBaseAttackDamage = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_BASICTOWER_ATT);
        nTowerUpgradeDamage = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_BASICTOWER_UPGRADE_ATT);

        nAttackDistance = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_BASICTOWER_DIST);
        nAttackUpgradeDistance = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_BASICTOWER_UPGRADE_DIST);

        // The table stores attack speed times 100; an entry of 120 gives 1.2.
        m_fShotDelay = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_BASICTOWER_ATT_SPEED) / 100.0f;
        fUpgradeDelay = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_BASICTOWER_UPGRADE_ATT_SPEED) / 100.0f;

        base.Awake();
    }
	
	new void Start ()
    {
        // Takes the digit at index 4 of the great-grandparent's name as a depth offset. It is read
        // before the reparenting below changes that ancestor, and int.Parse throws on a non-digit.
        int nSceneOrder = int.Parse(transform.parent.parent.parent.name.Substring(4, 1));

        m_TowerSprite.width = nSpriteRadius * 2;
        m_TowerSprite.height = nSpriteRadius * 2;
        m_TowerSprite.depth += nSceneOrder;

        transform.parent.parent = HSingleton<DCurStageMng>.I.TowerOffsetTrans;

        // Read after the move. Assigning Transform.parent keeps world position, so this value is
        // in TowerOffsetTrans space; the +25/-25 shift gives the range and launch centre.
        vCenterPosVec = transform.parent.localPosition;
        vCenterPosVec.x += 25;
        vCenterPosVec.y -= 25;

        vCurRotValue = m_TowerSprite.transform.localEulerAngles;

        UpgradeMoney = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_BASICTOWER_UPGRADE1_MONEY);
        ChangeScene("DSeedShooterStandState");
        // Builds the five-missile pool. Each missile's name gets its index, so the five names
        // differ.
        for (int i = 0; i < 5; i++)
        {
            CreateMissile(i);
        }
        base.Start();
    }

    void Update()
    {
        // Adds each overlapping monster once and drops each one that has left the circle.
        for (int i = 0; i < HSingleton<DCurStageMng>.I.MonsterList.Count; i++)
        {
            if (DMath.CircleToCircle(vCenterPosVec, nAttackDistance, HSingleton<DCurStageMng>.I.MonsterList[i].getCenPos(), HSingleton<DCurStageMng>.I.MonsterList[i].fRadius))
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

        // Runs backwards so RemoveAt does not skip the next element. Drops null monsters and those
        // whose parent object is inactive.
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
        // When HSingleton<HPrefabMng>.I is null, the missiles are not released, but the list is
        // still cleared below.
        if (HSingleton<HPrefabMng>.I != null)
        {
            for (int i = 0; i < MissileList.Count; i++)
            {
                HSingleton<HPrefabMng>.I.DestroyPrefab(MissileList[i].transform.parent.gameObject);
            }
        }
        
        if (HasteGame != null)
        {
            HasteGame.SetActive(false);
        }
        HasteGame = null;

        MissileList.Clear();
        MissileList = null;
    }
    //========================

    //! member Functions
    //========================
    void CreateMissile(int idx)
    {
        MissileList.Add(HSingleton<HPrefabMng>.I.CreatePrefab("4_MissileOffset", E_H_RESOURCELOAD.E_4_GameScene, "4_Missile/" + sMissileName, vCenterPosVec, Vector3.one, transform.parent.name + sMissileName + idx, string.Empty).transform.FindChild("MotionState").GetComponent<DMissileBaseController>());
    }
    public void SetMissile(DObjectState TargetObj)
    {
        MissileList[nMissileCount].m_TargetTrans = TargetObj;
        // Each shot moves the chosen missile back to the tower centre before it is set up.
        MissileList[nMissileCount].transform.parent.localPosition = vCenterPosVec;
        MissileList[nMissileCount].SetMissileSetting(nTowerBaseAttackDamage);

        // Round-robin over the pool: with five missiles, indices go 0 to 4, and the sixth call
        // reuses missile 0.
        nMissileCount++;
        if (nMissileCount >= MissileList.Count)
        {
            nMissileCount = 0;
        }
    }
    //========================
}
