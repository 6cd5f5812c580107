/*
 * Fires one anchor at the forced target once the attack animation ends, then returns to standing.
 * If the stage had no forced target when this state was entered, it stands down at once without
 * firing.
 */
using UnityEngine;

public class DPumpkinTargetShotState : DState
{
	DPumpkinStateControl cController;
	DObjectState CompulsionTargetObj = null;
	void Start()
	{
		if(cController == null)
		{
			cController = GetComponent<DPumpkinStateControl>();
		}
	}
	
	public override void Enter()
	{
		if(cController == null)
		{
			cController = GetComponent<DPumpkinStateControl>();
		}
		cController.AnimationPlay("Attack");
		// The target is captured on entry, so a later change of the stage's forced target does not
		// redirect this shot.
		CompulsionTargetObj = HSingleton<DCurStageMng>.I.CompulsionTargetObj;
	}
	
	public override void Execute(float dt)
	{
		if(CompulsionTargetObj == null)
		{
			cController.ChangeScene("DPumpkinStandState");
			return;
		}

		if(!cController.SpriteAnimation.isPlaying)
		{
			// The tag decides whether the anchor treats the target as a monster.
			cController.SetMissile(CompulsionTargetObj, CompulsionTargetObj.tag == "Monster");
			cController.ChangeScene("DPumpkinStandState");
		}
	}
	
	public override void Exit()
	{
	}
	
	public override string ClassName()
	{
		return "DPumpkinTargetShotState";
	}
}
