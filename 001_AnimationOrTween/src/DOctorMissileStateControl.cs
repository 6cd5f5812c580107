/*
 * Sets up the octor missile. Start reparents it, records the timer value and deactivates it.
 * Update hides it once the timer value is at least 3.5 below that record; otherwise base.Update
 * runs the current state. bIsMonster shows whether the last target was a monster.
 */
using UnityEngine;

public class DOctorMissileStateControl : DMissileBaseController
{
	#region Public Members
	public double		fMoveTimeCheck;
	public float		MoveAngle;
	public bool			bIsMonster;
	public UISprite		MissileSprite;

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
