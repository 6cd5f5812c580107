/*
 * Holds the star tower controller plus its forced-target aim, shot and upgrade states. The
 * controller builds a pool of five missiles once in Start and fires them one at a time in rotation
 * through SetMissile. The aim state restarts the shot timer and leaves the timing to
 * TowerShotDelayCheck. The shot state plays the attack, launches one missile at the forced target
 * when the animation ends, and returns to stand. The upgrade state charges for a level, raises the
 * stats and resumes the previous state.
 */
using UnityEngine;
using System.Collections.Generic;


#region Tower Action State
#region Stand State
public class DStarAngelStateControl : DTowerBaseController
{
    /// <summary>
    /// Holds the pool of five missiles built in Start; SetMissile reuses them in order.
    /// </summary>
    public List<DMissileBaseController>     MissileList;

    public UISpriteAnimation                StarAttackAnimation;
    public UISprite                         StarAttackSprite;

    void Awake()
    {
        // Created in Awake, so the list exists before Start fills it and before OnDestroy walks
        // it.
        MissileList     = new List<DMissileBaseController>();

        nMissileCount = 0;       
        nUpgradeCount = 0;

        UpgradUIInfo.cMng = this;

        nTowerBaseAttackDamage      = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_STARTOWER_ATT);
        nTowerUpgradeDamage         = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_STARTOWER_UPGRADE_ATT);
        nAttackDistance             = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_STARTOWER_DIST);
        nAttackUpgradeDistance      = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_STARTOWER_UPGRADE_DIST);     
        // Stored in hundredths: a table value of 200 gives a delay of 2.0.
        m_fShotDelay                = (float)HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_STARTOWER_ATT_SPEED) / 100.0f;
        fUpgradeDelay               = (float)HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_STARTOWER_UPGRADE_ATT_SPEED) / 100.0f;

        base.Awake();
    }

    void Start()
    {
        int nLandIdx;
        // Requires a single digit as the fifth character of the great-grandparent's name; the
        // sprite depth is raised by that digit.
        nLandIdx = int.Parse(transform.parent.parent.parent.name.Substring(4, 1));
        m_TowerSprite.width = nSpriteRadius * 2;
        m_TowerSprite.height = nSpriteRadius * 2;
        m_TowerSprite.depth = m_TowerSprite.depth + nLandIdx;
        ChangeScene("DStarAngelStandState");

        transform.parent.parent = HSingleton<DCurStageMng>.I.TowerOffsetTrans;

        UpgradeMoney    = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_STARTOWER_UPGRADE1_MONEY);
        // Read after the reparenting above, so the center is in TowerOffsetTrans space; it is then
        // shifted by (25, -25).
        vCenterPosVec = transform.parent.localPosition;
        vCenterPosVec.x += 25.0f;
        vCenterPosVec.y -= 25.0f;

        // Builds the whole pool now; upgrades add no missiles to this tower.
        for (int n = 0; n < 5; n++)
        {
            CreateMissile(n);
        }

        base.Start();
    }

    void Update()
    {
        // Keeps the range list in step with the monsters: those overlapping the attack circle are
        // added once, and those outside it are removed.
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

        // This drops targets that are null or whose parent is inactive, backwards so a RemoveAt
        // skips no entry.
        for (int n = m_TransList.Count - 1; n >= 0; n--)
        {
            if (m_TransList[n] == null || m_TransList[n].transform.parent.gameObject.activeInHierarchy == false)
            {
                m_TransList.RemoveAt(n);
            }
        }
        base.Update();
    }

    void OnDestroy()
    {
        for (int n = 0; n < MissileList.Count; n++)
        {
            HSingleton<HPrefabMng>.I.DestroyPrefab(MissileList[n].transform.parent.gameObject);
        }
        MissileList.Clear();
        MissileList = null;

        if (HasteGame != null)
        {
            HasteGame.SetActive(false);
        }
        HasteGame = null;
    }

    void CreateMissile(int idx)
    {
        Vector3 vSpriteSize = new Vector3(1.0f, 1.0f, 1.0f);
        // Spawns each missile at the tower center under the shared 4_MissileOffset parent, names
        // it by tower, missile name and index, and keeps its MotionState controller.
        MissileList.Add(HSingleton<HPrefabMng>.I.CreatePrefab("4_MissileOffset", E_H_RESOURCELOAD.E_4_GameScene, "4_Missile/" + sMissileName, vCenterPosVec, vSpriteSize, transform.parent.name + sMissileName + idx).transform.FindChild("MotionState").GetComponent<DMissileBaseController>());
    }

    public void SetMissile(DObjectState TargetObj, bool bIsTargetMonster)
    {
        // Works round-robin: nMissileCount picks the next pooled missile and wraps to 0 at the
        // pool size. With five missiles, the sixth shot reuses the first, resetting its target,
        // position and damage.
        MissileList[nMissileCount].m_TargetTrans = TargetObj;
        MissileList[nMissileCount].bTargetIsMonster = bIsTargetMonster;
        MissileList[nMissileCount].transform.parent.localPosition = vCenterPosVec;
        // Damage is read at fire time, so an upgrade affects only missiles fired after it.
        MissileList[nMissileCount].SetMissileSetting(nTowerBaseAttackDamage);

        nMissileCount++;
        if (nMissileCount >= MissileList.Count)
        {
            nMissileCount = 0;
        }
    }

    public void AttackEffectOn()
    {
        StarAttackAnimation.enabled = true;
        StarAttackSprite.enabled = true;
        // Reset restarts the effect animation from its first frame on every attack.
        StarAttackAnimation.Reset();
    }

    public void AttackEffectOff()
    {
        StarAttackAnimation.enabled = false;
        StarAttackSprite.enabled = false;
    }
}
#endregion

