/*
 * Drives the airplane missile's flight phase. A carrier transform moves from the launcher along a
 * fixed heading while the missile sprites fade out. Any tile or monster that comes within a radius
 * of the carrier is hit. The controller's m_ObjList records the objects already hit, and ShotEnd
 * clears it when this state exits, so one shot hits each object at most once. The phase returns to
 * the stand state once the first sprite is 1000 units or more from the launcher.
 */
using UnityEngine;

public class DAirplaneMissileHitState : DState
{
	#region Private Members
	private DAirplaneMissileStateControl cController;
	private int	nFirstExecute;

	private float fTime;
	private float fMoveDistance;
	private Vector3 vRotVec3;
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

		// Sprites start fully visible, so the fade in Execute runs down from 1.
		for (int i = 0; i < cController.MissileCount; ++i)
			cController.MissileSprite[i].alpha = 1.0f;

		nFirstExecute = 0;

		vRotVec3 = cController.HideMissileTrans.localEulerAngles;

		// The carrier starts at the launcher's position on every shot, and later frames move it on
		// from there.
		cController.HideMissileTrans.localPosition = transform.parent.localPosition;

		fMoveDistance = 0.0f;
		fTime = Time.time;
	}
	#endregion


	#region Execute Method
	public override void	Execute(float dt)
	{
		// Alpha drops by 2 per second times the game speed. At speed 1, a sprite goes from 1 to 0
		// in half a second.
		for (int i = 0; i < cController.MissileCount; ++i)
			cController.MissileSprite[i].alpha -= 2.0f * DGameTimer.I.nGameSpeed * dt;

		// The heading is AngleVec3.z in degrees, converted to radians for Cos and Sin. The step
		// per frame is missile speed times game speed times frame time.
		cController.vPos					= cController.HideMissileTrans.localPosition;
		cController.vPos.x					+= Mathf.Cos(cController.AngleVec3.z * Mathf.Deg2Rad) * cController.fMissileSpeed * DGameTimer.I.nGameSpeed * Time.deltaTime;
		cController.vPos.y					+= Mathf.Sin(cController.AngleVec3.z * Mathf.Deg2Rad) * cController.fMissileSpeed * DGameTimer.I.nGameSpeed * Time.deltaTime;
		cController.HideMissileTrans.localPosition		= cController.vPos;

		int nScanMosnter;

		// The hit radius grows with missile count: 1 missile gives 20 + 10 = 30, and 3 missiles
		// give 50.
		nScanMosnter = 20 + (cController.MissileCount*10);

		for (int i = 0; i < HSingleton<DCurStageMng>.I.TileList.Count; ++i)
		{
			// Skipping listed objects keeps a single shot from hitting the same tile again on
			// later frames.
			if (!cController.m_ObjList.Contains(HSingleton<DCurStageMng>.I.TileList[i]))
			{
				if (Vector3.Distance(HSingleton<DCurStageMng>.I.TileList[i].getCenPos(), cController.HideMissileTrans.localPosition) <= nScanMosnter)
				{
					HSingleton<DCurStageMng>.I.TileList[i].HitObject(cController.nBasicAttack, "LaserSeal", true);
					cController.m_ObjList.Add(HSingleton<DCurStageMng>.I.TileList[i]);
				}
			}
		}

		for (int i = 0; i < HSingleton<DCurStageMng>.I.MonsterList.Count; ++i)
		{
			if (!cController.m_ObjList.Contains(HSingleton<DCurStageMng>.I.MonsterList[i]))
			{
				if (Vector3.Distance(HSingleton<DCurStageMng>.I.MonsterList[i].getCenPos(), cController.HideMissileTrans.localPosition) <= nScanMosnter)
				{
					HSingleton<DCurStageMng>.I.MonsterList[i].HitObject(cController.nBasicAttack, "LaserSeal", true);
					cController.m_ObjList.Add(HSingleton<DCurStageMng>.I.MonsterList[i]);
				}
			}
		}

		if (Vector2.Distance(cController.MissileSprite[0].transform.localPosition,transform.parent.localPosition) >= 1000.0f)
			cController.ChangeScene("DAirplaneMissileStandState");
	}
	#endregion


	#region Exit Method
	public override void	Exit()
	{
		for (int i = 0; i < cController.MissileCount; ++i)
			cController.MissileSprite[i].alpha = 0.0f;
		cController.ShotEnd();
	}
	#endregion


	public override string	ClassName()
	{
		return "DAirplaneMissileHitState";
	}
	#endregion
}
