/*
 * Applies one upgrade level on Enter: it charges the upgrade price if the game has started and
 * raises range, damage, fire rate and slow time. It then refreshes the sprite and upgrade UI and
 * goes back to the stand state.
 */
using UnityEngine;

public class DWindBusterUpgradeState : DState {
	
	DWindBusterStateControl cController;

	void Start()
	{
		cController = GetComponent<DWindBusterStateControl>();
	}
	
	public override void Enter ()
	{
		if (cController == null) {
			cController = GetComponent<DWindBusterStateControl>();
		}
		
		if (HSingleton<DCurStageMng>.I.bIsGameStart) {
			HSingleton<DCurStageMng>.I.nMoney -= cController.UpgradeMoney;
		}

		// Every upgrade sets the next price to the second-upgrade entry.
		cController.UpgradeMoney = HSingleton<DValueTableMng>.I.GetTowerInfo (E_D_TOWER_INFO.E_D_VANETOWER_UPGRADE2_MONEY);
		cController.nAttackDistance += cController.nAttackUpgradeDistance;
		cController.nUpgradeCount ++;
		cController.nTowerBaseAttackDamage+= cController.nTowerUpgradeDamage;
		// Subtracting shortens the delay: 1.2 minus 0.2 leaves 1.0.
		cController.m_fShotDelay-= cController.fUpgradeDelay;

		cController.SetStandSprite ();
		// Later missiles copy this into fSlowDelay.
		cController.fSlowTime++;
		cController.UpgradUIInfo.UpgradTower ();
		cController.ChangeScene ("DWindBusterStandState");

		// Counts toward the max-level mission only for an upgrade to level 2 made during play.
		if(cController.nUpgradeCount == 2 && HSingleton<DCurStageMng>.I.bIsGameStart)
		{
			HSingleton<DCurStageMng>.I.TowerBuildMissionDic["WindBuster_Max"]++;
		}
	}

	public override void Execute (float dt)
	{

	}

	public override void Exit ()
	{
		
	}
	
	public override string ClassName ()
	{
		return "DWindBusterUpgradeState";
	}
	
}
