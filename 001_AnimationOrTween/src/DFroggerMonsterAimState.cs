/*
 * Aim state for ordinary monsters: Enter stamps the controller's shot timer with the current flow
 * time, and each Execute leaves the timing to TowerShotDelayCheck.
 */
using UnityEngine;

public class DFroggerMonsterAimState : DState {

	DFroggerStateControl cController;
	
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
	}
	
	public override void Execute (float dt)
	{
		cController.TowerShotDelayCheck ();
	}
	
	public override void Exit ()
	{
		return;
	}
	
	public override string ClassName ()
	{
		return "DFroggerMonsterAimState";
	}
	
}
