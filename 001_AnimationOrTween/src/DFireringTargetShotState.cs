using UnityEngine;

/// <summary>
/// Plays the attack animation, then fires at the forced target captured on entry.
/// </summary>
public class DFireringTargetShotState: DState
{
	// Data member
	private DFireringStateControl cController;			// 컨트롤 박스
	private DObjectState CompulsionTargetObj;			// 타겟	
	//------------------------------------ Inspector Valable ------------------------------------//
	// ------------------------------------ Basic MonoBehaviour Function ------------------------------------ //
	private void Start()
	{
		if(cController == null)
		{
			cController = GetComponent<DFireringStateControl>();		
		}

	}
	//------------------------------------ object member Function ------------------------------------//

	//------------------------------------ State Function implementation ------------------------------------//
	public override void Enter()									// State 를 들어가면 자동으로 실행
	{
		if(cController == null)
		{
			cController = GetComponent<DFireringStateControl>();		
		}
		cController.AnimationPlay("Attack");
		// Captured once, so this shot ignores later changes to the forced target.
		CompulsionTargetObj = DCurStageMng.I.CompulsionTargetObj;
	}
	public override void Execute(float dt)								// update 함수
	{
		// With no target, go back to Stand without firing.
		if(CompulsionTargetObj == null)
		{
			cController.ChangeScene("DFireringStandState");
		}
		else
		{
			if(cController.SpriteAnimation.isPlaying == false)				// 실행이 멈췄을때
			{
				// Fires after the animation ends. The tag decides whether the rocket treats the
				// target as a monster.
				cController.SetMissile(CompulsionTargetObj, CompulsionTargetObj.tag == "Monster");
				cController.ChangeScene("DFireringStandState");			// Stand
			}
		}
	}
	public override void Exit()										// 끝나고 나갈때
	{

	}
	public override string ClassName()						// 종류를 알려줌
	{
		return "DFireringTargetShotState";
	}
	//------------------------------------ state member Function ------------------------------------//
}
