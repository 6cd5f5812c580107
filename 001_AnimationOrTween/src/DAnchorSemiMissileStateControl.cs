/*
 * Controls a semi missile. It reparents under the stage's missile offset transform and starts
 * inactive, waiting for an anchor impact to give it a target and a position.
 */
using UnityEngine;

public class DAnchorSemiMissileStateControl : DMissileBaseController
{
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
		transform.parent.gameObject.SetActive(false);
	}
	#endregion


	#region Update Method
	private void Update()
	{
		base.Update();
	}
	#endregion


	#region Destroy Method
	private void OnDestroy()
	{
		m_TargetTrans = null;
	}
	#endregion
	#endregion
}
