/*
 * Controller for a pooled missile. On Start it moves under the stage's missile offset, enters the
 * move state and hides itself until fired. Update ends a shot 10 timer units after fMoveTimeCheck,
 * hiding the missile and clearing its hit list.
 */
using UnityEngine;
using System.Collections.Generic;

public class DCarrot3MissileStateControl : DMissileBaseController
{
    public int nSplashDistance = 50;
    public float MoveAngle;
    public List<DObjectState> m_ObjList;
    public double fMoveTimeCheck;
    public Transform vSpriteRotTrans;

    private void Awake()
    {
        base.Awake();
    }

    void Start()
    {
        transform.parent.parent = HSingleton<DCurStageMng>.I.MissileOffsetTrans;

        ChangeScene("DCarrot3MissileMoveState");

        fMoveTimeCheck = DGameTimer.I.DefaultGameTime;

        transform.parent.gameObject.SetActive(false);
    }

    void Update()
    {
        // The difference grows as DefaultGameTime falls below the value stored at launch.
        if (fMoveTimeCheck - DGameTimer.I.DefaultGameTime >= 10)
        {
            transform.parent.gameObject.SetActive(false);
            ShotEnd();
        }
        else
        {
            base.Update();
        }
    }

    private void OnDestroy()
    {
        m_TargetTrans = null;
        m_ObjList.Clear();
        m_ObjList = null;
    }

    public void ShotReady()
    {
        m_ObjList.Clear();
    }

    public void ShotEnd()
    {
        m_ObjList.Clear();
    }
}
