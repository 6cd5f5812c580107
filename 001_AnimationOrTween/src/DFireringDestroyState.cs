/*
 * Sells a fire-ring tower when the state machine enters this state. It refunds money, lowers the
 * stage's build-mission counters, moves the haste effect out of the tower, then removes the tower
 * from the stage and destroys it; Execute and Exit do nothing.
 */
using UnityEngine;

public class DFireringDestroyState : DState
{
	private DFireringStateControl cController;							// 컨트롤 박스
	//------------------------------------ Inspector Valable ------------------------------------//
	// ------------------------------------ Basic MonoBehaviour Function ------------------------------------ //
	private void Start()
	{
		cController = GetComponent<DFireringStateControl>();
	}
	//------------------------------------ object member Function ------------------------------------//

	//------------------------------------ State Function implementation ------------------------------------//
	public override void Enter()									// State 를 들어가면 자동으로 실행
	{
		if(cController == null)
		{
			cController = GetComponent<DFireringStateControl>();		
		}
		int nTotalMoney = 0;
		// Adds one table entry per level owned: nUpgradeCount 0 reads only the buy price, while 2
		// reads the buy price plus the two entries that follow it in E_D_TOWER_INFO.
		for (int i = 0; i < cController.nUpgradeCount + 1; i++)
		{
			nTotalMoney += DValueTableMng.I.GetTowerInfo(E_D_TOWER_INFO.E_D_ROCKETTOWER_BUY_MONEY + i);
		}
		// The refund is 80% of the total, truncated, e.g. 100 + 150 = 250 gives 200.
		nTotalMoney = (int) (nTotalMoney * 0.8f);
		DCurStageMng.I.nMoney += nTotalMoney;

		// 미션
		DCurStageMng.I.TowerBuildMissionDic["Firering"] --;
		if (DCurStageMng.I.TowerBuildMissionDic["Firering"] < 0)
		{
			DCurStageMng.I.TowerBuildMissionDic["Firering"] = 0;
		}
		// Only a fully upgraded tower is taken off the max mission, matching the increment
		// DFireringUpgradeState makes at nUpgradeCount 2.
		if (cController.nUpgradeCount == 2)		// 레벨 2일때 tower_max
		{
			// 미션
			DCurStageMng.I.TowerBuildMissionDic["Firering_Max"] --;
		}
		if (DCurStageMng.I.TowerBuildMissionDic["Firering_Max"] < 0)
		{
			DCurStageMng.I.TowerBuildMissionDic["Firering_Max"] = 0;
		}

		if (cController.HasteGame != null)
		{
			// Reparented out from under the tower so that destroying the tower's parent object
			// below does not take the effect with it.
			cController.HasteGame.transform.parent = HSingletonScene<HGameSceneMng>.I.EffectOffset;
		}

		DCurStageMng.I.CreateTowerList.Remove(cController);							// 생성한 타워 삭제
		HSingleton<HPrefabMng>.I.DestroyPrefab(transform.parent.gameObject);
		DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_TW_SELL);
		Destroy(transform.parent.gameObject);
	}

	public override void Execute(float dt)								// update 함수
	{
	}

	public override void Exit()										// 끝나고 나갈때
	{

	}

	public override string ClassName()						// 종류를 알려줌
	{
		return "DFireringDestroyState";
	}
	//------------------------------------ state member Function ------------------------------------//
}
