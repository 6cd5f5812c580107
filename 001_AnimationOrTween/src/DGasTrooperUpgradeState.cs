using UnityEngine;

/// <summary>
/// One-shot state. It applies an upgrade on entry and immediately returns to the state that was
/// active before.
/// </summary>
public class DGasTrooperUpgradeState : DState
{
	// Data member
	private DGasTrooperStateControl cController;							// 컨트롤 박스
	//------------------------------------ Inspector Valable ------------------------------------//
	// ------------------------------------ Basic MonoBehaviour Function ------------------------------------ //
	private void Start()
	{
		cController = GetComponent<DGasTrooperStateControl>();
	}
	//------------------------------------ object member Function ------------------------------------//

	//------------------------------------ State Function implementation ------------------------------------//
	public override void Enter()									// State 를 들어가면 자동으로 실행
	{
		if(cController == null)
		{
			cController = GetComponent<DGasTrooperStateControl>();
		}
		// Money is charged only after the game has started, so upgrades made before that are free.
		if(DCurStageMng.I.bIsGameStart == true)
		{
			HSingleton<DCurStageMng>.I.nMoney -= cController.UpgradeMoney;
		}

		// From now on the shown upgrade cost is the second-level price.
		cController.UpgradeMoney = DValueTableMng.I.GetTowerInfo(E_D_TOWER_INFO.E_D_MOONTOWER_UPGRADE2_MONEY);
		cController.nTowerBaseAttackDamage += cController.nTowerUpgradeDamage;																	// 공격력 업그레이드
		cController.nAttackDistance += cController.nAttackUpgradeDistance;														// 공격 거리 업그레이드
		// Each upgrade shortens the shot delay by fUpgradeDelay.
		cController.m_fShotDelay -= cController.fUpgradeDelay;																				// 공격 속도 업그레이드
		cController.nUpgradeCount++;																										// 현재 업그레이드 수치
		cController.SetStandSprite();
		cController.UpgradUIInfo.UpgradTower();																								// UI 업데이트
		cController.ChangeScene(cController.cScenePrev.ClassName());

		// The second upgrade counts toward the max-level mission, and only during play.
		if (cController.nUpgradeCount == 2)		// 레벨 2일때
		{
			if(DCurStageMng.I.bIsGameStart == true)
			{
				HSingleton<DCurStageMng>.I.TowerBuildMissionDic["GasTrooper_Max"]++;		// 미션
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
		return "DGasTrooperUpgradeState";
	}
	//------------------------------------ state member Function ------------------------------------//
}
