/*
 * Sets up the arrow missile. Start reparents it, enters the move state, records the timer value
 * and deactivates it. Update hides the arrow once the timer value is at least 3.5 below the
 * recorded one; otherwise base.Update runs the current state.
 */
using UnityEngine;

public class DArrowMissileStateControl : DMissileBaseController
{
	#region Public Members
	public double		fMoveTimeCheck;
	public float		MoveAngle;

	public Transform	vSpriteRot;
	#endregion


	#region MainMethods

	#region PreInit Method
	private void Awake()
	{
		base.Awake();
	}
	#endregion


	#region Init Method
	private void Start()
	{
		transform.parent.parent = HSingleton<DCurStageMng>.I.MissileOffsetTrans;
		ChangeScene("DArrowMissileMoveState");

		fMoveTimeCheck = DGameTimer.I.DefaultGameTime;

		transform.parent.gameObject.SetActive(false);
	}
	#endregion


	#region Update Method
	private void Update()
	{
		if (fMoveTimeCheck - DGameTimer.I.DefaultGameTime >= 3.5f)
		{
			transform.parent.gameObject.SetActive(false);
			return;
		}
		base.Update();
	}
	#endregion


	#region Destroy Method
	private void OnDestroy()
	{
		this.m_TargetTrans = null;
	}
	#endregion
	#endregion
}
