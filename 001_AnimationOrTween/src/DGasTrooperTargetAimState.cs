using UnityEngine;

/// <summary>
/// Aim state for the forced target. It waits out the shot delay through TowerShotDelayCheck.
/// </summary>
public class DGasTrooperTargetAimState : DState
{
	// Data member
	private DGasTrooperStateControl cController;			// 컨트롤 박스
	private DObjectState BasicTowerObj;					// 회전타워과 연계된 Target(Sprite가 움직일 대상)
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
		// Resets the shot timer on entry, so the delay counts from the start of aiming.
		cController.m_fShotTimeCheck = DGameTimer.I.dFlowTime;
		// Records the forced target on the controller as it was on entry.
		cController.BasicTowerObj = DCurStageMng.I.CompulsionTargetObj;
	}
	public override void Execute(float dt)								// update 함수
	{
		cController.TowerShotDelayCheck();
	}
	public override void Exit()										// 끝나고 나갈때
	{

	}
	public override string ClassName()						// 종류를 알려줌
	{
		return "DGasTrooperTargetAimState";
	}
	//------------------------------------ state member Function ------------------------------------//
}
