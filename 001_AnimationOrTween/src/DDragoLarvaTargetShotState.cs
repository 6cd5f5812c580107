/*
 * Shoots at the compulsion target captured on entry once the Attack animation has finished, then
 * returns to the stand state.
 */
using UnityEngine;

public class DDragoLarvaTargetShotState : DState
{
    private DDragoLarvaStateControl cController;
    private DObjectState CompulsionTargetObj;

    private void Start()
    {
        if (cController == null)
        {
            cController = GetComponent<DDragoLarvaStateControl>();
        }
    }

    public override void Enter()
    {
        if (cController == null)
        {
            cController = GetComponent<DDragoLarvaStateControl>();
        }

        cController.AnimationPlay("Attack");
        // Captured once, so a change of the stage's target during the animation does not redirect
        // this shot.
        CompulsionTargetObj = HSingleton<DCurStageMng>.I.CompulsionTargetObj;
    }

    public override void Execute(float dt)
    {
        // With no captured target the state returns to stand at once and fires nothing.
        if (CompulsionTargetObj == null)
        {
            cController.ChangeScene("DDragoLarvaStandState");
            return;
        }

        if (!cController.SpriteAnimation.isPlaying)
        {
            // SetMissile uses the target captured on entry, not the stage's current one.
            cController.ChangeScene("DDragoLarvaStandState");
            cController.SetMissile(CompulsionTargetObj);
        }

    }

    public override void Exit() { }
    public override string ClassName()
    {
        return "DDragoLarvaTargetShotState";
    }
}
