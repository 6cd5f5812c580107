/*
 * Applies one Magneticker upgrade on Enter and at once returns to the state the tower was in
 * before, via cScenePrev.
 */
using UnityEngine;

public class DMagnetickerUpgradeState : DState 
{
	//컨트롤러 컴포넌트
	private DMagnetickerStateControl cController;


	// Use this for initialization
	void Start () 
	{
		cController = GetComponent<DMagnetickerStateControl>();
	}


	public override void Enter()
	{
		if ( cController == null )
		{
			cController = GetComponent<DMagnetickerStateControl>();
		}
		// Money is charged only after the game has started; upgrades made earlier cost nothing.
		if ( HSingleton<DCurStageMng>.I.bIsGameStart == true )
			HSingleton<DCurStageMng>.I.nMoney -= cController.UpgradeMoney;
		// Whatever the level, the next price becomes the second-upgrade entry.
		cController.UpgradeMoney = HSingleton<DValueTableMng>.I.GetTowerInfo (E_D_TOWER_INFO.E_D_MAGNETTOWER_UPGRADE2_MONEY);
		cController.nTowerBaseAttackDamage += cController.nTowerUpgradeDamage;
		cController.nAttackDistance += cController.nAttackUpgradeDistance;
		// Example: a 1.5 delay with a 0.2 step becomes 1.3.
		cController.m_fShotDelay -= cController.fUpgradeDelay;
		cController.nUpgradeCount += 1;
		cController.SetStandSprite ();
		cController.nHitGetMoney += 2;
		cController.UpgradUIInfo.UpgradTower ();
		cController.ChangeScene (cController.cScenePrev.ClassName ());

		// Counts the tower toward the max-level mission when this upgrade reaches count 2 during
		// play.
		if ( cController.nUpgradeCount == 2 && HSingleton<DCurStageMng>.I.bIsGameStart == true)
			HSingleton<DCurStageMng>.I.TowerBuildMissionDic["Magneticker_Max"]++;
	}

	public override void Execute ( float dt )
	{
	}

	public override void Exit ()
	{

	}

	public override string ClassName ()
	{
		return "DMagnetickerUpgradeState";
	}
}
