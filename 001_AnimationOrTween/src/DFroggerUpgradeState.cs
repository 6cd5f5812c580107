/*
 * Applies one upgrade level on Enter. It charges the upgrade price once the game has started,
 * raises range, damage and fire rate, and updates the upgrade UI. Then it returns to the state
 * named by cScenePrev.
 */
using UnityEngine;

public class DFroggerUpgradeState : DState {
	
	DFroggerStateControl cController;

	void Start()
	{
		cController = GetComponent<DFroggerStateControl>();
	}
	
	public override void Enter ()
	{
		if (cController == null) {
			cController = GetComponent<DFroggerStateControl>();
		}

		if (HSingleton<DCurStageMng>.I.bIsGameStart) {
			HSingleton<DCurStageMng>.I.nMoney -= cController.UpgradeMoney;
		}

		// Every upgrade sets the next price to the second-upgrade entry.
		cController.UpgradeMoney = HSingleton<DValueTableMng>.I.GetTowerInfo (E_D_TOWER_INFO.E_D_SNOWTOWER_UPGRADE2_MONEY);
		cController.nAttackDistance += cController.nAttackUpgradeDistance;
		cController.nTowerBaseAttackDamage+= cController.nTowerUpgradeDamage;
		// Subtracting shortens the delay: 1.5 minus 0.2 leaves 1.3.
		cController.m_fShotDelay-= cController.fUpgradeDelay;
		cController.nUpgradeCount ++;

		cController.SetStandSprite ();
		cController.UpgradUIInfo.UpgradTower ();
		cController.ChangeScene (cController.cScenePrev.ClassName());

		// Reaching level 2 during play counts toward the max-level mission, which the destroy
		// state takes back on sale.
		if (cController.nUpgradeCount == 2 && HSingleton<DCurStageMng>.I.bIsGameStart)
		{
			HSingleton<DCurStageMng>.I.TowerBuildMissionDic["Frogger_Max"]++;
		}

	}
	
	public override void Execute (float dt)
	{
		return;
	}
	
	public override void Exit ()
	{
		return;
	}
	
	public override string ClassName ()
	{
		return "DFroggerUpgradeState";
	}
	
}
