using UnityEngine;

#region DSalamanderMonsterShotState
/// <summary>
/// Charged blast: the beam turns into the wide charge beam, which hits everything it touches once
/// per hit delay, until the attack animation has ended and one and a half delays have passed.
/// </summary>
public class DSalamanderMonsterShotState : DState
{
    private DSalamanderStateControl cController;
    private double dChargeTimeCheck;

    void Start()
    {
        if (cController == null)
        {
            cController = GetComponent<DSalamanderStateControl>();
        }
        return;
    }

    public override void Enter()
    {
        if (cController == null)
        {
            cController = GetComponent<DSalamanderStateControl>();
        }
        cController.nChargeCount = 0;
        dChargeTimeCheck = DGameTimer.I.dFlowTime;
        cController.AnimationPlay("Attack");
        cController.MissileGame.ChangeScene("DLightMissileChargeState");
    }

    public override void Execute(float dt)
    {
        // The flow time counts down, so start minus now is the time spent charging.
        if (!cController.SpriteAnimation.isPlaying &&
            dChargeTimeCheck - DGameTimer.I.dFlowTime >= 1.5f * cController.m_fShotDelay / cController.nSkillSpeedUp)
        {
            cController.MissileGame.ChangeScene("DLightMissileMoveState");
            cController.MissileGame.m_TargetTrans = null;
            cController.ChangeScene("DSalamanderStandState");
        }
    }

    public override void Exit()
    {
        return;
    }

    public override string ClassName()
    {
        return "DSalamanderMonsterShotState";
    }
}
#endregion
