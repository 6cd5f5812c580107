/*
 * Waits out the shot delay before a shot at the forced target. On entry it stamps the shot timer
 * with the flow time and copies the stage's forced target onto the controller. Each frame,
 * TowerShotDelayCheck decides when to leave.
 */
using UnityEngine;

public class DThundererTargetAimState : DState
{
	DThundererStateControl cController;
	DObjectState BasicTowerObj = null;
	void Start()
	{
		if(cController == null)
		{
			cController = GetComponent<DThundererStateControl>();
		}
	}
	
	public override void Enter()
	{
		if(cController == null)
		{
		}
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
        return "DThundererTargetAimState";
	}
}