#region Monster Aim State
/// <summary>
/// Entered when the forced target is in range; Execute only calls TowerShotDelayCheck each frame.
/// </summary>
public class DStarAngelTargetAimState : DState
{
    private DStarAngelStateControl cController;

    private DObjectState BasicTowerObj;

    void Start()
    {
        if (cController == null)
        {
            cController = GetComponent<DStarAngelStateControl>();
        }
        return;
    }

    public override void Enter()
    {
        if (cController == null)
        {
            cController = GetComponent<DStarAngelStateControl>();
        }
        // Starts the shot timer at the current flow time, so the delay counts from entry into this
        // state.
        cController.m_fShotTimeCheck = DGameTimer.I.dFlowTime;
        cController.BasicTowerObj = HSingleton<DCurStageMng>.I.CompulsionTargetObj;
    }

    public override void Execute(float dt)
    {
        cController.TowerShotDelayCheck();
    }

    public override void Exit()
    {
        return;
    }

    public override string ClassName()
    {
        return "DStarAngelTargetAimState";
    }
}
#endregion

#region Monster Shot State
/// <summary>
/// Fires one missile at the forced target captured on Enter, once the attack animation finishes.
/// </summary>
public class DStarAngelTargetShotState : DState
{
    private DStarAngelStateControl cController;
    private DObjectState CompulsionTargetObj;

    void Start()
    {
        if (cController == null)
        {
            cController = GetComponent<DStarAngelStateControl>();
        }
        return;
    }

    public override void Enter()
    {
        if (cController == null)
        {
            cController = GetComponent<DStarAngelStateControl>();
        }
        cController.AnimationPlay("Attack");
        cController.AttackEffectOn();
        CompulsionTargetObj = HSingleton<DCurStageMng>.I.CompulsionTargetObj;
    }

    public override void Execute(float dt)
    {
        // A target that is cleared before the animation ends cancels the shot and returns the
        // tower to stand.
        if (CompulsionTargetObj == null)
        {
            cController.ChangeScene("DStarAngelStandState");
            return;
        }

        if (!cController.SpriteAnimation.isPlaying)
        {
            // The tag decides whether the missile treats its target as a monster.
            cController.SetMissile(CompulsionTargetObj, (CompulsionTargetObj.tag == "Monster"));
            cController.ChangeScene("DStarAngelStandState");
        }
    }

    public override void Exit()
    {
        return;
    }

    public override string ClassName()
    {
        return "DStarAngelTargetShotState";
    }
}
#endregion

#region Upgrade State
/// <summary>
/// Unlike the laser upgrade, this adds no missile; it changes only the stats, sprite and UI.
/// </summary>
public class DStarAngelUpgradeState : DState
{
    private DStarAngelStateControl cController;

    void Start()
    {
        cController = GetComponent<DStarAngelStateControl>();
        return;
    }

    public override void Enter()
    {
        if (cController == null)
        {
            cController = GetComponent<DStarAngelStateControl>();
        }

        // Charged only after the game has started.
        if (HSingleton<DCurStageMng>.I.bIsGameStart == true)
        {
            HSingleton<DCurStageMng>.I.nMoney -= cController.UpgradeMoney;    
        }

        cController.UpgradeMoney = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_STARTOWER_UPGRADE2_MONEY);     
        cController.nTowerBaseAttackDamage += cController.nTowerUpgradeDamage;
        cController.nAttackDistance += cController.nAttackUpgradeDistance;
        cController.m_fShotDelay -= cController.fUpgradeDelay;
        cController.nUpgradeCount++;
        cController.SetStandSprite();
        cController.UpgradUIInfo.UpgradTower();
        // Resumes whichever state was active before the upgrade, looked up by its class name.
        cController.ChangeScene(cController.cScenePrev.ClassName());

        // Counts the tower toward the max-level mission when it reaches level 2 during play.
        if(cController.nUpgradeCount == 2 && HSingleton<DCurStageMng>.I.bIsGameStart == true)
        {
            HSingleton<DCurStageMng>.I.TowerBuildMissionDic["StarAngel_Max"]++;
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
        return "DStarAngelUpgradeState";
    }
}
#endregion
#endregion
