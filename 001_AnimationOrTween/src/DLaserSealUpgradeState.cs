/*
 * Applies one upgrade level on entry and switches straight back to stand. Execute and Exit do
 * nothing.
 */
using UnityEngine;

public class DLaserSealUpgradeState : DState
{
	DLaserSealStateControl cController;
	
	void Start()
	{
		cController = GetComponent<DLaserSealStateControl>();
	}
	
	public override void Enter()
	{
		if(cController == null)
		{
			cController = GetComponent<DLaserSealStateControl>();
		}

        // Money is charged only while bIsGameStart is set, so an upgrade applied before then costs
        // nothing.
        if (HSingleton<DCurStageMng>.I.bIsGameStart)
        {
            HSingleton<DCurStageMng>.I.nMoney -= cController.UpgradeMoney;
        }

        // After any upgrade, the stored price is the second-level price.
        cController.UpgradeMoney = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_AIRPLANETOWER_UPGRADE2_MONEY);
        cController.nUpgradeCount++;
        // Each level adds the upgrade range and damage, and lowers the shot delay by the upgrade
        // step. A 1.5 delay with a 0.2 step becomes 1.3, then 1.1.
        cController.nAttackDistance += cController.nAttackUpgradeDistance;
        cController.nTowerBaseAttackDamage += cController.nTowerUpgradeDamage;
        cController.m_fShotDelay -= cController.fUpgradeDelay;
        cController.UpgradeMissile();
        cController.SetStandSprite();
        cController.UpgradUIInfo.UpgradTower();
		cController.ChangeScene("DLaserSealStandState");

        // The max-level mission counter rises only when the count reaches exactly 2 during play.
        if (cController.nUpgradeCount == 2 && HSingleton<DCurStageMng>.I.bIsGameStart)
        {
            HSingleton<DCurStageMng>.I.TowerBuildMissionDic["LaserSeal_Max"]++;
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
        return "DLaserSealUpgradeState";
	}
}
