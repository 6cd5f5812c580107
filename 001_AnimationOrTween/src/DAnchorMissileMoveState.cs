/*
 * Homing flight of the anchor missile. Each frame the heading is recomputed toward the target's
 * centre, and the missile steps one frame's distance that way. Within 25 units of the target it
 * switches to the hit state.
 */
using UnityEngine;

public class DAnchorMissileMoveState : DState
{
	#region Private Members
	private DAnchorMissileStateControl cController;
	#endregion


	#region Main Methods

	#region Init Method
	private void Start()
	{
		if (cController == null)
			cController = GetComponent<DAnchorMissileStateControl>();
	}
	#endregion


	#region Enter Method
	public override void	Enter()
	{
		if (cController == null)
			cController = GetComponent<DAnchorMissileStateControl>();
	}
	#endregion


	#region Execute Method
	public override void	Execute(float dt)
	{
		cController.vPos		= transform.parent.localPosition;

		// Atan2 of the offset gives the heading in radians, recomputed every frame, so a moving
		// target is followed.
		float fAngle = Mathf.Atan2(cController.m_TargetTrans.getCenPos().y - cController.vPos.y, cController.m_TargetTrans.getCenPos().x - cController.vPos.x);

		cController.vPos.x		+= Mathf.Cos(fAngle) * cController.fMissileSpeed * DGameTimer.I.nGameSpeed * Time.deltaTime;
		cController.vPos.y		+= Mathf.Sin(fAngle) * cController.fMissileSpeed * DGameTimer.I.nGameSpeed * Time.deltaTime;

		transform.parent.localPosition = cController.vPos;

		// Vector2 drops z, so only the x and y gap counts toward the 25-unit hit range.
		if (Vector2.Distance(cController.m_TargetTrans.getCenPos(), transform.parent.localPosition) <= 25.0f)
			cController.ChangeScene("DAnchorMissileHitState");
	}
	#endregion


	#region Exit Method
	public override void	Exit()
	{
	}
	#endregion


	public override string	ClassName()
	{
		return "DAnchorMissileMoveState";
	}
	#endregion
}
