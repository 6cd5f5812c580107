/*
 * Runs one slow-missile tower. Awake loads its damage, range, shot delay and freeze time from the
 * value table. Start sizes and layers the sprite, moves the tower under TowerOffsetTrans, derives
 * its centre and spawns one missile that is reused for every shot. Each Update refreshes
 * m_TransList, the monsters inside the attack circle, before the base update runs. The state
 * classes call SetMissile to launch the shot, and OnDestroy releases the missile and hides the
 * haste effect.
 */
using System.Collections.Generic;
using UnityEngine;

public class DCreamerStateControl : DTowerBaseController
{
    //! Common Variables
    //========================
    public DSnowFlowerMissileStateControl MissileGame;
    public float fSlowTime = 1;
    //========================

    //! Component Functions
    //========================
    void Awake()
    {
        nMissileCount = 0;
        nUpgradeCount = 0;

        UpgradUIInfo.cMng = this;

        nTowerBaseAttackDamage = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_SNOWFLOWERTOWER_ATT);
        nTowerUpgradeDamage = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_SNOWFLOWERTOWER_UPGRADE_ATT);

        nAttackDistance = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_SNOWFLOWERTOWER_DIST);
        nAttackUpgradeDistance = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_SNOWFLOWERTOWER_UPGRADE_DIST);

        // The table stores attack speed multiplied by 100, so an entry of 150 gives a delay of
        // 1.5. The upgrade step is scaled the same way.
        m_fShotDelay = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_SNOWFLOWERTOWER_ATT_SPEED) * 0.01f;
        fUpgradeDelay = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_SNOWFLOWERTOWER_UPGRADE_ATT_SPEED) * 0.01f;

        fSlowTime = System.Convert.ToSingle(HSingleton<DValueTableMng>.I.GetSpecialInfo(E_D_SPECIALINFO.E_D_CREAMERFREEZETIME));

        base.Awake();
    }

	// Use this for initialization
	new void Start ()
    {
        // Reads the character at index 4 of the great-grandparent's name as a digit; a 3 there
        // adds 3 to the sprite depth. int.Parse throws if that character is not a digit. This must
        // run before the reparenting below changes that ancestor.
        int nSceneOrder = int.Parse(this.transform.parent.parent.parent.name.Substring(4, 1));

        m_TowerSprite.width = nSpriteRadius * 2;
        m_TowerSprite.height = nSpriteRadius * 2;
        m_TowerSprite.depth += nSceneOrder;

        dTimeCheck = DGameTimer.I.DefaultGameTime;
        m_fShotTimeCheck = DGameTimer.I.DefaultGameTime;

        ChangeScene("DCreamerStandState");
        this.transform.parent.parent = HSingleton<DCurStageMng>.I.TowerOffsetTrans;

        UpgradeMoney = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_SNOWFLOWERTOWER_UPGRADE1_MONEY);

        // Assigning Transform.parent keeps world position, so this value, read after the move, is
        // in TowerOffsetTrans space. Shifted by +25/-25, it is the centre for range tests and the
        // missile spawn point.
        vCenterPosVec = this.transform.parent.localPosition;
        vCenterPosVec.x += 25;
        vCenterPosVec.y -= 25;

        CreateMissile();
        base.Start();
    }

    // Update is called once per frame
    void Update ()
    {
        // An overlapping monster is added once, since Contains blocks duplicates. A monster that
        // has left the circle is dropped.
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

        // The loop runs backwards so RemoveAt skips nothing. It drops destroyed monsters and
        // monsters whose parent object is inactive.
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
        HSingleton<HPrefabMng>.I.DestroyPrefab(MissileGame.transform.parent.gameObject);
        MissileGame = null;

        if (HasteGame != null)
        {
            HasteGame.SetActive(false);
        }
        HasteGame = null;
    }
    //========================

    //! member Functions
    //========================
    void CreateMissile()
    {
        MissileGame = HSingleton<HPrefabMng>.I.CreatePrefab("4_MissileOffset", E_H_RESOURCELOAD.E_4_GameScene, "4_Missile/" + sMissileName, vCenterPosVec, Vector3.one, this.transform.parent.name + sMissileName, string.Empty).transform.FindChild("MotionState").GetComponent<DSnowFlowerMissileStateControl>();
    }
    /// <summary>
    /// Copies the current range and freeze time into the missile on each shot, so upgrades made
    /// since the last shot apply.
    /// </summary>
    public void SetMissile(DObjectState TargetObj)
    {
        MissileGame.m_TargetTrans = TargetObj;
        MissileGame.nAttackRadius = nAttackDistance;
        MissileGame.fSlowDelay = fSlowTime;
        MissileGame.SetMissileSetting(nTowerBaseAttackDamage);
    }
    //========================
}
