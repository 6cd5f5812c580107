/*
 * Holds the laser tower controller plus its forced-target aim state and upgrade state. The
 * controller loads stats from the value table and parents itself under the stage's tower layer.
 * Each frame it keeps m_TransList in step with the monsters inside its attack circle. It owns up
 * to three beams, one per level. The aim state points beam 0 at the forced target while that
 * target stays in range. The upgrade state charges for a level, adds a beam and reconfigures all
 * beams before returning to stand.
 */
using UnityEngine;
using System.Collections.Generic;


#region Tower Action State
#region Stand State
public class DLaserSkullStateControl : DTowerBaseController
{
    /// <summary>
    /// Holds one beam slot per level. Slot n is filled by CreateMissile while nUpgradeCount is n,
    /// so slots above the current level stay null.
    /// </summary>
    public DLaserMissileStateControl[] MissileArray = new DLaserMissileStateControl[3];
    
    void Awake()
    {
        nMissileCount   = 0;
        nUpgradeCount   = 0;
        UpgradUIInfo.cMng = this;     

        nTowerBaseAttackDamage  = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_LASERTOWER_ATT);
        nTowerUpgradeDamage     = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_LASERTOWER_UPGRADE_ATT);
        nAttackDistance         = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_LASERTOWER_DIST);
        nAttackUpgradeDistance  = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_LASERTOWER_UPGRADE_DIST);        
        // Attack speed is stored in hundredths: a table value of 150 gives a delay of 1.5.
        m_fShotDelay            = (float)HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_LASERTOWER_ATT_SPEED) / 100.0f;
        fUpgradeDelay           = (float)HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_LASERTOWER_UPGRADE_ATT_SPEED) / 100.0f;
        base.Awake();
    }

    void Start()
    {
        int nLandIdx;
        // The fifth character of the great-grandparent's name must be a single digit, or int.Parse
        // throws. That digit raises the sprite depth, so a 3 adds 3.
        nLandIdx            = int.Parse(transform.parent.parent.parent.name.Substring(4, 1));
        m_TowerSprite.width = nSpriteRadius * 2;
        m_TowerSprite.height = nSpriteRadius * 2;
        m_TowerSprite.depth = m_TowerSprite.depth + nLandIdx;

        // Reparents the tower root before its localPosition is read, so the center is measured in
        // TowerOffsetTrans space. The center is then shifted by (25, -25), the same offset
        // CreateMissile gives each beam.
        transform.parent.parent = HSingleton<DCurStageMng>.I.TowerOffsetTrans;

        vCenterPosVec = transform.parent.localPosition;
        vCenterPosVec.x += 25.0f;
        vCenterPosVec.y -= 25.0f;

        ChangeScene("DLaserSkullStandState");
        UpgradeMoney = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_LASERTOWER_UPGRADE1_MONEY);

        // Start runs at level 0, so this fills slot 0. Only beam 0 is configured here; the upgrade
        // state configures every beam.
        CreateMissile();

        MissileArray[0].SetMissileSetting(nTowerBaseAttackDamage);
        MissileArray[0].AttackDelaySetting(m_fShotDelay);

        base.Start();
    }

    void Update()
    {
        #region Target Check
        // Adds each monster whose circle overlaps the attack circle and removes those that have
        // left, so m_TransList holds no duplicates.
        for (int n = 0; n < HSingleton<DCurStageMng>.I.MonsterList.Count; n++)
        {
            if (DMath.CircleToCircle(vCenterPosVec, nAttackDistance, HSingleton<DCurStageMng>.I.MonsterList[n].getCenPos(), HSingleton<DCurStageMng>.I.MonsterList[n].fRadius))
            {
                if (!m_TransList.Contains(HSingleton<DCurStageMng>.I.MonsterList[n]))
                {
                    m_TransList.Add(HSingleton<DCurStageMng>.I.MonsterList[n]);
                }
            }
            else
            {
                if (m_TransList.Contains(HSingleton<DCurStageMng>.I.MonsterList[n]))
                {
                    m_TransList.Remove(HSingleton<DCurStageMng>.I.MonsterList[n]);
                }
            }
        }

        // Walks backwards so that RemoveAt skips no entry. It drops destroyed targets and targets
        // whose parent is inactive.
        for (int n = m_TransList.Count - 1; n >= 0; n--)
        {
            if (m_TransList[n] == null || m_TransList[n].transform.parent.gameObject.activeInHierarchy == false)
            {
                m_TransList.RemoveAt(n);
            }
        }
        #endregion
               
        // This loop updates the attack speed of every beam that exists at the current level.
        for (int n = 0; n < nUpgradeCount + 1; n++)
        {
            MissileArray[n].SetAttSpd(nSkillSpeedUp, nUpgradeCount + 1);
        }

        base.Update();
    }

    void OnDestroy()
    {
        for(int i = 0; i < MissileArray.Length; i++)
        {
            // Slots above the current level were never created, hence the null check.
            if (MissileArray[i] != null)
            {
                HSingleton<HPrefabMng>.I.DestroyPrefab(MissileArray[i].transform.parent.gameObject);
            }
        }

        if (HasteGame != null)
        {
            HasteGame.SetActive(false);
        }
        HasteGame = null;
    }
    
    public void CreateMissile()
    {
        Vector3 vSpriteSize = new Vector3(1.0f, 1.0f, 1.0f);
        // Spawns the beam under the tower root's name with a level-indexed name and keeps its
        // MotionState controller. nUpgradeCount must be 0 to 2 to fit the three slots.
        MissileArray[nUpgradeCount] = HSingleton<HPrefabMng>.I.CreatePrefab(transform.parent.name, E_H_RESOURCELOAD.E_4_GameScene, "4_Missile/DLaserMissilePrefab", new Vector3(25.0f, -25.0f, 0.0f), vSpriteSize, transform.parent.name + "DLaserMissilePrefab" + nUpgradeCount).transform.FindChild("MotionState").GetComponent<DLaserMissileStateControl>();
    }
}
#endregion

