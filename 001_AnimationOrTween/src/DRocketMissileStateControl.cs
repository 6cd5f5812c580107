/*
 * Controller for the rocket missile. Start moves the root under the missile offset transform,
 * enters the move state, stamps the start time from the game timer and hides the root. Update ends
 * the shot once 10 units of timer have passed. m_ObjList holds the objects already damaged and is
 * emptied at each shot's start and end.
 */
using UnityEngine;
using System.Collections.Generic;

public class DRocketMissileStateControl : DMissileBaseController
{
    //미사일 이동하는 각도
    public float MoveAngle=0;

    public int nSplashDistance=55;

    //미사일 맞으면 실행할 벡터
    public List<DObjectState> m_ObjList;

    //미사일 생성한 시간
    public double fMoveTimeCheck;

    public Transform vSpriteRotTrans;

    void Awake()
    {
        base.Awake();
    }

    // Use this for initialization
    void Start()
    {
        transform.parent.parent = HSingleton<DCurStageMng>.I.MissileOffsetTrans;
        ChangeScene("DRocketMissileMoveState");
        fMoveTimeCheck = DGameTimer.I.DefaultGameTime;
        transform.parent.gameObject.SetActive(false);
    }

    // Update is called once per frame
    new void Update()
    {
        // The start value minus the current DefaultGameTime grows as the timer falls, so a shot
        // lasts at most 10 timer units.
        if (fMoveTimeCheck-DGameTimer.I.DefaultGameTime >= 10)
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
        m_ObjList.Clear();
        m_ObjList = null;
    }

    public void ShotReady()
    {
        // Clearing the hit list lets a reused rocket damage the same objects again.
        m_ObjList.Clear();
    }

    public void ShotEnd()
    {
        m_ObjList.Clear();
    }
}
