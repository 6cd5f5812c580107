/*
 * Runs the charged blast at the forced target. On entry it empties the charge count, stamps the
 * game timer and switches the beam to its charge state. Each frame it waits for a cleared target,
 * or for the attack animation to stop once a delay has passed, and then returns the beam and the
 * tower to their normal states.
 */
using UnityEngine;

#region DSalamanderTargetShotState
/// <summary>
/// Charged blast at the forced target, as in the monster shot; a cleared target ends it at once.
/// </summary>
public class DSalamanderTargetShotState : DState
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
        // The charge is spent on this shot, so the aim state has to build it up from zero again.
        cController.nChargeCount = 0;
        dChargeTimeCheck = DGameTimer.I.dFlowTime;
        cController.AnimationPlay("Attack");
        cController.MissileGame.ChangeScene("DLightMissileChargeState");
    }

    public override void Execute(float dt)
    {
        // With m_fShotDelay 2 and nSkillSpeedUp 2, the wait is 1.5 * 2 / 2 = 1.5, measured as the
        // stored time minus the current flow time.
        if (HSingleton<DCurStageMng>.I.CompulsionTargetObj == null ||
            (!cController.SpriteAnimation.isPlaying &&
             dChargeTimeCheck - DGameTimer.I.dFlowTime >= 1.5f * cController.m_fShotDelay / cController.nSkillSpeedUp))
        {
            // The beam goes back to moving and loses its target before the tower stands, so no
            // charged beam is left aimed.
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
        return "DSalamanderTargetShotState";
    }
}
#endregion
