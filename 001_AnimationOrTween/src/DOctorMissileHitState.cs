/*
 * Handles the octor missile's impact, all within Enter. It damages the target chosen in the move
 * state and hides the missile.
 */
using UnityEngine;

public class DOctorMissileHitState : DState
{
	#region Private Members
	private DOctorMissileStateControl cController;
   	#endregion


	#region Main Methods

	#region Init Method
	private void Start()
	{
		if (cController == null)
			cController = GetComponent<DOctorMissileStateControl>();
	}
	#endregion


	#region Enter Method
	public override void	Enter()
	{
		if (cController == null)
			cController = GetComponent<DOctorMissileStateControl>();

		cController.m_TargetTrans.HitObject(cController.nBasicAttack, "Spikefish", true);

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
		return "DOctorMissileHitState";
	}
	#endregion
}
