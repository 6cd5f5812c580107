/*
 * Aim state for monsters: Enter stamps the controller's shot timer with the current flow time, and
 * each Execute hands the timing to TowerShotDelayCheck.
 */
using UnityEngine;

public class DGasTrooperMonsterAimState : DState {

	DGasTrooperStateControl cController;
	
	void Start()
	{
		if (cController == null) {
			cController = GetComponent<DGasTrooperStateControl>();
		}
	}
	
	public override void Enter ()
	{
		if (cController == null) {
			cController = GetComponent<DGasTrooperStateControl>();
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
		return "DGasTrooperMonsterAimState";
	}
	
}
