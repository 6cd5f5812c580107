/*
 * Aims the light beam at its target each frame. With no target the sprite is hidden; otherwise it
 * is stretched to the target's distance and rotated toward it. Once the hit delay passes, it
 * switches to the hit state, which strikes and returns here.
 */
using UnityEngine;

public class DLightMissileMoveState : DState
{
	#region Private Members
	private DLightMissileStateControl cController;

	private double dHitDelayCheck;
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

		dHitDelayCheck = DGameTimer.I.dFlowTime;
	}
	#endregion


	#region Execute Method
	public override void	Execute(float dt)
	{
		if (cController.m_TargetTrans == null)
		{
			cController.MissileSprite.enabled = false;
		}
		else
		{
			cController.MissileSprite.enabled = true;

			float fDistance = Vector3.Distance(cController.m_TargetTrans.getCenPos(), transform.parent.localPosition);

			// The width is the distance cut to an int, so a target 120.7 units away gives a width
			// of 120 and the beam ends at the target.
			cController.MissileSprite.width = (int)fDistance;

			float	target_x = cController.m_TargetTrans.getCenPos().x - transform.parent.localPosition.x;
			float	target_y = cController.m_TargetTrans.getCenPos().y - transform.parent.localPosition.y;

			// Atan2 gives radians, and Rad2Deg turns that into the z rotation the parent takes.
			float	angle = Mathf.Atan2(target_y, target_x) * Mathf.Rad2Deg;

			transform.parent.localEulerAngles = new Vector3(0.0f, 0.0f, angle);

			// This uses the same delay rule as the charge state, fHitDelay / nAttackSpd, so a
			// higher attack speed strikes more often.
			if (dHitDelayCheck - DGameTimer.I.dFlowTime >= cController.fHitDelay/cController.nAttackSpd)
			{
				cController.ChangeScene("DLightMissileHitState");
			}
		}
	}
	#endregion


	#region Exit Method
	public override void	Exit()
	{
	}
	#endregion


	public override string	ClassName()
	{
		return "DLightMissileMoveState";
	}
	#endregion
}
