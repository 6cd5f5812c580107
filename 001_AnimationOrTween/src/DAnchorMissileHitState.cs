/*
 * Handles the anchor missile's impact, with all work done in Enter. It damages the target, and
 * when that target is a monster it aims up to nMissileCount semi missiles at distinct random tiles
 * at half damage. It then hides the anchor.
 */
using UnityEngine;

public class DAnchorMissileHitState : DState
{
	#region Private Members
	private DAnchorMissileStateControl cController;
	#endregion


	#region Main Methods

	#region Init Method
	private void Start()
	{
		if (cController == null)
			cController = GetComponent<DAnchorMissileStateControl>();
	}
	#endregion


	#region Enter Method
	public override void	Enter()
	{
		if (cController == null)
			cController = GetComponent<DAnchorMissileStateControl>();

		cController.m_TargetTrans.HitObject(cController.nBasicAttack, "Pumpkin", true);

		if (cController.bTargetIsMonster)
		{
			int						j = 0;
			int						nSemiMissilCount;
			int[]					nRanFloor;

			// The count is capped at the number of tiles, so enough distinct picks always exist.
			// With no tiles, nothing is launched.
			nSemiMissilCount = (HSingleton<DCurStageMng>.I.TileList.Count > cController.nMissileCount) ? cController.nMissileCount : HSingleton<DCurStageMng>.I.TileList.Count;

			nRanFloor = new int[nSemiMissilCount];
			if (nSemiMissilCount != 0)
			{
				// This is rejection sampling: a pick equal to an earlier one steps j back, so the
				// same slot is drawn again. For example, the picks 3 then 3 redraw slot 1 until it
				// differs from 3.
				do
				{
					nRanFloor[j] = UnityEngine.Random.Range(0, HSingleton<DCurStageMng>.I.TileList.Count);

					for (int i = 0; i < j; i++)
					{
						if (nRanFloor[j] == nRanFloor[i])
						{
							j--;
							break;
						}
					}
					j++;
				} while (nSemiMissilCount != j);

				for (int i = 0; i < cController.nMissileCount; i++)
				{
					if (HSingleton<DCurStageMng>.I.TileList.Count == i)
						break;

					int nMissileTileNum = nRanFloor[i];

					cController.cStateControl[i].m_TargetTrans = HSingleton<DCurStageMng>.I.TileList[nMissileTileNum];

					// Each semi missile starts from the anchor's position, which is where the
					// anchor struck.
					cController.cStateControl[i].transform.parent.localPosition = transform.parent.localPosition;

					// The semi missile gets half of the anchor's damage.
					cController.cStateControl[i].SetMissileSetting(cController.nBasicAttack/2);
				}
			}
		}

		transform.parent.gameObject.SetActive(false);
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
	}
	#endregion


	public override string	ClassName()
	{
		return "DAnchorMissileHitState";
	}
	#endregion
}
