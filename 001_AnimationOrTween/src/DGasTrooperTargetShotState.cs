using UnityEngine;

/// <summary>
/// Plays the attack animation, then fires at the forced target captured on entry.
/// </summary>
public class DGasTrooperTargetShotState: DState
{
	// Data member
	private DGasTrooperStateControl cController;			// 컨트롤 박스
	private DObjectState CompulsionTargetObj;			// 타겟	
	//------------------------------------ Inspector Valable ------------------------------------//
	// ------------------------------------ Basic MonoBehaviour Function ------------------------------------ //
	private void Start()
	{
		if(cController == null)
		{
			cController = GetComponent<DGasTrooperStateControl>();		
		}

	}
	//------------------------------------ object member Function ------------------------------------//

	//------------------------------------ State Function implementation ------------------------------------//
	public override void Enter()									// State 를 들어가면 자동으로 실행
	{
		if(cController == null)
		{
			cController = GetComponent<DGasTrooperStateControl>();		
		}
		cController.AnimationPlay("Attack");
		// Captured once, so changing the forced target later does not redirect this shot.
		CompulsionTargetObj = DCurStageMng.I.CompulsionTargetObj;
	}
	public override void Execute(float dt)								// update 함수
	{
		// With no target, go back to Stand without firing.
		if(CompulsionTargetObj == null)
		{
			cController.ChangeScene("DGasTrooperStandState");
		}
		else
		{
			// Fires only after the attack animation has stopped.
			if(cController.SpriteAnimation.isPlaying == false)				// 실행이 멈췄을때
			{
				cController.ChangeScene("DGasTrooperStandState");			// Stand
				cController.SetMissile(CompulsionTargetObj);
			}
		}
	}
	public override void Exit()										// 끝나고 나갈때
	{

	}
	public override string ClassName()						// 종류를 알려줌
	{
		return "DGasTrooperTargetShotState";
	}
	//------------------------------------ state member Function ------------------------------------//
}
