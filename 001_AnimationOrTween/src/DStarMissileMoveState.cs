/*
 * Move state for the star missile. Each frame it re-aims at the target's centre and moves the
 * parent by speed × game speed × frame time, with no cap on the step. It requests the hit state
 * once within 30 units.
 */
using UnityEngine;

public class DStarMissileMoveState : DState
{
    DStarMissileStateControl cController;

    public DStarMissileMoveState()
    {
    }

    void Start()
    {
        if (cController == null)
        {
            cController = GetComponent<DStarMissileStateControl>();
        }
    }

    public override void Enter()
    {
        if (cController == null)
        {
            cController = GetComponent<DStarMissileStateControl>();
        }
    }

    public override void Execute(float dt)
    {        
        cController.vPos = transform.parent.localPosition;

        float radian = Mathf.Atan2(cController.m_TargetTrans.getCenPos().y - cController.vPos.y, cController.m_TargetTrans.getCenPos().x - cController.vPos.x);
        cController.vPos.x += Mathf.Cos(radian) * cController.fMissileSpeed * DGameTimer.I.nGameSpeed * Time.deltaTime;
        cController.vPos.y += Mathf.Sin(radian) * cController.fMissileSpeed * DGameTimer.I.nGameSpeed * Time.deltaTime;

        transform.parent.localPosition = cController.vPos;

        // The step is not capped, so a step longer than 60 units could jump across this window. At
        // 300 × 2 × 0.016, for example, the step is only 9.6 units.
        if (Vector2.Distance((Vector2)cController.m_TargetTrans.getCenPos(), (Vector2)transform.parent.localPosition) <= 30)
        {
            cController.ChangeScene("DStarMissileHitState");
        }
    }

    //실행 후
    public override void Exit()
    {

    }

    public override string ClassName()
    {
        return "DStarMissileMoveState";
    }
}
