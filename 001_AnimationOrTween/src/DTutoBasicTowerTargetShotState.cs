/*
 * Firing state at the forced target. It plays the attack animation, and when the animation ends it
 * sends one missile at the target captured on entry, then returns to standing.
 */
using UnityEngine;

public class DTutoBasicTowerTargetShotState : DState
{
    DTutoBasicTowerStateControl cController;
    DObjectState CompulsionTargetObj;

    void Start()
    {
        if (cController == null)
            cController = GetComponent<DTutoBasicTowerStateControl>();
    }

    public override void Enter()
    {
        if (cController == null)
            cController = GetComponent<DTutoBasicTowerStateControl>();

        cController.AnimationPlay("Attack");

        // Captures the target at entry, so the missile goes to the object held then, even if the
        // stage manager switches to another target during the animation.
        CompulsionTargetObj = HSingleton<DCurStageMng>.I.CompulsionTargetObj;
    }
    public override void Execute(float dt)
    {
        // Without a captured target there is nothing to shoot, so the state cancels straight back
        // to standing.
        if (CompulsionTargetObj == null)
        {
            cController.ChangeScene("DTutoBasicTowerStandState");
            return;
        }

        if (!cController.SpriteAnimation.isPlaying)
        {
            cController.SetMissile(CompulsionTargetObj);
            cController.ChangeScene("DTutoBasicTowerStandState");
        }       
    }
    public override void Exit()
    {

    }

    public override string ClassName()
    {
        return "DTutoBasicTowerTargetShotState";
    }
}
