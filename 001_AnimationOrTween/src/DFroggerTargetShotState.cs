/*
 * Fires at the compulsion target captured on Enter: when the attack animation ends it sends one
 * missile toward it and one the opposite way, then returns to stand.
 */
using UnityEngine;

public class DFroggerTargetShotState : DState {

	DFroggerStateControl cController;
	DObjectState CompulsionTargetObj;

	void Start()
	{
		if (cController == null) {
			cController = GetComponent<DFroggerStateControl>();
		}
	}
	
	public override void Enter ()
	{
		if (cController == null) {
			cController = GetComponent<DFroggerStateControl>();
		}

		cController.AnimationPlay ("Attack");
		CompulsionTargetObj = HSingleton<DCurStageMng>.I.CompulsionTargetObj;
	}
	
	public override void Execute (float dt)
	{
		// Without a captured target it returns to stand without firing.
		if(CompulsionTargetObj == null)
		{
			cController.ChangeScene("DFroggerStandState");
			return;
		}

		if(!cController.SpriteAnimation.isPlaying)
		{
			float X = CompulsionTargetObj.getCenPos().x - cController.vCenterPosVec.x;
			float Y = CompulsionTargetObj.getCenPos().y - cController.vCenterPosVec.y;
			// Atan2 takes Y first; a target at dx 10, dy 0 gives 0 degrees, so the second missile
			// goes at 180.
			float Angle = Mathf.Atan2(Y, X);
			
			Angle *= Mathf.Rad2Deg;

			cController.SetMissile(Angle);
			Angle += 180;
			cController.SetMissile(Angle);

			cController.ChangeScene("DFroggerStandState");
		}
	}
	
	public override void Exit ()
	{
		
	}
	
	public override string ClassName ()
	{
		return "DFroggerTargetShotState";
	}
	
}
