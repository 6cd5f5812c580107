/*
 * Aim state for the stage's compulsion target: Enter stamps the shot timer and copies that target
 * into the controller's BasicTowerObj, and each Execute defers to TowerShotDelayCheck.
 */
using UnityEngine;

public class DFroggerTargetAimState : DState {

	DFroggerStateControl cController;
	DObjectState BasicTowerObj;
	
	void Start()
	{
		if (cController == null) {
			cController = GetComponent<DFroggerStateControl>();
		}
	}
	
	public override void Enter ()
	{
		if (cController == null) {
			cController = GetComponent<DFroggerStateControl>();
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
		return "DFroggerTargetAimState";
	}
	
}
