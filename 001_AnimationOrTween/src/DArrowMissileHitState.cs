/*
 * Handles the arrow missile's impact, all in Enter. It damages the target the move state found,
 * applies damage over time through SetDotDamage and hides the arrow.
 */
using UnityEngine;

public class DArrowMissileHitState : DState
{
	#region Private Members
	private DArrowMissileStateControl cController;
	#endregion


	#region Main Methods

	#region Init Method
	private void Start()
	{
		if (cController == null)
			cController = GetComponent<DArrowMissileStateControl>();
	}
	#endregion


	#region Enter Method
	public override void	Enter()
	{
		if (cController == null)
			cController = GetComponent<DArrowMissileStateControl>();

		cController.m_TargetTrans.HitObject(cController.nBasicAttack, "Thunderer", true);
		cController.m_TargetTrans.SetDotDamage();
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
		return "DArrowMissileHitState";
	}
	#endregion
}
