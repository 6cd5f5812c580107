/*
 * Move state for the mud missile. Each frame it re-aims at the target's centre and moves the
 * parent by speed × game speed × frame time, capped at the remaining distance. It requests the hit
 * state once within 5 units.
 */
using UnityEngine;

public class DShitMissileMoveState : DState
{
    DShitMissileStateControl cController;

    public DShitMissileMoveState()
    {
    }

    void Start()
    {
        if (cController == null)
        {
            cController = GetComponent<DShitMissileStateControl>();
        }
    }

    public override void Enter()
    {
        if (cController == null)
        {
            cController = GetComponent<DShitMissileStateControl>();
        }
    }

    public override void Execute(float dt)
    {        
        cController.vPos = transform.parent.localPosition;

        // The heading is recomputed every frame, so the shot follows a moving target.
        float radian = Mathf.Atan2(cController.m_TargetTrans.getCenPos().y - cController.vPos.y, cController.m_TargetTrans.getCenPos().x - cController.vPos.x);
        // The step is capped at the remaining distance, so it never goes beyond the target's centre.
        float fStep = Mathf.Min(cController.fMissileSpeed * DGameTimer.I.nGameSpeed * Time.deltaTime, Vector2.Distance((Vector2)cController.m_TargetTrans.getCenPos(), (Vector2)cController.vPos));
        cController.vPos.x += Mathf.Cos(radian) * fStep;
        cController.vPos.y += Mathf.Sin(radian) * fStep;

        transform.parent.localPosition = cController.vPos;

        // The 5-unit window cannot be skipped. For example, 300 × 2 × 0.016 is 9.6 units, but from
        // 4 units away the step is only 4.
        if (Vector2.Distance((Vector2)cController.m_TargetTrans.getCenPos(), (Vector2)transform.parent.localPosition) <= 5)
        {
            cController.ChangeScene("DShitMissileHitState");
        }
    }

    //실행 후
    public override void Exit()
    {

    }

    public override string ClassName()
    {
        return "DShitMissileMoveState";
    }
}
