/// <summary>
/// Sells a StarAngel tower in one Enter call. It refunds 80% of what was paid, lowers the stage's
/// build-mission counters, moves the haste effect away and destroys the tower object. Execute and
/// Exit are empty.
/// </summary>
public class DStarAngelDestroyState : DState
{
    private DStarAngelStateControl cController;

    private void Start()
    {
        cController = GetComponent<DStarAngelStateControl>();
    }

    public override void Enter()
    {
        if (cController == null)
        {
            cController = GetComponent<DStarAngelStateControl>();
        }

        int nMoneyResult = 0;
        // Sums one table entry per purchase step from consecutive enum values; with nUpgradeCount
        // 2, entries of 100, 150 and 200 give 450, refunded as 360.
        for (int i = 0; i < cController.nUpgradeCount + 1; i++)
        {
            nMoneyResult += HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_STARTOWER_BUY_MONEY + i);
        }
        nMoneyResult = (int)(nMoneyResult * 0.8f);

        HSingleton<DCurStageMng>.I.nMoney += nMoneyResult;

        --HSingleton<DCurStageMng>.I.TowerBuildMissionDic["StarAngel"];
        // Clamped so the count never drops below zero.
        if (HSingleton<DCurStageMng>.I.TowerBuildMissionDic["StarAngel"] < 0)
        {
            HSingleton<DCurStageMng>.I.TowerBuildMissionDic["StarAngel"] = 0;
        }

        if (cController.nUpgradeCount == 2)
        {
            --HSingleton<DCurStageMng>.I.TowerBuildMissionDic["StarAngel_Max"];
        }
        // The upgrade state increments this counter only after the game has started, so without
        // this clamp the decrement above could drive it negative.
        if (HSingleton<DCurStageMng>.I.TowerBuildMissionDic["StarAngel_Max"] < 0)
        {
            HSingleton<DCurStageMng>.I.TowerBuildMissionDic["StarAngel_Max"] = 0;
        }

        if (cController.HasteGame != null)
        {
            // Moved under the scene's effect offset so destroying the tower's parent does not take
            // the effect with it.
            cController.HasteGame.transform.parent = HSingletonScene<HGameSceneMng>.I.EffectOffset; ;
        }

        // Removed from the stage's tower list before the object is destroyed.
        HSingleton<DCurStageMng>.I.CreateTowerList.Remove(cController);
        HSingleton<HPrefabMng>.I.DestroyPrefab(cController.transform.parent.gameObject);
        DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_TW_SELL);
        Destroy(cController.transform.parent.gameObject);
    }

    public override void Execute(float dt) { }
    public override void Exit() { }
    public override string ClassName()
    {
        return "DStarAngelDestroyState";
    }
}
