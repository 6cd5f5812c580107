/*
 * Controller of the tutorial basic tower. It loads attack stats from the value table, places the
 * tower, builds a pool of five missiles, and every frame keeps m_TransList in step with the
 * monsters inside its attack circle. The state classes call back into it: the aim states run
 * TutoTowerShotDelayCheck to either drop back to standing or move to a shot state, and the shot
 * states call SetMissile, which launches pooled missiles in turn. On destruction it destroys the
 * pooled missile objects.
 */
using UnityEngine;
using System.Collections.Generic;

//****************************************************************
// 기    능	: 기본타워 스테이트제어
//****************************************************************

public class DTutoBasicTowerStateControl : DTowerBaseController
{
    public Vector3 vCurRotValue;

    /// <summary>
    /// Pool of missiles, filled in Start and reused round-robin by SetMissile rather than created
    /// per shot.
    /// </summary>
    public List<DMissileBaseController> MissileList;

    public DTutoTowerUpgradeUI TutoUpgradUIInfo;

    void Awake()
    {
        MissileList = new List<DMissileBaseController>();
        nMissileCount = 0;
        nUpgradeCount = 0;
        // Gives the upgrade UI a back-reference to this tower before anything else uses it.
        TutoUpgradUIInfo.cMng = this;

        nTowerBaseAttackDamage = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_BASICTOWER_ATT);
        nTowerUpgradeDamage = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_BASICTOWER_UPGRADE_ATT);
        
        nAttackDistance		= HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_BASICTOWER_DIST);
        nAttackUpgradeDistance = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_BASICTOWER_UPGRADE_DIST);
        // The table stores attack speed in hundredths of a second, so a value of 150 gives a 1.5
        // second delay; the upgrade delay is scaled the same way.
        m_fShotDelay		= HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_BASICTOWER_ATT_SPEED)/100.0f;
        fUpgradeDelay		= HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_BASICTOWER_UPGRADE_ATT_SPEED) / 100.0f;

        // The base Awake runs after the stat fields are filled, so any base setup already sees the
        // table values.
        base.Awake();
    }

    void Start()
    {
        // Reads the character at index 4 of the great-grandparent's name as an integer; int.Parse
        // throws if it is not a digit. This must run before the reparenting below, which changes
        // that ancestry.
        int count = int.Parse(transform.parent.parent.parent.name.Substring(4, 1));
        
        m_TowerSprite.width = nSpriteRadius * 2;
        m_TowerSprite.height = nSpriteRadius * 2;
        // Raises the sprite depth by the parsed number, so towers with a higher number draw above
        // lower ones.
        m_TowerSprite.depth += count;
        transform.parent.parent = HSingleton<DCurStageMng>.I.TowerOffsetTrans;

        // The center used for range checks and missile launches is the holder's local position
        // moved 25 right and 25 down.
        vCenterPosVec = transform.parent.localPosition;
        vCenterPosVec.x += 25;
        vCenterPosVec.y -= 25;
        
        vCurRotValue = m_TowerSprite.transform.localEulerAngles;

        UpgradeMoney = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_BASICTOWER_UPGRADE1_MONEY);

		ChangeScene("DTutoBasicTowerStandState");

        // Pre-creates five missiles, which sets the pool size and so the length of SetMissile's
        // rotation.
        for (int i = 0; i < 5; i++)
        {
            CreateMissile(i);
        }

        DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_TW_MAKE);

        base.Start();
    }

    void Update()
    {
        // A monster entering the attack circle is added once, and one leaving it is removed, so
        // the list holds no duplicates.
        for (int i = 0; i < HSingleton<DCurStageMng>.I.MonsterList.Count; i++)
        {
            if (DMath.CircleToCircle(vCenterPosVec, nAttackDistance, HSingleton<DCurStageMng>.I.MonsterList[i].getCenPos(), HSingleton<DCurStageMng>.I.MonsterList[i].fRadius))
            {
                if (!m_TransList.Contains(HSingleton<DCurStageMng>.I.MonsterList[i]))
                {
                    m_TransList.Add(HSingleton<DCurStageMng>.I.MonsterList[i]);
                }
            }
            else if (m_TransList.Contains(HSingleton<DCurStageMng>.I.MonsterList[i]))
            {
                m_TransList.Remove(HSingleton<DCurStageMng>.I.MonsterList[i]);
            }
        }

        // Removes dead or inactive entries, backwards so a RemoveAt skips no entry.
        for (int i = m_TransList.Count - 1; i >= 0; i--)
        {
            if (m_TransList[i] == null || (m_TransList[i].transform.parent.gameObject.activeInHierarchy == false))
            {
                m_TransList.RemoveAt(i);
            }
        }
        
        base.Update();
    }

    void OnDestroy()
    {
        for (int i = 0; i < MissileList.Count; i++)
        {
            // Destroys each missile's parent object, matching the offset object that CreateMissile
            // instantiated.
            HSingleton<HPrefabMng>.I.DestroyPrefab(MissileList[i].transform.parent.gameObject);
        }

        if (HasteGame != null)
            HasteGame.SetActive(false);

        HasteGame = null;
        MissileList.Clear();
        MissileList = null;
    }

    void CreateMissile(int idx)
    {
        // Instantiates the missile offset at the tower center and keeps its MotionState child's
        // controller. The object name joins the tower holder's name, the missile name and the
        // index, so names differ per tower and slot.
        MissileList.Add(HSingleton<HPrefabMng>.I.CreatePrefab("4_MissileOffset", E_H_RESOURCELOAD.E_4_GameScene,
            "4_Missile/" + sMissileName, vCenterPosVec, Vector3.one, (transform.parent.name + sMissileName + idx)).transform.FindChild("MotionState").GetComponent<DMissileBaseController>());

    }

    /// <summary>
    /// Aims the next pooled missile at TargetObj, moves it to the tower center and loads the
    /// current base damage. The slot then advances and wraps: with five missiles, slots run 0, 1,
    /// 2, 3, 4, 0.
    /// </summary>
    public void SetMissile(DObjectState TargetObj)
    {
        MissileList[nMissileCount].m_TargetTrans = TargetObj;
        MissileList[nMissileCount].transform.parent.localPosition = vCenterPosVec;
        MissileList[nMissileCount].SetMissileSetting(nTowerBaseAttackDamage);

        nMissileCount++;

        if (nMissileCount >= MissileList.Count)
        {
            nMissileCount = 0;
        }
    }

    public void TutoTowerShotDelayCheck()
    {
        DObjectState cTargetTrans;

        // In the forced-target aim, the state drops back to standing when the stage's forced
        // target was cleared or is no longer the one recorded on entry.
        if (GetCurrentScene().ClassName() == "DTutoBasicTowerTargetAimState")
        {
            if (HSingleton<DCurStageMng>.I.CompulsionTargetObj == null || BasicTowerObj != HSingleton<DCurStageMng>.I.CompulsionTargetObj)
            {
                ChangeScene("DTutoBasicTowerStandState");
                return;
            }
            cTargetTrans = HSingleton<DCurStageMng>.I.CompulsionTargetObj;
        }
        else
        {
            // In the monster aim, an empty in-range list also drops back to standing.
            if (m_TransList.Count <= 0)
            {
                ChangeScene("DTutoBasicTowerStandState");
                return;
            }
            cTargetTrans = m_TransList[0];
        }
        

        // The delay is divided by nSkillSpeedUp: a 1.5 second delay with a speed-up of 2 fires
        // after 0.75. The shot state chosen matches the aim state the tower came from.
        if (m_fShotTimeCheck - DGameTimer.I.DefaultGameTime >= m_fShotDelay / nSkillSpeedUp)
        {
            if (GetCurrentScene().ClassName() == "DTutoBasicTowerTargetAimState")
            {
                ChangeScene("DTutoBasicTowerTargetShotState");
            }
            else
            {
                ChangeScene("DTutoBasicTowerMonsterShotState");
            }
        }
    }
}
