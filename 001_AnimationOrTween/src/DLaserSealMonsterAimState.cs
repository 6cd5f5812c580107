/*
 * Waits while the LaserSeal tower has targets. Enter stamps the shot timer, and each Execute
 * either falls back to stand or lets TowerShotDelayCheck switch to a shot state.
 */
using UnityEngine;

public class DLaserSealMonsterAimState : DState
{
	private DLaserSealStateControl cController;
	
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
			cController = GetComponent<DLaserSealStateControl>();
		}

		cController.m_fShotTimeCheck = DGameTimer.I.dFlowTime;
	}
	
	public override void Execute(float dt)
	{
		// Going back to stand when a forced target is in range lets the stand state send the tower
		// to target aiming.
		if((cController.m_TransList.Count == 0) ||
		   (HSingleton<DCurStageMng>.I.CompulsionTargetObj != null &&
		 DMath.CircleToCircle(cController.vCenterPosVec, cController.nAttackDistance, HSingleton<DCurStageMng>.I.CompulsionTargetObj.getCenPos(), HSingleton<DCurStageMng>.I.CompulsionTargetObj.fRadius) == true))
		{
			cController.ChangeScene("DLaserSealStandState");
			return;
		}
		
		cController.TowerShotDelayCheck();
	}
	
	public override void Exit()
	{
	}
	
	public override string ClassName()
	{
		return "DLaserSealMonsterAimState";
	}
}
