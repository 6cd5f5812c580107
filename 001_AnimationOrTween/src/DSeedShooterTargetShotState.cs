/*
 * Plays the attack animation and, once it stops, fires one pooled missile at the forced target
 * captured on Enter. It then returns to the stand state.
 */
using UnityEngine;

public class DSeedShooterTargetShotState : DState {
    //! Common Variables
    //========================
    DSeedShooterStateControl cController;
    DObjectState CompulsionTargetObj;
    //========================

    //! Component Functions
    //========================
    void Start()
    {
        if (cController == null)
        {
            cController = GetComponent<DSeedShooterStateControl>();
        }
    }
    //========================

    //! member Functions
    //========================
    public override void Enter()
    {
        if (cController == null) {
            cController = GetComponent<DSeedShooterStateControl>();
        }
        cController.AnimationPlay("Attack");

        // Captured once, so this shot keeps its target even if the stage picks another during the
        // animation.
        CompulsionTargetObj = HSingleton<DCurStageMng>.I.CompulsionTargetObj;
    }
    public override void Execute(float dt)
    {
        // If the captured target is null, the tower goes back to stand without firing, even
        // mid-animation.
        if (CompulsionTargetObj == null)
        {
            cController.ChangeScene("DSeedShooterStandState");
            return;
        }

        if (!cController.SpriteAnimation.isPlaying)
        {
            cController.SetMissile(CompulsionTargetObj);
            cController.ChangeScene("DSeedShooterStandState");
        }
    }
    public override void Exit()
    {
    }

    public override string ClassName()
    {
        return "DSeedShooterTargetShotState";
    }
    //========================
}
