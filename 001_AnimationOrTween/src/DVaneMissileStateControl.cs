/*
 * Controller for the vane missile. Start moves the root under the missile offset transform, enters
 * the move state, records the start time and hides the root. Update hides the missile and clears
 * m_CrashObjList once 6 timer units have passed, and otherwise runs the base controller.
 */
using UnityEngine;
using System.Collections.Generic;

public class DVaneMissileStateControl : DMissileBaseController
{
    //미사일이 이동할 각도
    public float MoveAngle=0;

    public List<DObjectState> m_CrashObjList;

    //미사일을 생성한 시간
    public double fMoveTimeCheck;

    void Awake()
    {
        base.Awake();
    }

    // Use this for initialization
    void Start()
    {
        transform.parent.parent = HSingleton<DCurStageMng>.I.MissileOffsetTrans;
        ChangeScene("DVaneMissileMoveState");
        fMoveTimeCheck = DGameTimer.I.DefaultGameTime;
        transform.parent.gameObject.SetActive(false);
    }

    // Update is called once per frame
    new void Update()
    {
        // The start value minus the current DefaultGameTime grows as the timer falls, so a shot
        // lasts at most 6 timer units.
        if (fMoveTimeCheck-DGameTimer.I.DefaultGameTime >= 6)
        {
            transform.parent.gameObject.SetActive(false);
            ShotEnd();
            return;
        }
        base.Update();
    }

    void OnDestroy()
    {
        m_TargetTrans = null;
        m_CrashObjList.Clear();
        m_CrashObjList = null;
    }

    public void ShotReady()
    {
        // m_CrashObjList is emptied at the start and end of each shot, so a reused missile begins
        // with no recorded collisions.
        m_CrashObjList.Clear();
    }

    public void ShotEnd()
    {
        m_CrashObjList.Clear();
    }

}
