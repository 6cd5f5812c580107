/*
 * Controller for the MudShooter tower. Awake loads the stats before the base Awake runs. Start
 * sizes and layers the sprite, enters the stand state, reparents the tower, fixes its center,
 * reads the slow duration from the special-info table and spawns a pool of three missiles. Update
 * keeps m_TransList, the monsters inside the attack circle, current each frame. SetMissile hands
 * each shot to the next missile in the pool, and OnDestroy releases all pooled missiles.
 */
using UnityEngine;
using System.Collections.Generic;

public class DMudShooterStateControl : DTowerBaseController
{
    /// <summary>
    /// Slow duration given to each missile when it fires; the upgrade state adds one to it per
    /// upgrade.
    /// </summary>
    public float fSlowTime;

    /// <summary>
    /// Missile pool, filled in Start and cycled through by SetMissile using nMissileCount.
    /// </summary>
    public List<DMissileBaseController> MissileList;
    private void Awake()
    {
        MissileList = new List<DMissileBaseController>();

        nMissileCount = 0;
        nUpgradeCount = 0;

        UpgradUIInfo.cMng = this;

        nTowerBaseAttackDamage
            = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_SHITTOWER_ATT);
        nTowerUpgradeDamage
            = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_SHITTOWER_UPGRADE_ATT);
        nAttackDistance
            = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_SHITTOWER_DIST);
        nAttackUpgradeDistance
            = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_SHITTOWER_UPGRADE_DIST);

        // Table speeds are stored in hundredths, so a value of 150 becomes a 1.5 delay.
        m_fShotDelay
            = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_SHITTOWER_ATT_SPEED) / 100.0f;
        
        fUpgradeDelay
            = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_SHITTOWER_UPGRADE_ATT_SPEED) / 100.0f;

        base.Awake();
    }

    private void Start()
    {
        // Reads the single character at index 4 of the great-grandparent's name, which must hold a
        // digit there or this throws. It is read before the reparenting below changes that
        // hierarchy.
        int idx = int.Parse(transform.parent.parent.parent.name.Substring(4, 1));

        m_TowerSprite.width  = nSpriteRadius * 2;
        m_TowerSprite.height = nSpriteRadius * 2;
        m_TowerSprite.depth += idx;

        ChangeScene("DMudShooterStandState");

        // 생성된 타워 포지션 부모 설정(타워 카운트에 따라 필드, 적, 타워 생성 오브젝트 부모설정)
        transform.parent.parent = HSingleton<DCurStageMng>.I.TowerOffsetTrans;

        UpgradeMoney = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_SHITTOWER_UPGRADE1_MONEY);

        // The center is the parent's local position shifted 25 right and 25 down, so (100, 200)
        // becomes (125, 175). It must be set before the missiles are spawned there.
        vCenterPosVec = transform.parent.localPosition;
        vCenterPosVec.x += 25.0f;
        vCenterPosVec.y -= 25.0f;

        fSlowTime 
            = System.Convert.ToSingle(HSingleton<DValueTableMng>.I.GetSpecialInfo(E_D_SPECIALINFO.E_D_MUDSHOOTERSLOWTIME));

        // Each missile's prefab name ends with its index, so the three names differ.
        for (int i = 0; i < 3; i++)
        {
            CreateMissile(i);
        }

        base.Start();
    }

    private void Update()
    {
        // Adds monsters that enter the attack circle and removes those that leave it, keeping each
        // monster in the list only once.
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
            // Monsters that left the stage list are never visited above, so this pass drops
            // entries that were destroyed or whose parent object was deactivated.
            if (m_TransList[i] == null || !m_TransList[i].transform.parent.gameObject.activeInHierarchy)
            {
                m_TransList.RemoveAt(i);
            }
        }

        base.Update();
    }

    private void CreateMissile(int idx)
    {
        // FindChild returns null when no child is named MotionState, and the GetComponent call
        // then throws.
        MissileList.Add(HSingleton<HPrefabMng>.I.CreatePrefab("4_MissileOffset",
                                                            E_H_RESOURCELOAD.E_4_GameScene,
                                                            "4_Missile/" + sMissileName,
                                                            vCenterPosVec,
                                                            Vector3.one,
                                                            transform.parent.name + sMissileName + idx).transform.FindChild("MotionState").GetComponent<DMissileBaseController>());
    }

    public void SetMissile(DObjectState TargetObj)
    {
        // Requires Start to have filled the pool. nMissileCount selects the next missile and
        // wraps, so with three missiles the shots go to 0, 1, 2, then 0 again.
        MissileList[nMissileCount].m_TargetTrans = TargetObj;
        // fSlowTime is read when the missile fires, so an upgrade applies from the next shot.
        MissileList[nMissileCount].fSlowDelay = fSlowTime;
        // Moves the pooled missile back to the tower's center, so every shot starts there wherever
        // that missile last was.
        MissileList[nMissileCount].transform.parent.localPosition = vCenterPosVec;
        MissileList[nMissileCount].SetMissileSetting(nTowerBaseAttackDamage);
        nMissileCount++;
        if (nMissileCount >= MissileList.Count)
        {
            nMissileCount = 0;
        }
    }

    private void OnDestroy()
    {
        // Every pooled missile prefab is released before the list is dropped.
        for (int i = 0; i < MissileList.Count; i++)
        {
            HSingleton<HPrefabMng>.I.DestroyPrefab(MissileList[i].transform.parent.gameObject);
        }

        MissileList.Clear();
        MissileList = null;

        if (HasteGame != null)
        {
            HasteGame.SetActive(false);
        }
        HasteGame = null;
    }
}
