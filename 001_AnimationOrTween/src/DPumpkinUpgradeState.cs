/*
 * Applies one upgrade on entry. It charges the current upgrade price only while the game has
 * started, and sets the next price to the second upgrade price. It raises range and damage,
 * shortens the shot delay, and passes the upgrade to every pooled anchor. Finally it refreshes the
 * sprite and the upgrade UI.
 */
using UnityEngine;

public class DPumpkinUpgradeState : DState
{
	DPumpkinStateControl cController;
	
	void Start()
	{
		cController = GetComponent<DPumpkinStateControl>();
	}
	
	public override void Enter()
	{
		if(cController == null)
		{
			cController = GetComponent<DPumpkinStateControl>();
		}
		
		if(HSingleton<DCurStageMng>.I.bIsGameStart)
		{
			HSingleton<DCurStageMng>.I.nMoney -= cController.UpgradeMoney;
		}

		cController.UpgradeMoney = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_ANCHORTOWER_UPGRADE2_MONEY);
		cController.nAttackDistance += cController.nAttackUpgradeDistance;
		cController.nTowerBaseAttackDamage += cController.nTowerUpgradeDamage;
		cController.m_fShotDelay -= cController.fUpgradeDelay;
		cController.nUpgradeCount++;
		cController.UpgradeMissile();
		cController.SetStandSprite();
		cController.UpgradUIInfo.UpgradTower();
		// After upgrading, the tower returns to the state it was in before the upgrade.
		cController.ChangeScene(cController.cScenePrev.ClassName());

		// The second upgrade counts toward the "Pumpkin_Max" mission, and only while the game is
		// running.
		if(cController.nUpgradeCount == 2 && HSingleton<DCurStageMng>.I.bIsGameStart)
		{
			HSingleton<DCurStageMng>.I.TowerBuildMissionDic["Pumpkin_Max"]++;
		}
	}
	
	public override void Execute(float dt)
	{
	}
	
	public override void Exit()
	{
	}
	
	public override string ClassName()
	{
		return "DPumpkinUpgradeState";
	}
}
