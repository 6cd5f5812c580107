/*
 * Scene-wide carrot defender that fires an area missile. Awake indexes its state objects by class
 * name. Start seeds the shared and local life, works out the tile centre, creates one missile and
 * enters DCarrot1StandState. Each Update syncs the life values and refreshes m_TransList with
 * monsters inside nAttackDistance of that centre, then lets the base Update run the state machine.
 * The stand and attack states read this list, the HP and the animation, and call back into
 * ShotMissile and StateChange.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class DCarrot1Prefab : HSingletonScene<DCarrot1Prefab>
{
    /// <summary>
    /// The array order must match the enum values cast in StateChange. Attack is index 4 here.
    /// </summary>
    string[] sCharacterState =
    { 
        "FullHP",
        "MidHP",
        "LowHP",
        "Touch",
        "Attack"
    };


    public int nBasicHP;


    #region 특수 능력 변수
    /// <summary>
    /// Monsters currently inside the attack circle. DCarrot1StandState attacks only when this list
    /// is not empty.
    /// </summary>
    public List<DObjectState> m_TransList;
    /// <summary>
    /// The single missile reused for every shot. It is created in Start and destroyed in OnDestroy.
    /// </summary>
    DCarrot1MissileStateControl MissileTrans = null;
    /// <summary>
    /// Centre of the carrot's tile. It serves as both the attack-circle centre and the missile's
    /// spawn point.
    /// </summary>
    Vector3 vCenterPosVec;
    public int nAttackDistance = 0;
    public float fAttackDelay = 0.0f;
    public int nAttackDamage = 0;
    #endregion

    #region 캐릭터 변수
    public UISpriteAnimation pSpriteAnimation;
    string sCharacterName;
    public E_D_CHARACTER_STATE eCharacterState;
    public BoxCollider2D collider2D;
    #endregion

    void Awake()
    {
        this.cSceneList = new Dictionary<string, HState>();

        // Keys are GetClassName of each state's ToString. Two states with the same key make
        // Dictionary.Add throw.
        for (int i = 0; i < this.SceneList.Count; i++)
        {
            this.cSceneList.Add(GetClassName(this.SceneList[i].ToString()), this.SceneList[i]);
        }
    }

    void Start()
    {
        HSingleton<DCurStageMng>.I.nCarrotLife = HSingleton<DValueTableMng>.I.GetCharacterInfo(E_D_CHARACTER_INFO.E_D_CARROT_2_LIFE);
        nBasicHP = HSingleton<DValueTableMng>.I.GetCharacterInfo(E_D_CHARACTER_INFO.E_D_CARROT_2_LIFE);

        DEndCarrotCreatePrefab CarrotInfo = this.transform.parent.parent.GetComponent<DEndCarrotCreatePrefab>();
        // The row object is named "Tile" + nYIndex + "Line". The column child uses two digits, so
        // an nXIndex of 3 finds "Tile03". The centre uses the tile's x plus 25 and the row's y, so
        // a tile x of 100 gives 125.
        Transform yParentTrans = GameObject.Find("Tile" + CarrotInfo.nYIndex + "Line").transform;      // nIndex는 y축 라인..
        Transform xIndexTrans = yParentTrans.FindChild("Tile" + CarrotInfo.nXIndex.ToString("00")).transform;
        vCenterPosVec = new Vector3(xIndexTrans.localPosition.x + 25, yParentTrans.localPosition.y, 0.0f);

        // The missile must exist before the stand state can move to an attack, because the attack
        // calls ShotMissile.
        this.CreateMissile();

        this.ChangeScene("DCarrot1StandState");
        sCharacterName = HSingleton<DValueTableMng>.I.sCharacterInfoArray[1];
        eCharacterState = E_D_CHARACTER_STATE.E_D_FULLHP;
        this.StateChange(true);

        // For this carrot, the creator component sits two levels up, not on the direct parent.
        if (this.transform.parent.parent.GetComponent<DEndCarrotCreatePrefab>().eDir == E_H_DIR.E_LEFT)
        {
            this.pSpriteAnimation.transform.localScale = new Vector3(-1, 1, 1);
        }
    }

    void Update()
    {
        #region 캐릭터 상태 변경
        if (HSingleton<DCurStageMng>.I.bIsChangeHP == true)
        {
            // An expected change, marked by the flag: copy the shared life, consume the flag and
            // raise bIsHeartDiscount.
            nBasicHP = HSingleton<DCurStageMng>.I.nCarrotLife;
            HSingleton<DCurStageMng>.I.bIsChangeHP = false;
            HSingleton<DCurStageMng>.I.bIsHeartDiscount = true;
        }
        else if (HSingleton<DCurStageMng>.I.nCarrotLife != 0 && nBasicHP != HSingleton<DCurStageMng>.I.nCarrotLife)
        {
            // A nonzero shared life that changed without the flag logs an error and shows the
            // popup. It repeats every frame while the values differ.
            Debug.LogError("DCarrot2 Warning!" + HSingleton<DCurStageMng>.I.nCarrotLife + " : " + nBasicHP + " : " + HSingleton<DCurStageMng>.I.nCarrotLife);
            HSingleton<HPrefabMng>.I.CreateMessagePopupPrefab("PopupOffset", Vector3.zero, HSingleton<HConfigMng>.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_MESSAGE, 9), string.Empty, true, E_H_POPUPWINDOWTYPE.E_OK, "DGotoLoginSceneBtn", string.Empty);
        }
        #endregion

        #region 특수 공격
        // A monster joins the list when its circle overlaps the attack circle and leaves when it
        // no longer does. The Contains checks keep each monster in the list at most once.
        for (int i = 0; i < HSingleton<DCurStageMng>.I.MonsterList.Count; i++)
        {
            if (DMath.CircleToCircle(vCenterPosVec, nAttackDistance, HSingleton<DCurStageMng>.I.MonsterList[i].getCenPos(), HSingleton<DCurStageMng>.I.MonsterList[i].fRadius) == true)
            {
                if (m_TransList.Contains(HSingleton<DCurStageMng>.I.MonsterList[i]) == false)
                {
                    m_TransList.Add(HSingleton<DCurStageMng>.I.MonsterList[i]);
                }
            }
            else
            {
                if (m_TransList.Contains(HSingleton<DCurStageMng>.I.MonsterList[i]) == true)
                {
                    m_TransList.Remove(HSingleton<DCurStageMng>.I.MonsterList[i]);
                }
            }
        }

        // Runs backwards, so a RemoveAt skips no entry.
        for (int i = m_TransList.Count - 1; i >= 0; i--)
        {
            // The loop above only visits MonsterList, so entries that left it would stay. This
            // pass drops null entries and monsters whose parent is inactive.
            if (m_TransList[i] == null || m_TransList[i].transform.parent.gameObject.activeInHierarchy == false)
            {
                m_TransList.RemoveAt(i);
            }
        }
        #endregion

        base.Update();
    }

    void OnDestroy()
    {
        // Clears and releases both collections, then destroys the missile's parent object through
        // HPrefabMng.
        this.m_TransList.Clear();
        this.m_TransList = null;
        this.cSceneList.Clear();
        this.cSceneList = null;
        HSingleton<HPrefabMng>.I.DestroyPrefab(this.MissileTrans.transform.parent.gameObject);
        this.MissileTrans = null;
    }

    void CreateMissile()
    {
        // Creates the missile prefab under "4_MissileOffset" at the tile centre. It keeps the
        // DCarrot1MissileStateControl found on the prefab's "MotionState" child.
        this.MissileTrans = HSingleton<HPrefabMng>.I.
                                           CreatePrefab("4_MissileOffset", E_H_RESOURCELOAD.E_4_GameScene, "6_Panda/DPanda1MissilePrefab", vCenterPosVec,
                                            Vector3.one, "DPanda1MissilePrefab").transform.FindChild("MotionState").GetComponent<DCarrot1MissileStateControl>();
    }

    public void SetMissile()
    {
        // Prepares a shot with no target. The missile's radius is set to nAttackDistance, so its
        // growth and hit test match this carrot's detection circle.
        this.MissileTrans.m_TargetTrans = null;
        this.MissileTrans.nAttackRadius = nAttackDistance;
        this.MissileTrans.SetMissileSetting(10);
    }

    public void ShotMissile()
    {
        // A shot consists only of the setup in SetMissile.
        this.SetMissile();
    }

    void OnClick()
    {
        // Clicks during Touch are ignored. The first click raises bIsBtnClick and plays Touch
        // once.
        if (eCharacterState != E_D_CHARACTER_STATE.E_D_TOUCH)
        {
            HSingleton<DCurStageMng>.I.bIsBtnClick = true;
            eCharacterState = E_D_CHARACTER_STATE.E_D_TOUCH;
            this.StateChange(false);
        }
    }

    public void StateChange(bool bIsLoop)
    {
        // Reset restarts playback with the new prefix and loop flag.
        this.pSpriteAnimation.namePrefix = this.sCharacterName + sCharacterState[(int)eCharacterState];
        this.pSpriteAnimation.loop = bIsLoop;
        this.pSpriteAnimation.Reset();
    }
}
