/// <summary>
/// Sells a seed tower as soon as the state is entered. It refunds 80% of the money spent, lowers
/// the SeedShooter build-mission counters, keeps the haste effect, removes the tower from
/// CreateTowerList and destroys its parent object. Execute and Exit are empty.
/// </summary>
public class DSeedShooterDestroyState : DState {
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

        int nMoney = 0;
        // Adds the i-th table entry after E_D_BASICTOWER_BUY_MONEY for each level. A tower with no
        // upgrades and a price of 100 refunds 80; the int cast truncates.
        for (int i = 0; i < cController.nUpgradeCount + 1; i++)
        {
            nMoney += HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_BASICTOWER_BUY_MONEY + i);
        }
        nMoney = (int)(nMoney * 0.8f);

        HSingleton<DCurStageMng>.I.nMoney += nMoney;
        HSingleton<DCurStageMng>.I.TowerBuildMissionDic["SeedShooter"] --;

        // Clamped at zero, so a sale never leaves the counter negative.
        if (HSingleton<DCurStageMng>.I.TowerBuildMissionDic["SeedShooter"] < 0)
        {
            HSingleton<DCurStageMng>.I.TowerBuildMissionDic["SeedShooter"] = 0;
        }

        // Only a tower with two upgrades was counted toward SeedShooter_Max, so only that tower
        // removes one.
        if (cController.nUpgradeCount == 2)
        {
            HSingleton<DCurStageMng>.I.TowerBuildMissionDic["SeedShooter_Max"] --;
        }

        if (HSingleton<DCurStageMng>.I.TowerBuildMissionDic["SeedShooter_Max"] < 0)
        {
            HSingleton<DCurStageMng>.I.TowerBuildMissionDic["SeedShooter_Max"] = 0;
        }

        if (cController.HasteGame != null)
        {
            // The effect is reparented first; otherwise destroying the tower's parent object would
            // take the child effect with it.
            cController.HasteGame.transform.parent = HSingletonScene<HGameSceneMng>.I.EffectOffset;
        }

        HSingleton<DCurStageMng>.I.CreateTowerList.Remove(cController);
        HSingleton<HPrefabMng>.I.DestroyPrefab(transform.parent.gameObject);
        DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_TW_SELL);
        Destroy(transform.parent.gameObject);
    }
    public override void Execute(float dt)
    {
    }
    public override void Exit()
    {
    }

    public override string ClassName()
    {
        return "DSeedShooterDestroyState";
    }
    //========================
}
