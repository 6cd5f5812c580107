/// <summary>
/// Applies one MudShooter upgrade entirely in Enter and switches straight back to the previous
/// state. Execute is empty.
/// </summary>
public class DMudShooterUpgradeState : DState
{
    private DMudShooterStateControl cController;

    private void Start()
    {
        cController = GetComponent<DMudShooterStateControl>();
    }

    public override void Enter()
    {
        if (cController == null)
        {
            cController = GetComponent<DMudShooterStateControl>();
        }

        // Charges the current price only once the game has started, and before it is overwritten
        // with the second-upgrade price.
        if (HSingleton<DCurStageMng>.I.bIsGameStart)
        {
            HSingleton<DCurStageMng>.I.nMoney -= cController.UpgradeMoney;
        }
        cController.UpgradeMoney
            = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_SHITTOWER_UPGRADE2_MONEY);
        cController.nTowerBaseAttackDamage
            += cController.nTowerUpgradeDamage;
        cController.nAttackDistance
            += cController.nAttackUpgradeDistance;
        // For example, a delay of 1.5 with a step of 0.2 becomes 1.3, then 1.1 after the second
        // upgrade.
        cController.m_fShotDelay
            -= cController.fUpgradeDelay;

        cController.nUpgradeCount++;

        cController.SetStandSprite();

        // Each upgrade adds one to the slow duration, so 2.0 becomes 3.0 and then 4.0; SetMissile
        // reads the new value at the next shot.
        ++cController.fSlowTime;
        cController.UpgradUIInfo.UpgradTower();

        // Returns to the previous state by looking it up through its class name.
        cController.ChangeScene(cController.cScenePrev.ClassName());

        // Counted only for the second upgrade made after the game has started.
        if (cController.nUpgradeCount == 2 && HSingleton<DCurStageMng>.I.bIsGameStart)
        {
            ++HSingleton<DCurStageMng>.I.TowerBuildMissionDic["MudShooter_Max"];
        }
    }

    public override void Execute(float dt)
    {

    }

    public override void Exit() { }
    public override string ClassName()
    {
        return "DMudShooterUpgradeState";
    }
}
