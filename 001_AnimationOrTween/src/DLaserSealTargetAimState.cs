/*
 * Waits out the shot delay before a shot at the stage's forced target. On entry it stamps the
 * controller's shot timer with the game timer's flow time and copies the forced target onto the
 * controller. Each frame, TowerShotDelayCheck decides when to leave.
 */
using UnityEngine;

public class DLaserSealTargetAimState : DState
{
	DLaserSealStateControl cController;
	DObjectState BasicTowerObj = null;
	void Start()
	{
		if(cController == null)
		{
			cController = GetComponent<DLaserSealStateControl>();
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
        return "DLaserSealTargetAimState";
	}
}
