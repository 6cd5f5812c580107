/*
 * Sets up the anchor missile. In Start it reparents itself, spawns four semi-missile prefabs for
 * the hit state to aim later, sets the launch count to 2 and enters the move state. Each Update
 * hides the missile once its target is gone, before base.Update runs. UpgradeMissile raises how
 * many semi missiles each impact launches.
 */
using UnityEngine;

public class DAnchorMissileStateControl : DMissileBaseController
{
	#region Public Members
	public DAnchorSemiMissileStateControl[] cStateControl = new DAnchorSemiMissileStateControl[4];

	public int	nMissileCount;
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

		CreateMissile();

		nMissileCount = 2;

		ChangeScene("DAnchorMissileMoveState");
	}
	#endregion


	#region Update Method
	private void Update()
	{
		if (m_TargetTrans == null)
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
		m_TargetTrans = null;

		// The spawned semi missiles are destroyed along with the anchor, and empty slots are
		// skipped.
		for (int i = 0; i < 4; ++i)
		{
			if (cStateControl[i] != null)
			{
				HSingleton<HPrefabMng>.I.DestroyPrefab(cStateControl[i].gameObject);
				cStateControl[i] = null;
			}
		}
	}
	#endregion


	private void CreateMissile()
	{
		for (int i = 0; i < 4; ++i)
		{
			GameObject MissileType = HSingleton<HPrefabMng>.I.CreateOverlapPrefab(HSingleton<DCurStageMng>.I.MissileOffsetTrans.gameObject,
 				E_H_RESOURCELOAD.E_4_GameScene,"4_Missile/DAnchorSemiMissilePrefab", transform.parent.localPosition, Vector3.one, transform.parent.name+ "DAnchorSemiMissilePrefab" + i, string.Empty);

			// Keeps the controller found on each prefab's MotionState child.
			cStateControl[i] = MissileType.transform.FindChild("MotionState").GetComponent<DAnchorSemiMissileStateControl>();
		}
	}

	public void UpgradeMissile()
	{
		nMissileCount += 1;
	}
	#endregion
}
