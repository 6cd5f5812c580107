/*
 * Waits out the shot delay before a shot at ordinary monsters. Entry records the flow time as the
 * start of the delay, and each frame TowerShotDelayCheck decides when to move on.
 */
using UnityEngine;

public class DPumpkinMonsterAimState : DState
{
	DPumpkinStateControl cController;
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
		cController.m_fShotTimeCheck = DGameTimer.I.dFlowTime;
	}
	
	public override void Execute(float dt)
	{
		cController.TowerShotDelayCheck();
	}
	
	public override void Exit()
	{
	}
	
	public override string ClassName()
	{
		return "DPumpkinMonsterAimState";
	}
}
