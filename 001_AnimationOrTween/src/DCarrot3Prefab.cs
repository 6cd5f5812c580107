/*
 * Carrot character that drives its own HState machine, a ring of 10 pooled missiles and a list of
 * monsters inside its attack circle. Each Update syncs HP with the stage manager, refreshes that
 * list, then runs base.Update. The stand state switches to attack when the list is non-empty, and
 * the attack state's Enter calls ShotMissile to aim the next pooled missile at the first listed
 * monster. StateChange names the sprite animation from sCharacterName plus the word for
 * eCharacterState.
 */
using UnityEngine;
using System.Collections.Generic;

public class DCarrot3Prefab : HSingletonScene<DCarrot3Prefab>
{
    public int nBasicHP;
    public int nAttackDamage = 20;
	public List<DObjectState> m_TransList;
    private int nMissileIndex = 0;
    /// <summary>
    /// Fixed pool of 10; nMissileIndex wraps, so the 11th aimed shot reuses slot 0.
    /// </summary>
    private DCarrot3MissileStateControl[] MissileTrans = new DCarrot3MissileStateControl[10];
    private Vector3 vCenterPosVec;
    public int nAttackDistance;
    public float fAttackDelay;

    public UISpriteAnimation pSpriteAnimation;
    private string sCharacterName;
    public E_D_CHARACTER_STATE eCharacterState;
    /// <summary>
    /// StateChange indexes this array with (int)eCharacterState, so the enum value must stay within
    /// 0 to 4.
    /// </summary>
    private string[] sCharacterState = { "FullHP", "MidHP", "LowHP", "Touch", "Attack" };
    public BoxCollider2D collider2D;
    private void Awake()
    {
        // Keys are GetClassName of each SceneList entry's string form; Dictionary.Add throws if
        // two entries give the same name.
        cSceneList = new Dictionary<string, HState>();

        for (int i = 0; i < SceneList.Count; i++)
        {
            cSceneList.Add(GetClassName(SceneList[i].ToString()), SceneList[i]);
        }
    }

    private void Start()
    {
        HSingleton<DCurStageMng>.I.nCarrotLife = HSingleton<DValueTableMng>.I.GetCharacterInfo(E_D_CHARACTER_INFO.E_D_CARROT_4_LIFE);
        nBasicHP = HSingleton<DValueTableMng>.I.GetCharacterInfo(E_D_CHARACTER_INFO.E_D_CARROT_4_LIFE);

        DEndCarrotCreatePrefab cLocalScript = transform.parent.parent.GetComponent<DEndCarrotCreatePrefab>();

        Transform Parent = GameObject.Find("Tile" + cLocalScript.nYIndex + "Line").transform;
        Transform ParentChild = Parent.FindChild("Tile" + cLocalScript.nXIndex.ToString("00")).transform;

        // Centre used for range checks and launches: 25 units right of the tile's x, at its row's
        // y.
        vCenterPosVec = new Vector3(ParentChild.localPosition.x + 25f, Parent.localPosition.y, 0f);

        CreateMissile();

        ChangeScene("DCarrot3StandState");

        sCharacterName = HSingleton<DValueTableMng>.I.sCharacterInfoArray[3];

        eCharacterState = E_D_CHARACTER_STATE.E_D_FULLHP;
        StateChange(true);

        if (transform.parent.parent.GetComponent<DEndCarrotCreatePrefab>().eDir == E_H_DIR.E_LEFT)
        {
            pSpriteAnimation.transform.localScale = new Vector3(-1f, 1f, 1f);
        }
    }

	private void Update()
	{
        // A flagged change adopts the new life and clears the flag. Otherwise, any mismatch while
        // life is non-zero logs an error and opens an OK popup wired to DGotoLoginSceneBtn, on
        // every frame the mismatch lasts.
        if (HSingleton<DCurStageMng>.I.bIsChangeHP)
        {
            nBasicHP = HSingleton<DCurStageMng>.I.nCarrotLife;
            HSingleton<DCurStageMng>.I.bIsChangeHP = false;
            HSingleton<DCurStageMng>.I.bIsHeartDiscount = true;
        }
        else if ((HSingleton<DCurStageMng>.I.nCarrotLife != 0) && (nBasicHP != HSingleton<DCurStageMng>.I.nCarrotLife))
        {
            Debug.LogError("DCarrot3 Warning!" + HSingleton<DCurStageMng>.I.nCarrotLife + " : " + nBasicHP + " : " + HSingleton<DCurStageMng>.I.nCarrotLife);
            HSingleton<HPrefabMng>.I.CreateMessagePopupPrefab("PopupOffset", Vector3.zero, HSingleton<HConfigMng>.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_MESSAGE, 9), string.Empty, true, E_H_POPUPWINDOWTYPE.E_OK, "DGotoLoginSceneBtn", string.Empty);
        }

