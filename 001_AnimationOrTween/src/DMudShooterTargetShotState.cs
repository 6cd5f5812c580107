/*
 * Fires a pooled MudShooter missile at the compulsion target captured on entry once the Attack
 * animation has finished, then returns to the stand state.
 */
using UnityEngine;

public class DMudShooterTargetShotState : DState
{
    private DMudShooterStateControl cController;
    private DObjectState CompulsionTargetObj;

    private void Start()
    {
        if (cController == null)
        {
            cController = GetComponent<DMudShooterStateControl>();
        }
    }

    public override void Enter()
    {
        if (cController == null)
        {
            cController = GetComponent<DMudShooterStateControl>();
        }

        cController.AnimationPlay("Attack");
        // Captured once, so a change of the stage's target during the animation does not redirect
        // this shot.
        CompulsionTargetObj = HSingleton<DCurStageMng>.I.CompulsionTargetObj;
    }

    public override void Execute(float dt)
    {
        if (CompulsionTargetObj == null)
        {
            // With no captured target the state returns to stand at once and fires nothing.
            cController.ChangeScene("DMudShooterStandState");
            return;
        }

        if (!cController.SpriteAnimation.isPlaying)
        {
            // Fires before switching back to stand, using the next missile from the controller's
            // pool.
            cController.SetMissile(CompulsionTargetObj);

            cController.ChangeScene("DMudShooterStandState");
        }
    }

    public override void Exit() { }
    public override string ClassName()
    {
        return "DMudShooterTargetShotState";
    }
}
