/// <summary>
/// Applies one DragoLarva upgrade entirely in Enter and switches straight back to the state that
/// was active before, so Execute has nothing to do.
/// </summary>
public class DDragoLarvaUpgradeState : DState
{
    private DDragoLarvaStateControl cController;

    private void Start()
    {
        cController = GetComponent<DDragoLarvaStateControl>();
    }

    public override void Enter()
    {
        if (cController == null)
        {
            cController = GetComponent<DDragoLarvaStateControl>();
        }

        // Charges the current price only once the game has started, and does so before the price
        // is replaced below.
        if (HSingleton<DCurStageMng>.I.bIsGameStart)
        {
            HSingleton<DCurStageMng>.I.nMoney -= cController.UpgradeMoney;
        }
        // After any upgrade, the next price is the UPGRADE2 table entry.
        cController.UpgradeMoney
            = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_SUNTOWER_UPGRADE2_MONEY);
        cController.nTowerBaseAttackDamage
            += cController.nTowerUpgradeDamage;
        cController.nAttackDistance
            += cController.nAttackUpgradeDistance;
        // For example, a delay of 1.5 with an upgrade step of 0.2 becomes 1.3, then 1.1 after the
        // second upgrade.
        cController.m_fShotDelay
            -= cController.fUpgradeDelay;

        cController.nUpgradeCount++;

        cController.SetStandSprite();

        cController.UpgradUIInfo.UpgradTower();

        // Returns to the previous state by looking it up through its class name.
        cController.ChangeScene(cController.cScenePrev.ClassName());

        // Pairs with the destroy state, which decrements this counter for a tower sold at two
        // upgrades.
        if (cController.nUpgradeCount == 2 && HSingleton<DCurStageMng>.I.bIsGameStart)
        {
            ++HSingleton<DCurStageMng>.I.TowerBuildMissionDic["DragoLarva_Max"];
        }
    }

    public override void Execute(float dt)
    {

    }

    public override void Exit() { }
    public override string ClassName()
    {
        return "DDragoLarvaUpgradeState";
    }
}
