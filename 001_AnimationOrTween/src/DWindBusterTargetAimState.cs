/*
 * Aim state for the compulsion target: Enter stamps the shot timer with the current flow time and
 * stores that target as the controller's BasicTowerObj, and each Execute defers to
 * TowerShotDelayCheck.
 */
using UnityEngine;

public class DWindBusterTargetAimState : DState {

	DWindBusterStateControl cController;
	DObjectState BasicTowerObj;

	void Start()
	{
		if (cController == null) {
			cController = GetComponent<DWindBusterStateControl>();
		}
	}

	public override void Enter ()
	{
		if (cController == null) {
			cController = GetComponent<DWindBusterStateControl>();
		}
		
		cController.m_fShotTimeCheck = DGameTimer.I.dFlowTime;
		cController.BasicTowerObj = HSingleton<DCurStageMng>.I.CompulsionTargetObj;
	}

	public override void Execute (float dt)
	{
		cController.TowerShotDelayCheck ();
	}

	public override void Exit ()
	{

	}

	public override string ClassName ()
	{
		return "DWindBusterTargetAimState";
	}
	
}
