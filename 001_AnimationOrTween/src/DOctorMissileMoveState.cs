/*
 * Straight flight of the octor missile along MoveAngle in radians. Each frame it steps forward,
 * then tests monsters within 25 units of their centres, and after them tiles with a 15-unit circle
 * against their rectangles. The first match is stored as the target, bIsMonster records which list
 * it came from, and the state moves to the hit state.
 */
using UnityEngine;

public class DOctorMissileMoveState : DState
{
	#region Private Members
	private DOctorMissileStateControl cController;
	private float fMoveDistance;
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

		fMoveDistance = 0.0f;

		// The sprite turns to the heading minus 180 degrees, so a heading of 0 radians gives -180.
		cController.MissileSprite.transform.localEulerAngles = new Vector3(0.0f, 0.0f, cController.MoveAngle * Mathf.Rad2Deg - 180.0f);
	}
	#endregion


	#region Execute Method
	public override void	Execute(float dt)
	{
		cController.vPos		= transform.parent.localPosition;
		cController.vPos.x		+= Mathf.Cos(cController.MoveAngle) * cController.fMissileSpeed * DGameTimer.I.nGameSpeed * Time.deltaTime;
		cController.vPos.y		+= Mathf.Sin(cController.MoveAngle) * cController.fMissileSpeed * DGameTimer.I.nGameSpeed * Time.deltaTime;
		transform.parent.localPosition = cController.vPos;

		// Monsters take priority, because the tile loop is only reached when no monster is within
		// range.
		for (int i = 0; i < HSingleton<DCurStageMng>.I.MonsterList.Count; ++i)
		{
			if (Vector3.Distance(HSingleton<DCurStageMng>.I.MonsterList[i].getCenPos(), transform.parent.localPosition) <= 25.0f)
			{
				cController.m_TargetTrans = HSingleton<DCurStageMng>.I.MonsterList[i];
				cController.bIsMonster = true;
				cController.ChangeScene("DOctorMissileHitState");
				return;
			}
		}

		for (int i = 0; i < HSingleton<DCurStageMng>.I.TileList.Count; ++i)
		{
			// The 15-unit circle is wider than the arrow's 5, so this missile meets tiles from
			// further away.
			if (DMath.CircleToRect(transform.parent.localPosition, 15.0f, HSingleton<DCurStageMng>.I.TileList[i].getLBPos(), HSingleton<DCurStageMng>.I.TileList[i].getRTPos()))
			{
				cController.m_TargetTrans = HSingleton<DCurStageMng>.I.TileList[i];
				cController.bIsMonster = false;
				cController.ChangeScene("DOctorMissileHitState");
				return;
			}
		}
	}
	#endregion


	#region Exit Method
	public override void	Exit()
	{
	}
	#endregion


	public override string	ClassName()
	{
		return "DOctorMissileMoveState";
	}
	#endregion
}
