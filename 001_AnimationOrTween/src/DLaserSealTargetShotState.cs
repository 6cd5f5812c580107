/*
 * Plays the attack animation, fires once at the forced target captured on entry, and returns to
 * the stand state.
 */
using UnityEngine;

public class DLaserSealTargetShotState : DState
{
	DLaserSealStateControl cController;
    DObjectState CompulsionTargetObj = null;
	void Start()
	{
		if(cController == null)
		{
			cController = GetComponent<DLaserSealStateControl>();
		}
	}
	
	public override void Enter()
	{
		if(cController == null)
		{
		}
		cController.AnimationPlay("Attack");
        // The target is captured once on entry, so a later change of the stage's forced target
        // does not redirect this shot.
        CompulsionTargetObj = HSingleton<DCurStageMng>.I.CompulsionTargetObj;
	}
	
	public override void Execute(float dt)
	{
        // With no target, the shot is dropped and the tower returns to stand at once, before
        // SetMissile could be handed a null object.
        if (CompulsionTargetObj == null)
        {
            cController.ChangeScene("DLaserSealStandState");
            return;
        }

		// Fires only after the attack animation has stopped playing.
		if(!cController.SpriteAnimation.isPlaying)
		{
            cController.SetMissile(CompulsionTargetObj);
			cController.ChangeScene("DLaserSealStandState");
		}
    }
	
	public override void Exit()
	{
	}
	
	public override string ClassName()
	{
        return "DLaserSealTargetShotState";
	}
}
