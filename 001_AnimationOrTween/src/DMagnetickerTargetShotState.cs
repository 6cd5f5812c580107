/*
 * Fires one Magneticker missile at the stage's forced target, captured on Enter, once the Attack
 * animation has finished, then returns to standing.
 */
using UnityEngine;

public class DMagnetickerTargetShotState : DState 
{
	//컨트롤러 컴포넌트
	private DMagnetickerStateControl cController;
	private DObjectState CompulsionTargetObj;
	// Use this for initialization
	void Start () 
	{
		if ( cController == null )
		{
			cController = GetComponent<DMagnetickerStateControl>();
		}
	}


	public override void Enter()
	{
		if ( cController == null )
		{
			cController = GetComponent<DMagnetickerStateControl>();
		}
		cController.AnimationPlay ("Attack");
		CompulsionTargetObj = HSingleton<DCurStageMng>.I.CompulsionTargetObj;
	}

	public override void Execute ( float dt )
	{
		// If no forced target existed on Enter, the state drops straight back to standing without
		// firing.
		if ( CompulsionTargetObj == null )
		{
			cController.ChangeScene ("DMagnetickerStandState");
			return;
		}

		if ( cController.SpriteAnimation.isPlaying == false )
		{
			// The missile learns from the target's tag whether it is a monster.
			cController.SetMissile (CompulsionTargetObj, CompulsionTargetObj.tag == "Monster");
			cController.ChangeScene ("DMagnetickerStandState");
		}
	}

	public override void Exit ()
	{
	}

	public override string ClassName ()
	{
		return "DMagnetickerTargetShotState";
	}
}