        for (int i = 0; i < HSingleton<DCurStageMng>.I.MonsterList.Count; ++i)
        {
            // Keeps the list to monsters whose circle overlaps the attack circle, adding each at
            // most once.
            if (DMath.CircleToCircle(vCenterPosVec, nAttackDistance, HSingleton<DCurStageMng>.I.MonsterList[i].getCenPos(), HSingleton<DCurStageMng>.I.MonsterList[i].fRadius))
            {
                if (false == m_TransList.Contains(HSingleton<DCurStageMng>.I.MonsterList[i]))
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

        // Drops destroyed or deactivated targets, backwards so a RemoveAt skips no entry.
        for (int i = m_TransList.Count - 1; i >= 0; i--)
        {
            if (null == m_TransList[i] || false == m_TransList[i].transform.parent.gameObject.activeInHierarchy)
            {
                m_TransList.RemoveAt(i);
            }
        }

        base.Update();
	}

    private void OnDestroy()
    {
        m_TransList.Clear();
        m_TransList = null;

        cSceneList.Clear();
        cSceneList = null;

        // Each of the 10 pooled missiles is destroyed through the prefab manager while the manager
        // still exists.
        for (int i = 0; i < 10; ++i)
        {
            if (HSingleton<HPrefabMng>.I != null)
            {
                HSingleton<HPrefabMng>.I.DestroyPrefab(MissileTrans[i].transform.parent.gameObject);
            }
        }
        MissileTrans = null;
    }

    private void CreateMissile()
    {
        for (int i = 0; i < 10; ++i)
        {
            // A pool entry is the MotionState child's controller; its parent object is what
            // SetMissile positions.
            MissileTrans[i] = HSingleton<HPrefabMng>.I.CreatePrefab("4_MissileOffset", E_H_RESOURCELOAD.E_4_GameScene, "6_Panda/DPanda3MissilePrefab", vCenterPosVec, Vector3.one, "DPanda3MissilePrefab" + i, string.Empty).transform.FindChild("MotionState").GetComponent<DCarrot3MissileStateControl>();
        }
    }

    public void SetMissile()
    {
        // The slot is reset to the launch point even with no target; the index advances only when
        // a shot is aimed.
        MissileTrans[nMissileIndex].m_TargetTrans = null;
        MissileTrans[nMissileIndex].transform.parent.localPosition = vCenterPosVec;
        MissileTrans[nMissileIndex].nAttackRadius = nAttackDistance;

        if (m_TransList.Count > 0)
        {
            float fDiffX = m_TransList[0].getCenPos().x - vCenterPosVec.x;
            float fDiffY = m_TransList[0].getCenPos().y - vCenterPosVec.y;
            // Aim is the radian angle to the first listed monster; e.g. an offset of (30, 30)
            // gives Atan2 = π/4, about 0.785.
            float fAngle = Mathf.Atan2(fDiffY, fDiffX);
            MissileTrans[nMissileIndex].MoveAngle = fAngle;
            MissileTrans[nMissileIndex].ShotReady();
            MissileTrans[nMissileIndex].fMoveTimeCheck = DGameTimer.I.DefaultGameTime;
            MissileTrans[nMissileIndex].SetMissileSetting(nAttackDamage);

            ++nMissileIndex;

            if (nMissileIndex >= MissileTrans.Length)
            {
                nMissileIndex = 0;
            }
        }
    }

    public void ShotMissile()
    {
        SetMissile();
    }

    private void OnClick()
    {
        // Touch plays once and is not restarted by repeated clicks while it is the current state;
        // the stage manager is told a button was clicked.
        if (eCharacterState != E_D_CHARACTER_STATE.E_D_TOUCH)
        {
            HSingleton<DCurStageMng>.I.bIsBtnClick = true;
            eCharacterState = E_D_CHARACTER_STATE.E_D_TOUCH;
            StateChange(false);
        }
    }


    public void StateChange(bool bIsLoop)
    {
        // The prefix is the character name plus the state word; Reset restarts the animation under
        // it.
        pSpriteAnimation.namePrefix = sCharacterName + sCharacterState[(int)eCharacterState];
        pSpriteAnimation.loop = bIsLoop;
        pSpriteAnimation.Reset();
    }
}
