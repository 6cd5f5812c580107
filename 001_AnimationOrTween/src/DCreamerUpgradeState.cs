/// <summary>
/// Applies one upgrade step inside Enter and then returns at once to the state that was active
/// before. Execute and Exit do nothing.
/// </summary>
public class DCreamerUpgradeState : DState {
    //! Common Variables
    //========================
    DCreamerStateControl cController;
    //========================

    //! Component Functions
    //========================
    void Start()
    {
        cController = GetComponent<DCreamerStateControl>();
    }
    //========================

    //! member Functions
    //========================
    public override void Enter()
    {
        if (cController == null) {
            cController = GetComponent<DCreamerStateControl>();
        }

        // Money is taken only while bIsGameStart is true; otherwise the stats still rise at no
        // cost.
        if (HSingleton<DCurStageMng>.I.bIsGameStart)
        {
            HSingleton<DCurStageMng>.I.nMoney -= cController.UpgradeMoney;
        }

        // Every upgrade sets the next price to the UPGRADE2 entry. The first upgrade therefore
        // costs the UPGRADE1 price loaded in Start, and each later one the UPGRADE2 price.
        cController.UpgradeMoney = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_SNOWFLOWERTOWER_UPGRADE2_MONEY);

        cController.nTowerBaseAttackDamage += cController.nTowerUpgradeDamage;
        cController.nAttackDistance += cController.nAttackUpgradeDistance;

        // Lowers the wait between shots; for example, 1.5 minus 0.2 gives 1.3.
        cController.m_fShotDelay -= cController.fUpgradeDelay;
        cController.nUpgradeCount++;
        
        cController.SetStandSprite();
        cController.UpgradUIInfo.UpgradTower();

        cController.ChangeScene(cController.cScenePrev.ClassName());

        // A second upgrade during a started game counts the tower toward Creamer_Max.
        if (cController.nUpgradeCount == 2 && HSingleton<DCurStageMng>.I.bIsGameStart)
        {
            HSingleton<DCurStageMng>.I.TowerBuildMissionDic["Creamer_Max"]++;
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
        return "DCreamerUpgradeState";
    }
    //========================
}
