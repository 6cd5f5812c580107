/*
 * Plays the attack animation toward the compulsion target captured on Enter and turns on the vane
 * effect at frame 2. When the animation ends it fires one missile and returns to stand.
 */
using UnityEngine;

public class DWindBusterTargetShotState : DState {

	DWindBusterStateControl cController;
	DObjectState CompulsionTargetObj; 

	void Start()
	{
		if (cController == null) {
			cController = GetComponent<DWindBusterStateControl>();
		}
	}

	public override void Enter ()
	{
		if (cController == null) {
			cController = GetComponent<DWindBusterStateControl>();
		}
		
		cController.AnimationPlay ("Attack");
		CompulsionTargetObj = HSingleton<DCurStageMng>.I.CompulsionTargetObj;
	}

	public override void Execute (float dt)
	{
		if(CompulsionTargetObj == null)
		{
			cController.ChangeScene("DWindBusterStandState");
			return;
		}

		if(cController.SpriteAnimation.GetFrameIdx()==2)
		{
			// The enabled check keeps AttackEffectOn and its reset from running again on every
			// update spent at frame 2.
			if(!cController.VaneAttackAnimation.enabled)
			{
				cController.AttackEffectOn();
			}
		}

		if(!cController.SpriteAnimation.isPlaying)
		{
			cController.SetMissile(CompulsionTargetObj);
			cController.ChangeScene("DWindBusterStandState");
		}
	}

	public override void Exit ()
	{

	}
	
	public override string ClassName ()
	{
		return "DWindBusterTargetShotState";
	}
	
}
