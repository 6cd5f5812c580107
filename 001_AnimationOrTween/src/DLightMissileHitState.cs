/*
 * A single strike of the light beam. On entering it damages the current target, switches straight
 * back to the move state and adds one to the tower's charge count.
 */
using UnityEngine;

public class DLightMissileHitState : DState
{
	#region Private Members
	private DLightMissileStateControl cController;
	#endregion


	#region Main Methods

	#region Init Method
	private void Start()
	{
		if (cController == null)
			cController = GetComponent<DLightMissileStateControl>();
	}
	#endregion


	#region Enter Method
	public override void	Enter()
	{
		if (cController == null)
			cController = GetComponent<DLightMissileStateControl>();

		cController.m_TargetTrans.HitObject(cController.nBasicAttack, "Salamander", true);

		cController.ChangeScene("DLightMissileMoveState");

		cController.cTowerStateCtrl.nChargeCount += 1;

	}
	#endregion


	#region Execute Method
	public override void	Execute(float dt)
	{
	}
	#endregion


	#region Exit Method
	public override void	Exit()
	{
	}
	#endregion


	public override string	ClassName()
	{
		return "DLightMissileHitState";
	}
	#endregion
}
