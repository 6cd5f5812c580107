/*
 * Sets up the light tower and keeps its list of monsters in range. Awake reads damage, range, shot
 * delay and their upgrade steps from the tower table. Start places the sprite and centre, enters
 * the stand state and creates the single beam, handing it the damage and hit delay. Each Update
 * rebuilds m_TransList from the stage's monster list and passes the haste factor to the beam; the
 * states read m_TransList to pick targets.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Controller for the light tower: one beam that keeps hitting its target. Every beam hit adds to
/// nChargeCount, and at nMaxChargeCount the tower fires a charged blast that hits everything the
/// wide beam touches.
/// </summary>
public class DSalamanderStateControl : DTowerBaseController
{
    public DLightMissileStateControl MissileGame;

    // Raised by the beam's hit state; the shot states reset it.
    public int nChargeCount;
    public int nMaxChargeCount = 5;

    void Awake()
    {
        nMissileCount   = 0;
        nUpgradeCount   = 0;
        nChargeCount    = 0;
        UpgradUIInfo.cMng = this;

        nTowerBaseAttackDamage  = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_LIGHTTOWER_ATT);
        nTowerUpgradeDamage     = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_LIGHTTOWER_UPGRADE_ATT);
        nAttackDistance         = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_LIGHTTOWER_DIST);
        nAttackUpgradeDistance  = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_LIGHTTOWER_UPGRADE_DIST);
        // The table stores delays in hundredths, so 150 becomes 1.5.
        m_fShotDelay            = (float)HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_LIGHTTOWER_ATT_SPEED) / 100.0f;
        fUpgradeDelay           = (float)HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_LIGHTTOWER_UPGRADE_ATT_SPEED) / 100.0f;
        base.Awake();
    }

    void Start()
    {
        int nLandIdx;
        // The fifth character of the great-grandparent's name is parsed as a digit and added to
        // the sprite depth; int.Parse throws if that character is not a digit.
        nLandIdx            = int.Parse(transform.parent.parent.parent.name.Substring(4, 1));
        m_TowerSprite.width = nSpriteRadius * 2;
        m_TowerSprite.height = nSpriteRadius * 2;
        m_TowerSprite.depth = m_TowerSprite.depth + nLandIdx;

        // The index must be read from the old parent chain before this reparenting, so the order
        // of these steps must stay.
        transform.parent.parent = HSingleton<DCurStageMng>.I.TowerOffsetTrans;

        // The centre sits at (25, -25) from the slot's corner and is the point used for every
        // range check.
        vCenterPosVec = transform.parent.localPosition;
        vCenterPosVec.x += 25.0f;
        vCenterPosVec.y -= 25.0f;

        ChangeScene("DSalamanderStandState");
        UpgradeMoney = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_LIGHTTOWER_UPGRADE1_MONEY);

        // The beam must exist before it is given its tower, damage and delay.
        CreateMissile();

        MissileGame.cTowerStateCtrl = this;
        MissileGame.SetMissileSetting(nTowerBaseAttackDamage);
        MissileGame.AttackDelaySetting(m_fShotDelay);

        base.Start();
    }

    void Update()
    {
        #region Target Check
        // Monsters are appended as they enter range and keep their order, so m_TransList[0] is the
        // earliest added of those still in range.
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

        // Walks backward so RemoveAt does not skip entries, and drops monsters the pool has
        // hidden.
        for (int n = m_TransList.Count - 1; n >= 0; n--)
        {
            if (m_TransList[n] == null || m_TransList[n].transform.parent.gameObject.activeInHierarchy == false)
            {
                m_TransList.RemoveAt(n);
            }
        }
        #endregion

        // Haste divides the beam's hit delay.
        MissileGame.SetAttSpd(nSkillSpeedUp);

        base.Update();
    }

    void OnDestroy()
    {
        if (MissileGame != null)
        {
            // The beam is freed through its parent object.
            HSingleton<HPrefabMng>.I.DestroyPrefab(MissileGame.transform.parent.gameObject);
        }

        if (HasteGame != null)
        {
            HasteGame.SetActive(false);
        }
        HasteGame = null;
    }

    public void CreateMissile()
    {
        // The beam starts from the tower's centre, (25, -25) inside its slot.
        MissileGame = HSingleton<HPrefabMng>.I.CreatePrefab(transform.parent.name, E_H_RESOURCELOAD.E_4_GameScene, "4_Missile/" + sMissileName, new Vector3(25.0f, -25.0f, 0.0f), Vector3.one, transform.parent.name + sMissileName).transform.FindChild("MotionState").GetComponent<DLightMissileStateControl>();
    }
}
