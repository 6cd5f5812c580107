/*
 * Handles a semi missile's impact. On entering it damages its target with the damage the anchor
 * handed it, then hides its own object until it is launched again.
 */
using UnityEngine;

public class DAnchorSemiMissileHitState : DState
{
	#region Private Members
	private DAnchorSemiMissileStateControl cController;
	#endregion


	#region Main Methods

	#region Init Method
	private void Start()
	{
		if (cController == null)
			cController = GetComponent<DAnchorSemiMissileStateControl>();
	}
	#endregion


	#region Enter Method
	public override void	Enter()
	{
		if (cController == null)
			cController = GetComponent<DAnchorSemiMissileStateControl>();

		cController.m_TargetTrans.HitObject(cController.nBasicAttack, "PumpkinSemi", true);

		transform.parent.gameObject.SetActive(false);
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
		return "DAnchorSemiMissileHitState";
	}
	#endregion
}
