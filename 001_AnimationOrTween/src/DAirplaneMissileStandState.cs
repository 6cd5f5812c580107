/*
 * Idle state of the airplane missile. Entering hides every sprite, nothing happens per frame, and
 * leaving clears the controller's hit list, so the next flight starts with no object marked as
 * already hit.
 */
using UnityEngine;

public class DAirplaneMissileStandState : DState
{
	#region Private Members
	private DAirplaneMissileStateControl cController;
	#endregion


	#region Main Methods

	#region Init Method
	private void Start()
	{
		if (cController == null)
			cController = GetComponent<DAirplaneMissileStateControl>();
	}
	#endregion


	#region Enter Method
	public override void	Enter()
	{
		if (cController == null)
			cController = GetComponent<DAirplaneMissileStateControl>();

		for (int i = 0; i < cController.MissileCount; ++i)
			cController.MissileSprite[i].alpha = 0.0f;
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
		cController.ShotEnd();
	}
	#endregion


	public override string	ClassName()
	{
		return "DAirplaneMissileStandState";
	}
	#endregion
}
