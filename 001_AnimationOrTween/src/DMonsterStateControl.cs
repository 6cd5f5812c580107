using UnityEngine;

/// <summary>
/// A monster walking the stage road, one tile at a time, in the direction of its current road info.
/// HP and speed come from the monster table by type; a kill pays nGetMoney and counts for the
/// missions, and reaching the carrot costs one life. Monsters are pooled, so a death or an arrival
/// hides the monster rather than destroying it.
/// </summary>
public class DMonsterStateControl : DObjectState
{
	public int nMonsterIdx;
	public E_D_MONSTER_TYPE eMonsterType;

	// Road progress: the current road info, the tile (column, row), the tiles walked on this
	// segment and the distance walked into the current tile.
	public stRoadInfo stCurRoadInfo;
	public int nXIndex;
	public int nYIndex;
	public int nDistance;
	public float fMoveDistance;

	// False when the road progress is handed over by the spawner (DMonsterDieAfter) instead of
	// being taken from the start tile. It is set back to true once used, for the pool's next spawn.
	public bool bIsStartingStart = true;

	public UISprite MySprite;

	// On death, leaves a DMonsterDieAfter that spawns white slimes carrying on this road progress.
	public bool bIsDieAfter;

	private float fMoveSpeed;
	private bool bIsStarted;

	void Start()
	{
		base.Start();

		bIsStarted = true;
		MonsterInit();
	}

	void OnEnable()
	{
		// A pooled monster taken out again; the first spawn is set up in Start.
		if (bIsStarted)
		{
			MonsterInit();
		}
	}

	void MonsterInit()
	{
		// Table values come in HP and speed pairs per type, and HP grows with the wave.
		nHP = HSingleton<DValueTableMng>.I.GetMonsterInfo(E_D_MONSTER_INFO.E_D_MONSTER_NORMALHP + (int)eMonsterType * 2) * (nWaveCounting + 1);
		nMaxHP = nHP;
		fMoveSpeed = HSingleton<DValueTableMng>.I.GetMonsterInfo(E_D_MONSTER_INFO.E_D_MONSTER_NORMALSPD + (int)eMonsterType * 2);
		nSlow = 1;
		bIsFreezing = false;
		dFreezingTime = 0;

		// Spawned under the start tile; the stage's monster offset keeps it in the same space as
		// towers and missiles.
		transform.parent.parent = HSingleton<DCurStageMng>.I.MonsterOffsetTrans;

		if (bIsStartingStart)
		{
			stCurRoadInfo = HSingleton<DCurStageMng>.I.stStartInfo[nStartNum];
			// stRoadInfo keeps the column in row and the row in col.
			nXIndex = stCurRoadInfo.row;
			nYIndex = stCurRoadInfo.col;
			nDistance = 0;
			fMoveDistance = 0;
			SetDirSprite();
		}
		bIsStartingStart = true;

		nMonsterIdx = HSingleton<DCurStageMng>.I.nMonsterCount++;
		HSingleton<DCurStageMng>.I.MonsterList.Add(this);
	}

	void Update()
	{
		if (nHP <= 0)
		{
			MonsterDie();
			return;
		}

		if (bIsFreezing)
		{
			// The freeze is timed from its first frame on the flow clock, which counts down.
			if (dFreezingTime == 0)
			{
				dFreezingTime = DGameTimer.I.dFlowTime;
			}
			if (dFreezingTime - DGameTimer.I.dFlowTime >= fFreezingTimer)
			{
				bIsFreezing = false;
				dFreezingTime = 0;
				if (FreezeEffect != null)
				{
					FreezeEffect.DestroyPrefab();
					FreezeEffect = null;
				}
			}
		}
		else
		{
			MoveMonster();
		}

		base.Update();
	}

	void MoveMonster()
	{
		// nSlow 2 halves the speed.
		float fStep = fMoveSpeed * DGameTimer.I.nGameSpeed * Time.deltaTime / nSlow;
		int nTileSize = HSingleton<DValueTableMng>.I.GetTileInfo(E_D_TILE_INFO.E_D_TILE_MOVEVALUE);

		transform.parent.localPosition += GetDirVec3() * fStep;
		fMoveDistance += fStep;

		if (fMoveDistance < nTileSize)
		{
			return;
		}

		// Entered the next tile.
		fMoveDistance -= nTileSize;
		switch ((E_D_MOVE_DIR)stCurRoadInfo.dir)
		{
			case E_D_MOVE_DIR.E_D_DIR_LEFT:		nXIndex--;	break;
			case E_D_MOVE_DIR.E_D_DIR_RIGHT:	nXIndex++;	break;
			case E_D_MOVE_DIR.E_D_DIR_UP:		nYIndex--;	break;
			case E_D_MOVE_DIR.E_D_DIR_DOWN:		nYIndex++;	break;
		}
		nDistance++;

		if (nDistance < stCurRoadInfo.distance)
		{
			return;
		}

		// End of the segment: the road list holds the turn tiles and the carrot (dir -1).
		for (int i = 0; i < HSingleton<DCurStageMng>.I.m_MoveRoadList.Count; i++)
		{
			stRoadInfo stRoad = HSingleton<DCurStageMng>.I.m_MoveRoadList[i];
			if (stRoad.row == nXIndex && stRoad.col == nYIndex)
			{
				if (stRoad.dir == -1)
				{
					ReachEnd();
					return;
				}

				// The part already walked past the tile edge is turned into the new direction.
				transform.parent.localPosition -= GetDirVec3() * fMoveDistance;
				stCurRoadInfo = stRoad;
				transform.parent.localPosition += GetDirVec3() * fMoveDistance;
				nDistance = 0;
				SetDirSprite();
				return;
			}
		}
	}

