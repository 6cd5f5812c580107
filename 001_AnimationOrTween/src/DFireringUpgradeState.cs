using UnityEngine;

/// <summary>
/// One-shot upgrade state. It applies the upgrade on entry and returns to the previous state.
/// </summary>
public class DFireringUpgradeState : DState
{
	// Data member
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
		// Money is deducted only after the game has started.
		if(DCurStageMng.I.bIsGameStart == true)
		{
			HSingleton<DCurStageMng>.I.nMoney -= cController.UpgradeMoney;
		}

		// The next upgrade is priced at the second-level cost.
		cController.UpgradeMoney = DValueTableMng.I.GetTowerInfo(E_D_TOWER_INFO.E_D_ROCKETTOWER_UPGRADE2_MONEY);
		cController.nAttackDistance += cController.nAttackUpgradeDistance;														// 공격 거리 업그레이드
		cController.nTowerBaseAttackDamage += cController.nTowerUpgradeDamage;																	// 공격력 업그레이드
		// Each upgrade shortens the shot delay by fUpgradeDelay.
		cController.m_fShotDelay -= cController.fUpgradeDelay;																				// 공격 속도 업그레이드
		cController.nUpgradeCount++;																										// 현재 업그레이드 수치
		cController.SetStandSprite();
		cController.UpgradUIInfo.UpgradTower();																								// UI 업데이트
		cController.ChangeScene(cController.cScenePrev.ClassName());

		// Reaching the second upgrade during play counts toward the max-level mission.
		if (cController.nUpgradeCount == 2)		// 레벨 2일때
		{
			if(DCurStageMng.I.bIsGameStart == true)
			{
				HSingleton<DCurStageMng>.I.TowerBuildMissionDic["Firering_Max"]++;		// 미션
			}
		}
	}
	public override void Execute(float dt)								// update 함수
	{

	}
	public override void Exit()										// 끝나고 나갈때
	{

	}
	public override string ClassName()						// 종류를 알려줌
	{
		return "DFireringUpgradeState";
	}
	//------------------------------------ state member Function ------------------------------------//
}
