using UnityEngine;

/// <summary>
/// Aim state for ordinary monsters. It waits out the shot delay before shooting.
/// </summary>
public class DFireringMonsterAimState : DState
{
	// Data member
	private DFireringStateControl cController;							// 컨트롤 박스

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
		// Restarts the shot timer on entry to aiming.
		cController.m_fShotTimeCheck = DGameTimer.I.dFlowTime;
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
		return "DFireringMonsterAimState";
	}
	//------------------------------------ state member Function ------------------------------------//
}
