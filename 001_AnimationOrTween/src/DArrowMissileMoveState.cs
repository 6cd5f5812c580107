/*
 * Straight flight of the arrow missile along MoveAngle in radians, with its sprite turned to match
 * each frame. After each step it tests monsters first, by distance to their centres, and then
 * tiles, by a small circle against each tile's rectangle. The first match becomes the target and
 * the state switches to the hit state.
 */
using UnityEngine;

public class DArrowMissileMoveState : DState
{
	#region Private Members
	private DArrowMissileStateControl cController;

	private float fMoveDistance;
	private Vector3 vRotVec3;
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

		fMoveDistance = 0.0f;

		vRotVec3 = cController.vSpriteRot.localEulerAngles;
	}
	#endregion


	#region Execute Method
	public override void	Execute(float dt)
	{
		cController.vPos		= transform.parent.localPosition;
		cController.vPos.x		+= Mathf.Cos(cController.MoveAngle) * cController.fMissileSpeed * DGameTimer.I.nGameSpeed * Time.deltaTime;
		cController.vPos.y		+= Mathf.Sin(cController.MoveAngle) * cController.fMissileSpeed * DGameTimer.I.nGameSpeed * Time.deltaTime;

		// Rad2Deg turns the radian heading into the sprite's z rotation; for example, π/2 gives 90
		// degrees.
		vRotVec3.z = cController.MoveAngle * Mathf.Rad2Deg;

		cController.vSpriteRot.localEulerAngles = vRotVec3;

		transform.parent.localPosition = cController.vPos;

		// Monsters are tested first, so an arrow near both a monster and a tile hits the monster.
		for (int i = 0; i < HSingleton<DCurStageMng>.I.MonsterList.Count; ++i)
		{
			if (Vector3.Distance(HSingleton<DCurStageMng>.I.MonsterList[i].getCenPos(), transform.parent.localPosition) <= 25.0f)
			{
				cController.m_TargetTrans = HSingleton<DCurStageMng>.I.MonsterList[i];
				cController.ChangeScene("DArrowMissileHitState");
				// Returning at once stops a later match in the same frame from replacing the
				// target.
				return;
			}
		}

		for (int i = 0; i < HSingleton<DCurStageMng>.I.TileList.Count; ++i)
		{
			// The arrow counts as a 5-unit circle, and a tile is hit when that circle meets the
			// rectangle between the tile's LB and RT corners.
			if (DMath.CircleToRect(transform.parent.localPosition, 5.0f, HSingleton<DCurStageMng>.I.TileList[i].getLBPos(), HSingleton<DCurStageMng>.I.TileList[i].getRTPos()))
			{
				cController.m_TargetTrans = HSingleton<DCurStageMng>.I.TileList[i];
				cController.ChangeScene("DArrowMissileHitState");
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
		return "DArrowMissileMoveState";
	}
	#endregion
}
