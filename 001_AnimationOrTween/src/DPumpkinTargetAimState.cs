using UnityEngine;

public class DPumpkinTargetAimState : DState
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
		// The shot timer restarts and the forced target is kept for the delay check.
		cController.m_fShotTimeCheck = DGameTimer.I.dFlowTime;
		cController.BasicTowerObj = HSingleton<DCurStageMng>.I.CompulsionTargetObj;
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
		return "DPumpkinTargetAimState";
	}
}
