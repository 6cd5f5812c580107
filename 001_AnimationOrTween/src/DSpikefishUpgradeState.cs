/*
 * Applies one Spikefish upgrade on Enter. It charges the current price if the game has started and
 * sets the next price to the second-upgrade entry. It raises range and damage, cuts the shot
 * delay, updates the sprite and upgrade UI, and returns to the previous state.
 */
using UnityEngine;

public class DSpikefishUpgradeState : DState 
{
	//컨트롤러 컴포넌트
	private DSpikefishStateControl cController;


	// Use this for initialization
	void Start () 
	{
		cController = GetComponent<DSpikefishStateControl>();
	}


	public override void Enter()
	{
		if ( cController == null )
		{
			cController = GetComponent<DSpikefishStateControl>();
		}
		if ( HSingleton<DCurStageMng>.I.bIsGameStart == true )
			HSingleton<DCurStageMng>.I.nMoney -= cController.UpgradeMoney;
		cController.UpgradeMoney = HSingleton<DValueTableMng>.I.GetTowerInfo (E_D_TOWER_INFO.E_D_OCTORTOWER_UPGRADE2_MONEY);
		cController.nAttackDistance += cController.nAttackUpgradeDistance;
		cController.nTowerBaseAttackDamage += cController.nTowerUpgradeDamage;
		cController.m_fShotDelay -= cController.fUpgradeDelay;
		cController.nUpgradeCount += 1;
		cController.SetStandSprite ();
		cController.UpgradUIInfo.UpgradTower ();

		cController.ChangeScene (cController.cScenePrev.ClassName ());

		// Raises the Spikefish max-level mission count when this upgrade reaches count 2 during
		// play.
		if ( cController.nUpgradeCount == 2 && HSingleton<DCurStageMng>.I.bIsGameStart == true)
			HSingleton<DCurStageMng>.I.TowerBuildMissionDic["Spikefish_Max"]++;
	}

	public override void Execute ( float dt )
	{
	}

	public override void Exit ()
	{

	}

	public override string ClassName ()
	{
		return "DSpikefishUpgradeState";
	}
}
