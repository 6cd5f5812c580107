/*
 * Waits out the shot delay before a shot at ordinary monsters. Entry stamps the shot timer with
 * the flow time, and TowerShotDelayCheck runs every frame to decide when the delay is over.
 */
using UnityEngine;

public class DThundererMonsterAimState : DState
{
	DThundererStateControl cController;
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
			cController = GetComponent<DThundererStateControl>();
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
		return "DThundererMonsterAimState";
	}
}
