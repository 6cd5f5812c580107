/*
 * Aiming state of a Spikefish tower while a forced target is in range: Enter restamps
 * m_fShotTimeCheck from dFlowTime and stores the stage's CompulsionTargetObj in the controller's
 * BasicTowerObj, then each Execute calls TowerShotDelayCheck.
 */
using UnityEngine;

public class DSpikefishTargetAimState : DState 
{
	//컨트롤러 컴포넌트
	private DSpikefishStateControl cController;
	private DObjectState BasicTowerObj;
	// Use this for initialization
	void Start () 
	{
		if ( cController == null )
		{
			cController = GetComponent<DSpikefishStateControl>();
		}
	}


	public override void Enter()
	{
		if ( cController == null )
		{
			cController = GetComponent<DSpikefishStateControl>();
		}
		cController.m_fShotTimeCheck = DGameTimer.I.dFlowTime;
		cController.BasicTowerObj = HSingleton<DCurStageMng>.I.CompulsionTargetObj;
	}

	public override void Execute ( float dt )
	{
		cController.TowerShotDelayCheck ();
	}

	public override void Exit ()
	{

	}

	public override string ClassName ()
	{
		return "DSpikefishTargetAimState";
	}
}
