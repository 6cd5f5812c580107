/*
 * Controller for the DragoLarva tower. Awake loads the base stats from the value table before the
 * base Awake runs. Start sizes and layers the sprite, enters the stand state, reparents the tower,
 * fixes its center point and spawns the one missile that every shot reuses. Update rebuilds
 * m_TransList, the monsters inside the attack circle that the stand and shot states read.
 * SetMissile retargets that missile when a shot state fires, and OnDestroy releases it and hides
 * the haste effect.
 */
using UnityEngine;

public class DDragoLarvaStateControl : DTowerBaseController
{
    public DMissileBaseController MissileGame;

    private void Awake()
    {
        nMissileCount = 0;
        nUpgradeCount = 0;

        UpgradUIInfo.cMng = this;

        nTowerBaseAttackDamage
            = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_SUNTOWER_ATT);
        nTowerUpgradeDamage
            = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_SUNTOWER_UPGRADE_ATT);
        nAttackDistance
            = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_SUNTOWER_DIST);
        nAttackUpgradeDistance
            = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_SUNTOWER_UPGRADE_DIST);

        // Table speeds are stored in hundredths, so a value of 150 becomes a 1.5 delay.
        m_fShotDelay
            = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_SUNTOWER_ATT_SPEED) / 100.0f;
        
        fUpgradeDelay
            = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_SUNTOWER_UPGRADE_ATT_SPEED) / 100.0f;

        // Called last so the stats are already set when the base Awake runs.
        base.Awake();
    }

    private void Start()
    {
        // Reads the single character at index 4 of the great-grandparent's name. That name needs
        // at least five characters with a digit there, or Substring or int.Parse throws. The digit
        // is read before the reparenting below changes this hierarchy.
        int idx = int.Parse(transform.parent.parent.parent.name.Substring(4, 1));

        m_TowerSprite.width = nSpriteRadius * 2;
        m_TowerSprite.height = nSpriteRadius * 2;
        m_TowerSprite.depth += idx;

        ChangeScene("DDragoLarvaStandState");

        // 생성된 타워 포지션 부모 설정(타워 카운트에 따라 필드, 적, 타워 생성 오브젝트 부모설정)
        transform.parent.parent = HSingleton<DCurStageMng>.I.TowerOffsetTrans;

        UpgradeMoney = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_SUNTOWER_UPGRADE1_MONEY);

        // The center is the parent's local position shifted 25 right and 25 down, so (100, 200)
        // becomes (125, 175). Range checks and the missile spawn use it, so it must be set before
        // CreateMissile.
        vCenterPosVec = transform.parent.localPosition;
        vCenterPosVec.x += 25.0f;
        vCenterPosVec.y -= 25.0f;

        CreateMissile();

        base.Start();
    }

    private void Update()
    {
        // Adds monsters that enter the attack circle and removes those that leave it. The Contains
        // check keeps each monster in the list only once.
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
            // The first loop visits only monsters still in the stage list, so this pass is what
            // drops entries that were destroyed or whose parent object was deactivated.
            if (m_TransList[i] == null || !m_TransList[i].transform.parent.gameObject.activeInHierarchy)
            {
                m_TransList.RemoveAt(i);
            }
        }

        base.Update();
    }

    private void CreateMissile()
    {
        // FindChild returns null when no child is named MotionState, and the GetComponent call
        // then throws.
        MissileGame = HSingleton<HPrefabMng>.I.CreatePrefab("4_MissileOffset",
                                                            E_H_RESOURCELOAD.E_4_GameScene,
                                                            "4_Missile/" + sMissileName,
                                                            vCenterPosVec,
                                                            Vector3.one,
                                                            transform.parent.name + sMissileName).transform.FindChild("MotionState").GetComponent<DMissileBaseController>();
    }

    public void SetMissile(DObjectState TargetObj)
    {
        MissileGame.m_TargetTrans = TargetObj;
        // The radius follows the tower's current attack distance, so upgrades take effect from the
        // next shot.
        MissileGame.nAttackRadius = nAttackDistance;
        MissileGame.SetMissileSetting(nTowerBaseAttackDamage);
    }

    private void OnDestroy()
    {
        // Releases the missile prefab so it does not outlive the tower.
        HSingleton<HPrefabMng>.I.DestroyPrefab(MissileGame.transform.parent.gameObject);
        MissileGame = null;

        if (HasteGame != null)
        {
            HasteGame.SetActive(false);
        }
        HasteGame = null;
    }
}
