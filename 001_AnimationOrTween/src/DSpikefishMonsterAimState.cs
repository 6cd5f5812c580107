/*
 * Stamps the controller's shot time on entry. Every frame it then hands the shot timing to
 * TowerShotDelayCheck on the controller.
 */
using UnityEngine;

public class DSpikefishMonsterAimState : DState 
{
	//컨트롤러 컴포넌트
	private DSpikefishStateControl cController;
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
		return "DSpikefishMonsterAimState";
	}
}