	Vector3 GetDirVec3()
	{
		switch ((E_D_MOVE_DIR)stCurRoadInfo.dir)
		{
			case E_D_MOVE_DIR.E_D_DIR_LEFT:		return Vector3.left;
			case E_D_MOVE_DIR.E_D_DIR_RIGHT:	return Vector3.right;
			case E_D_MOVE_DIR.E_D_DIR_UP:		return Vector3.up;
			case E_D_MOVE_DIR.E_D_DIR_DOWN:		return Vector3.down;
		}
		return Vector3.zero;
	}

	void SetDirSprite()
	{
		// The art faces left; going right mirrors it, going up or down keeps the last facing.
		if (stCurRoadInfo.dir == (int)E_D_MOVE_DIR.E_D_DIR_LEFT)
		{
			MySprite.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		}
		else if (stCurRoadInfo.dir == (int)E_D_MOVE_DIR.E_D_DIR_RIGHT)
		{
			MySprite.transform.localScale = new Vector3(-1.0f, 1.0f, 1.0f);
		}
	}

	void MonsterDie()
	{
		HSingleton<DCurStageMng>.I.AddMoney(nGetMoney, getCenPos());

		HSingleton<DCurStageMng>.I.nMonsterKillCount++;
		if (sLastHitMissileName != null && HSingleton<DCurStageMng>.I.TowerKillCountMissionDic.ContainsKey(sLastHitMissileName))
		{
			HSingleton<DCurStageMng>.I.TowerKillCountMissionDic[sLastHitMissileName]++;
		}

		HSingleton<DCurStageMng>.I.SetDieEffect(getCenPos());
		DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_MONSTERDIE);

		if (bIsDieAfter)
		{
			HSingleton<DCurStageMng>.I.bIsCreateingChildMonster = true;
			DMonsterDieAfter DieAfter = HSingleton<HPrefabMng>.I.CreateOverlapPrefab(HSingleton<DCurStageMng>.I.MonsterOffsetTrans.gameObject, E_H_RESOURCELOAD.E_4_GameScene,
				"3_Monster/DMonsterDieAfter", transform.parent.localPosition, Vector3.one).GetComponent<DMonsterDieAfter>();
			DieAfter.nWaveCounting = nWaveCounting;
			DieAfter.fMoveDistance = fMoveDistance;
			DieAfter.stCurRoadInfo = stCurRoadInfo;
			DieAfter.nDistance = nDistance;
			DieAfter.nXIndex = nXIndex;
			DieAfter.nYIndex = nYIndex;
			DieAfter.ScaleVec3 = MySprite.transform.localScale;
		}

		MonsterOff();
	}

	void ReachEnd()
	{
		// bIsChangeHP tells the carrot that this life change is a real one.
		HSingleton<DCurStageMng>.I.nCarrotLife--;
		HSingleton<DCurStageMng>.I.bIsChangeHP = true;
		DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_PANDAHIT);

		MonsterOff();
	}

	/// <summary>
	/// Leaves the stage and goes back to the pool. A target marker on this monster is moved up and
	/// hidden, as DTile does, so it does not come back with the next spawn.
	/// </summary>
	void MonsterOff()
	{
		if (HSingleton<DCurStageMng>.I.CompulsionTargetObj == this)
		{
			HSingleton<DCurStageMng>.I.CompulsionTargetObj = null;
			if (HSingleton<DCurStageMng>.I.TargetDisplayGame != null)
			{
				HSingleton<DCurStageMng>.I.TargetDisplayGame.transform.parent = transform.parent.parent;
				HSingleton<DCurStageMng>.I.TargetDisplayGame.gameObject.SetActive(false);
			}
		}

		if (SlowEffect != null)
		{
			SlowEffect.DestroyPrefab();
			SlowEffect = null;
		}
		if (FreezeEffect != null)
		{
			FreezeEffect.DestroyPrefab();
			FreezeEffect = null;
		}

		HSingleton<DCurStageMng>.I.MonsterList.Remove(this);
		transform.parent.gameObject.SetActive(false);
	}
}