#region Monster Aim State
/// <summary>
/// Aim state used while the stage's forced target is within range. Beam 0 fires at that target and
/// the other beams are cleared.
/// </summary>
public class DLaserSkullTargetAimState : DState
{
    private DLaserSkullStateControl cController;

    /// <summary>
    /// Holds the forced target captured on Enter; a change of target ends this state.
    /// </summary>
    private DObjectState BasicTowerObj;

    void Start()
    {
        if (cController == null)
        {
            cController = GetComponent<DLaserSkullStateControl>();
        }
        return;
    }

    public override void Enter()
    {
        if (cController == null)
        {
            cController = GetComponent<DLaserSkullStateControl>();
        }

        BasicTowerObj = HSingleton<DCurStageMng>.I.CompulsionTargetObj;        
        cController.AnimationPlay("Attack");
    }

    public override void Execute(float dt)
    {
        // Returns to stand when the forced target is cleared or replaced, and clears every active
        // beam's target.
        if (HSingleton<DCurStageMng>.I.CompulsionTargetObj == null || BasicTowerObj != HSingleton<DCurStageMng>.I.CompulsionTargetObj)
        {
            cController.ChangeScene("DLaserSkullStandState");
            for (int n = 0; n < cController.nUpgradeCount + 1; n++)
            {
                cController.MissileArray[n].m_TargetTrans = null;
            }
            return;
        }

        if (DMath.CircleToCircle(cController.vCenterPosVec, cController.nAttackDistance, HSingleton<DCurStageMng>.I.CompulsionTargetObj.getCenPos(), HSingleton<DCurStageMng>.I.CompulsionTargetObj.fRadius))
        {            
            // Only beam 0 locks onto the forced target; beams 1 and up get null, so an upgraded
            // tower hits it with a single beam.
            for (int n = 0; n < cController.nUpgradeCount + 1; n++)
            {
                if(n == 0)
                {
                    cController.MissileArray[n].m_TargetTrans = HSingleton<DCurStageMng>.I.CompulsionTargetObj;
                }
                else
                {
                    cController.MissileArray[n].m_TargetTrans = null;
                }
            }
        }
        else
        {
            cController.ChangeScene("DLaserSkullStandState");
            for (int n = 0; n < cController.nUpgradeCount + 1; n++)
            {
                cController.MissileArray[n].m_TargetTrans = null;
            }
        }
    }

    public override void Exit()
    {
        return;
    }

    public override string ClassName()
    {
        return "DLaserSkullTargetAimState";
    }
}
#endregion
#region Upgrade State
public class DLaserSkullUpgradeState : DState
{
    private DLaserSkullStateControl cController;

    void Start()
    {
        cController = GetComponent<DLaserSkullStateControl>();
        return;
    }

    public override void Enter()
    {
        if (cController == null)
        {
            cController = GetComponent<DLaserSkullStateControl>();
        }

        // The cost is charged only once the game has started. Before that, the upgrade is free and
        // the max-level mission count is not raised.
        if (HSingleton<DCurStageMng>.I.bIsGameStart == true)
        {
            HSingleton<DCurStageMng>.I.nMoney -= cController.UpgradeMoney;
        }
        
        // Every later upgrade costs the second-tier price, so this value is set on the first
        // upgrade and rewritten unchanged on the second.
        cController.UpgradeMoney = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_LASERTOWER_UPGRADE2_MONEY);        
        // The count rises before CreateMissile, so the new beam lands in the next slot: the first
        // upgrade fills slot 1 and the second fills slot 2.
        cController.nUpgradeCount++;
        cController.nAttackDistance += cController.nAttackUpgradeDistance;        
        cController.nTowerBaseAttackDamage += cController.nTowerUpgradeDamage;
        // Each level shortens the delay by fUpgradeDelay; for example, 1.5 minus 0.2 gives 1.3.
        cController.m_fShotDelay -= cController.fUpgradeDelay;
        cController.CreateMissile();

        // This loop covers indices 0 to nUpgradeCount, so the beam just added is configured too.
        for (int n = 0; n < cController.nUpgradeCount + 1; n++)
        {
            cController.MissileArray[n].SetMissileSetting(cController.nTowerBaseAttackDamage);            
            cController.MissileArray[n].AttackDelaySetting(cController.m_fShotDelay);
        }

        // Sprite names run one above the level: nUpgradeCount 1 uses the base name plus "2".
        cController.m_TowerSprite.spriteName = cController.sTowerSpriteName + (cController.nUpgradeCount + 1);
        cController.UpgradUIInfo.UpgradTower();
        cController.ChangeScene("DLaserSkullStandState");
        
        if(cController.nUpgradeCount == 2 && HSingleton<DCurStageMng>.I.bIsGameStart == true)
        {
            HSingleton<DCurStageMng>.I.TowerBuildMissionDic["LaserSkull_Max"]++;
        }
    }

    public override void Execute(float dt)
    {
    }

    public override void Exit()
    {
        return;
    }

    public override string ClassName()
    {
        return "DLaserSkullUpgradeState";
    }
}
#endregion
#endregion
