/*
 * Holds the light beam's shared data: sprite, animation, collider, charge list, hit delay, attack
 * speed and the tower controller whose charge count the hit state raises. It starts in the move
 * state. The setters store the delay and speed, and UpgradeMissile thickens the sprite and the
 * collider.
 */
using UnityEngine;
using System.Collections.Generic;

public class DLightMissileStateControl : DMissileBaseController
{
	#region Public Members
	public UISprite	MissileSprite;
	public UISpriteAnimation MissileSpriteAni;

	public List<DObjectState> ChargeHitList;
	public BoxCollider2D MissileCollider;

	public float	fHitDelay;

	public int		nAttackSpd;
	public DSalamanderStateControl cTowerStateCtrl;
	#endregion


	#region MainMethods

	#region PreInit Method
	private void Awake()
	{
		base.Awake();

		// The list is created in Awake, which runs before Start and before any trigger callback,
		// so it exists when the collider check first adds to it.
		ChargeHitList = new List<DObjectState>();
	}
	#endregion


	#region Init Method
	private void Start()
	{
		transform.parent.parent = HSingleton<DCurStageMng>.I.MissileOffsetTrans;

		ChangeScene("DLightMissileMoveState");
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
		ChargeHitList.Clear();
		ChargeHitList = null;
	}
	#endregion


	public void AttackDelaySetting(float _fHitDelay)
	{
		fHitDelay = _fHitDelay;
	}

	public void SetAttSpd(int nAttSpd)
	{
		nAttackSpd = nAttSpd;
	}

	public void UpgradeMissile()
	{
		MissileSprite.height += 3;
		// The collider's y size grows by the same 3 units as the sprite height, so the hit area
		// stays the same thickness as the drawn beam.
		MissileCollider.size += Vector2.up * 3.0f;
	}
	#endregion
}
