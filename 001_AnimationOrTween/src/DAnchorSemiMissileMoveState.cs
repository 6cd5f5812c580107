/*
 * Straight-line flight of a semi missile. Enter fixes the heading and the distance to the target's
 * centre, and each frame the missile steps along that heading. Once it has covered the entry
 * distance, it hits the target, or hides itself if the target is gone. The heading is never
 * recomputed, so the missile flies to where the target was at launch.
 */
using UnityEngine;

public class DAnchorSemiMissileMoveState : DState
{
	#region Private Members
	private DAnchorSemiMissileStateControl cController;
	private float fAngle;
	private float fDistance;

	private Vector3 FirstPosVec3;
	#endregion


	#region Main Methods

	#region Init Method
	private void Start()
	{
		if (cController == null)
			cController = GetComponent<DAnchorSemiMissileStateControl>();
	}
	#endregion


	#region Enter Method
	public override void	Enter()
	{
		if (cController == null)
			cController = GetComponent<DAnchorSemiMissileStateControl>();

		// vPos is set once here and built up in Execute, rather than reread from the transform
		// each frame.
		cController.vPos		= transform.parent.localPosition;

		fDistance = Vector2.Distance(cController.m_TargetTrans.getCenPos(), transform.parent.localPosition);
		fAngle = Mathf.Atan2(cController.m_TargetTrans.getCenPos().y - cController.vPos.y ,cController.m_TargetTrans.getCenPos().x - cController.vPos.x);

		FirstPosVec3 = transform.parent.localPosition;
	}
	#endregion


	#region Execute Method
	public override void	Execute(float dt)
	{
		cController.vPos.x		+= Mathf.Cos(fAngle) * cController.fMissileSpeed * DGameTimer.I.nGameSpeed * Time.deltaTime;
		cController.vPos.y		+= Mathf.Sin(fAngle) * cController.fMissileSpeed * DGameTimer.I.nGameSpeed * Time.deltaTime;

		transform.parent.localPosition = cController.vPos;

		if (cController.m_TargetTrans != null)
		{
			// Example: for a target 200 units away at entry, the hit fires on the first frame the
			// distance travelled from FirstPosVec3 reaches 200.
			if (Vector2.Distance(FirstPosVec3, transform.parent.localPosition) >= fDistance)
				cController.ChangeScene("DAnchorSemiMissileHitState");
		}
		else
		{
			// Without a target the shot hides once it has covered the entry distance.
			if (Vector2.Distance(FirstPosVec3, transform.parent.localPosition) >= fDistance)
				transform.parent.gameObject.SetActive(false);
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
		return "DAnchorSemiMissileMoveState";
	}
	#endregion
}
