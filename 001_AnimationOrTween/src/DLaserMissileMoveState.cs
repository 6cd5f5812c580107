/*
 * Move state for the laser. Each frame it stretches the centre laser sprite from the parent's
 * position to the target's centre and rotates the parent toward it, hiding the sprite when there
 * is no target. Entry records the game timer's flow time, and a hit is requested once the recorded
 * time minus the current flow time reaches fHitDelay / nAttackSpd. Each return from the hit state
 * records the time again.
 */
using UnityEngine;

public class DLaserMissileMoveState : DState
{
    DLaserMissileStateControl cController;

    double dHitDelayCheck;

    public DLaserMissileMoveState()
    {

    }

    void Start()
    {
        if (cController == null)
        {
            cController = GetComponent<DLaserMissileStateControl>();
        }
    }

    public override void Enter()
    {
        if (cController == null)
        {
            cController = GetComponent<DLaserMissileStateControl>();
        }

        dHitDelayCheck = DGameTimer.I.dFlowTime;
    }

    public override void Execute(float dt)
    {
        // Laser 제거
        if (cController.m_TargetTrans == null)
        {
            cController.CenLaserSprite.enabled = false;
        }
        else
        {
            cController.CenLaserSprite.enabled = true;

            // Laser 그리기 - 길이
            float distance = Vector3.Distance(cController.m_TargetTrans.getCenPos(), transform.parent.localPosition);
            // The width is the distance truncated to whole units; for example, 123.8 becomes 123.
            cController.CenLaserSprite.width = (int)distance;

            // Laser 그리기 - 각도
            float dx = cController.m_TargetTrans.getCenPos().x - transform.parent.localPosition.x;
            float dy = cController.m_TargetTrans.getCenPos().y - transform.parent.localPosition.y;

            float radian = Mathf.Atan2(dy, dx) * Mathf.Rad2Deg;
            // Only z carries the angle, so the parent's x and y rotation are set to zero.
            transform.parent.localEulerAngles = new Vector3(0.0f, 0.0f, radian);

            // Attack
            if (dHitDelayCheck - DGameTimer.I.dFlowTime >= (cController.fHitDelay / (float)cController.nAttackSpd))
            {                
                cController.ChangeScene("DLaserMissileHitState");
            }
        }
    }

    //실행 후
    public override void Exit()
    {

    }

    public override string ClassName()
    {
        return "DLaserMissileMoveState";
    }
}
