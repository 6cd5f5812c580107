/*
 * Upgrade state of the tutorial basic tower. All its work happens in Enter: it charges the price,
 * sets the next price, raises range and damage, shortens the shot delay, refreshes sprite and UI,
 * and returns to standing.
 */
using UnityEngine;

public class DTutoBasicTowerUpgradeState : DState
{
    DTutoBasicTowerStateControl cController;

    void Start()
    {
        cController = GetComponent<DTutoBasicTowerStateControl>();
    }
    public override void Enter()
    {
        if (cController == null)
            cController = GetComponent<DTutoBasicTowerStateControl>();

        // Charges the price stored on the controller, which Start sets to the first-level cost; it
        // is then replaced by the second-level cost.
        HSingleton<DCurStageMng>.I.nMoney -= cController.UpgradeMoney;
        cController.UpgradeMoney = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_BASICTOWER_UPGRADE2_MONEY);
        cController.nAttackDistance += cController.nAttackUpgradeDistance;
        cController.nTowerBaseAttackDamage += cController.nTowerUpgradeDamage;
        // A smaller delay means faster fire; each upgrade subtracts the same table amount.
        cController.m_fShotDelay -= cController.fUpgradeDelay;
        cController.nUpgradeCount++;

        cController.SetStandSprite();
        cController.TutoUpgradUIInfo.UpgradTower();

        // Switches back to standing from within Enter, so Execute never does any work.
        cController.ChangeScene("DTutoBasicTowerStandState");

        // The second upgrade counts toward the SeedShooter_Max mission, but only once the game has
        // started.
        if (cController.nUpgradeCount == 2)
        {
			if (HSingleton<DCurStageMng>.I.bIsGameStart == true)
            	HSingleton<DCurStageMng>.I.TowerBuildMissionDic["SeedShooter_Max"]++;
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
        return "DTutoBasicTowerUpgradeState";
    }
}
