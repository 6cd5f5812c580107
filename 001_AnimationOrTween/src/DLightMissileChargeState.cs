/*
 * Charged form of the light beam. Entering widens the beam sprite to 800, switches its animation
 * and enables the collider, whose trigger handler fills ChargeHitList. Each time the hit delay
 * passes, every listed object is damaged. Exit restores the plain beam and empties the list.
 */
using UnityEngine;

public class DLightMissileChargeState : DState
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

		cController.MissileSprite.width = 800;
		cController.MissileSpriteAni.namePrefix = "Light_ChargeMissile";
		cController.MissileCollider.enabled = true;
	}
	#endregion


	#region Execute Method
	public override void	Execute(float dt)
	{
		// This fires once the flow time is fHitDelay / nAttackSpd below the stored mark; for
		// example, a delay of 1 with speed 2 gives 0.5.
		if (dHitDelayCheck - DGameTimer.I.dFlowTime >= cController.fHitDelay/cController.nAttackSpd)
		{
			for (int i = 0; i < cController.ChargeHitList.Count; ++i)
			{
				// Null entries in the list are skipped.
				if (cController.ChargeHitList[i] != null)
				{
					cController.ChargeHitList[i].HitObject(cController.nBasicAttack, "Salamander", true);
				}
			}

			// Moving the mark to the current time starts the next period.
			dHitDelayCheck = DGameTimer.I.dFlowTime;
		}
	}
	#endregion


	#region Exit Method
	public override void	Exit()
	{
		cController.MissileSprite.width = 0;
		cController.MissileCollider.enabled = false;
		cController.MissileSpriteAni.namePrefix = "LightMissile";
		cController.ChargeHitList.Clear();
	}
	#endregion


	public override string	ClassName()
	{
		return "DLightMissileHitState";
	}
	#endregion
}
