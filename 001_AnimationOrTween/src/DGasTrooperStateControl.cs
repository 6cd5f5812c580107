using UnityEngine;

/// <summary>
/// Controller for the slowing tower. It owns one missile that is reused for every shot.
/// </summary>
public class DGasTrooperStateControl : DTowerBaseController
{
	public DMoonMissileStateControl MissileGame;
	public float fSlowTime = 1.0f;		// 늦어지는 시간

	//------------------------------------ Inspector Valable ------------------------------------//


	// ------------------------------------ Basic Unity3D Event Function ------------------------------------ //
	protected void Awake()
	{
		nMissileCount = 0;							// 처리할 Missile 인덱스 초기화
		nUpgradeCount = 0;							// 업그레이드 횟수 초기화

		UpgradUIInfo.cMng = this;

		nTowerBaseAttackDamage = DValueTableMng.I.GetTowerInfo(E_D_TOWER_INFO.E_D_MOONTOWER_ATT);										// 공격력 설정
		nTowerUpgradeDamage = DValueTableMng.I.GetTowerInfo(E_D_TOWER_INFO.E_D_MOONTOWER_UPGRADE_ATT);
		nAttackDistance = DValueTableMng.I.GetTowerInfo(E_D_TOWER_INFO.E_D_MOONTOWER_DIST);												// 공격 거리
		nAttackUpgradeDistance = DValueTableMng.I.GetTowerInfo(E_D_TOWER_INFO.E_D_MOONTOWER_UPGRADE_DIST);							// 업그레이드 공격 거리
		// Table values are in hundredths of a second, so 150 gives 1.5.
		m_fShotDelay = DValueTableMng.I.GetTowerInfo(E_D_TOWER_INFO.E_D_MOONTOWER_ATT_SPEED) * 0.01f;									// 공격 간격
		fUpgradeDelay = DValueTableMng.I.GetTowerInfo(E_D_TOWER_INFO.E_D_MOONTOWER_UPGRADE_ATT_SPEED) * 0.01f;							// 업그레이드 공격 간격

		// Slow duration that SetMissile passes to the missile on every shot.
		fSlowTime = System.Convert.ToSingle(DValueTableMng.I.GetSpecialInfo(E_D_SPECIALINFO.E_D_MOONSLOWTIME));	// 둔화시간
		base.Awake();
	}

	protected void Start()
	{
		// Adds the digit at index 4 of the great-grandparent name to the sprite depth; if index 4
		// is '3', depth rises by 3. The name must be at least 5 characters with a digit there.
		// This must run before the reparenting in Start.
		int nTowerPosY = int.Parse(transform.parent.parent.parent.name.Substring(4, 1));
		m_TowerSprite.width = nSpriteRadius * 2;
		m_TowerSprite.height = nSpriteRadius * 2;
		m_TowerSprite.depth += nTowerPosY;

		ChangeScene("DGasTrooperStandState");
		transform.parent.parent = DCurStageMng.I.TowerOffsetTrans;
		UpgradeMoney =  DValueTableMng.I.GetTowerInfo(E_D_TOWER_INFO.E_D_MOONTOWER_UPGRADE1_MONEY);
		// The center sits 25 right and 25 down from the parent position. Range checks and the
		// missile spawn point both use it.
		vCenterPosVec = transform.parent.localPosition;
		vCenterPosVec.x += 25f;
		vCenterPosVec.y -= 25f;


		// Must follow the center calculation, because the missile is spawned at vCenterPosVec.
		CreateMissile();
		base.Start();
	}

	protected void Update()
	{
		// Keeps m_TransList in step with range: monsters entering are added once, monsters leaving
		// are removed.
		for (int i = 0; i < DCurStageMng.I.MonsterList.Count; i++)					// 리스트 갯수만큼 배열 돌려줌
		{
			if (DMath.CircleToCircle(vCenterPosVec,						// 원의 바로중심을 잡아줌
				nAttackDistance, DCurStageMng.I.MonsterList[i].getCenPos(), DCurStageMng.I.MonsterList[i].fRadius))		// 중심센터가 몬스터의 스케일 업다운이라는게 있는데 스케일의 0 센터가 몬스터 발 top의 포지션에 있어서 찍히면 안됨
			{
				if (m_TransList.Contains(DCurStageMng.I.MonsterList[i]) == false)				// 리스트에 안들어왔을때
				{
					m_TransList.Add(DCurStageMng.I.MonsterList[i]);				// 추가
				}
			}
			else
			{
				if (m_TransList.Contains(DCurStageMng.I.MonsterList[i]) == true)					// 충돌을 했는데
				{
					m_TransList.Remove(DCurStageMng.I.MonsterList[i]);															// 리스트에서 삭제
				}
			}
		}

		for (int i = m_TransList.Count - 1; i >= 0; i--)																						// 리스트 갯수만큼 돌림
		{
			if (m_TransList[i] == null || m_TransList[i].transform.parent.gameObject.activeInHierarchy == false)		// 만약 오브젝트가 null 이면 또는 오브젝트 활성화 여부
			{
				m_TransList.RemoveAt(i);																			// 에러 방지
			}
		}
		base.Update();
	}

	private void OnDestroy()
	{
		// The missile prefab belongs to this tower and is destroyed with it.
		HSingleton<HPrefabMng>.I.DestroyPrefab(MissileGame.transform.parent.gameObject);
		MissileGame = null;

		if (HasteGame != null)
		{
			HasteGame.SetActive(false);
		}
		HasteGame = null;
	}


	//------------------------------------ object member Function ------------------------------------//
	private void CreateMissile()
	{
		MissileGame = HSingleton<HPrefabMng>.I.CreatePrefab("4_MissileOffset", E_H_RESOURCELOAD.E_4_GameScene, "4_Missile/" + sMissileName,
			vCenterPosVec, Vector3.one, transform.parent.name + sMissileName).transform.FindChild("MotionState").GetComponent<DMoonMissileStateControl>();
	}

	/// <summary>
	/// Re-aims the single missile. Target, radius and slow time are set before SetMissileSetting
	/// applies the current damage.
	/// </summary>
	public void SetMissile(DObjectState TargetObj)
	{
		MissileGame.m_TargetTrans = TargetObj;
		MissileGame.nAttackRadius = nAttackDistance;
		MissileGame.fSlowDelay = fSlowTime;
		MissileGame.SetMissileSetting(nTowerBaseAttackDamage);
	}
}
