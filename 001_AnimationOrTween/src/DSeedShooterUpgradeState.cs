/// <summary>
/// Applies one upgrade step to the seed tower inside Enter and returns at once to the state that
/// was active before. Execute and Exit are empty.
/// </summary>
public class DSeedShooterUpgradeState : DState {
    //! Common Variables
    //========================
    DSeedShooterStateControl cController;
    //========================

    //! Component Functions
    //========================
    void Start()
    {
        cController = GetComponent<DSeedShooterStateControl>();
    }
    //========================

    //! member Functions
    //========================
    public override void Enter()
    {
        if (cController == null) {
            cController = GetComponent<DSeedShooterStateControl>();
        }

        // Money is charged only while bIsGameStart is true; upgrades outside that still raise the
        // stats.
        if (HSingleton<DCurStageMng>.I.bIsGameStart)
        {
            HSingleton<DCurStageMng>.I.nMoney -= cController.UpgradeMoney;
        }

        // Each upgrade sets the next price to the UPGRADE2 entry. The first upgrade pays the
        // UPGRADE1 price set in Start, and every later one pays UPGRADE2.
        cController.UpgradeMoney = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_BASICTOWER_UPGRADE2_MONEY);

        cController.nAttackDistance += cController.nAttackUpgradeDistance;
        cController.nTowerBaseAttackDamage += cController.nTowerUpgradeDamage;
        // Shortens the wait between shots; for example, 1.2 minus 0.1 gives 1.1.
        cController.m_fShotDelay -= cController.fUpgradeDelay;
        cController.nUpgradeCount++;

        cController.SetStandSprite();
        cController.UpgradUIInfo.UpgradTower();

        // Returns to the previous state by its class name.
        cController.ChangeScene(cController.cScenePrev.ClassName());

        // Reaching the second upgrade during a started game adds the tower to SeedShooter_Max. The
        // destroy state undoes this for a tower with two upgrades.
        if (cController.nUpgradeCount == 2 && HSingleton<DCurStageMng>.I.bIsGameStart)
        {
            HSingleton<DCurStageMng>.I.TowerBuildMissionDic["SeedShooter_Max"] ++;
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
        return "DSeedShooterUpgradeState";
    }
    //========================
}
