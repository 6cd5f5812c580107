/*
 * Holds the airplane missile's shared data, sets it up and starts it in the stand state. The
 * flight state reads the sprites, heading, carrier transform and count from here and fills
 * m_ObjList. SetRotation and UpgradeMissile change the heading and the missile count between
 * shots.
 */
using UnityEngine;
using System.Collections.Generic;

public class DAirplaneMissileStateControl : DMissileBaseController
{
	#region Public Members
	public UISprite[]		MissileSprite = new UISprite[3];
	public Vector3			AngleVec3;
	public List<DObjectState>	m_ObjList;

	public Transform		HideMissileTrans;
	public int			MissileCount = 1;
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
		// Both the launcher object and the carrier go under the stage's missile offset transform,
		// so their local positions are measured in one space.
		transform.parent.parent = HSingleton<DCurStageMng>.I.MissileOffsetTrans;
		HideMissileTrans.parent = HSingleton<DCurStageMng>.I.MissileOffsetTrans;
		ChangeScene("DAirplaneMissileStandState");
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

		m_ObjList.Clear();
		m_ObjList = null;
	}
	#endregion


	public void ShotEnd()
	{
		m_ObjList.Clear();
	}


	public void SetRotation(Vector3 _AngleVec3)
	{
		AngleVec3 = _AngleVec3;

		transform.parent.localEulerAngles = AngleVec3;
	}

	public void UpgradeMissile()
	{
		MissileCount += 1;
	}
	#endregion
}
