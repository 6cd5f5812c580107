using UnityEngine;

/// <summary>
/// Homing flight: every frame the missile re-aims at the target's current centre, so it follows a
/// moving target.
/// </summary>
public class DMagnetMissileMoveState : DState
{
    DMagnetMissileStateControl cController;

    public DMagnetMissileMoveState()
    {

    }

    void Start()
    {
        if (cController == null)
        {
            cController = GetComponent<DMagnetMissileStateControl>();
        }
    }

    public override void Enter()
    {
        if (cController == null)
        {
            cController = GetComponent<DMagnetMissileStateControl>();
        }
    }

    public override void Execute(float dt)
    {        
        // The position is read back from the transform each frame, so any outside move of the
        // missile is kept.
        cController.vPos = transform.parent.localPosition;

        float radian = Mathf.Atan2(cController.m_TargetTrans.getCenPos().y - cController.vPos.y, cController.m_TargetTrans.getCenPos().x - cController.vPos.x);
        // The step is speed × game speed × frame time, capped at the remaining distance. For example,
        // 300 × 2 × 0.016 moves about 9.6 units per frame.
        float fStep = Mathf.Min(cController.fMissileSpeed * DGameTimer.I.nGameSpeed * Time.deltaTime, Vector2.Distance((Vector2)cController.m_TargetTrans.getCenPos(), (Vector2)cController.vPos));
        cController.vPos.x += Mathf.Cos(radian) * fStep;
        cController.vPos.y += Mathf.Sin(radian) * fStep;

        transform.parent.localPosition = cController.vPos;

        // The hit triggers within 5 units. A single step never goes beyond the target's centre,
        // so it cannot jump past this window.
        if (Vector2.Distance((Vector2)cController.m_TargetTrans.getCenPos(), (Vector2)transform.parent.localPosition) <= 5)
        {
            cController.ChangeScene("DMagnetMissileHitState");
        }
    }

    //실행 후
    public override void Exit()
    {

    }

    public override string ClassName()
    {
        return "DMagnetMissileMoveState";
    }
}
