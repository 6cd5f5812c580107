/*
 * Sells a DragoLarva tower in one Enter call. It refunds part of the money paid, lowers the
 * stage's build-mission counters, moves the haste effect out of the tower's hierarchy and then
 * destroys the tower object. Execute and Exit do nothing because the object is gone after Enter.
 */
using UnityEngine;

public class DDragoLarvaDestroyState : DState
{
    private DDragoLarvaStateControl cController;

    private void Start()
    {
        cController = GetComponent<DDragoLarvaStateControl>();
    }

    public override void Enter()
    {
        // The controller may still be unset if Enter runs before this component's Start, so it is
        // fetched here as well.
        if (cController == null)
        {
            cController = GetComponent<DDragoLarvaStateControl>();
        }

        int nMoneyResult = 0;
        // Adds one table entry per purchase step, reading consecutive enum values from the
        // buy-money entry. For example, nUpgradeCount 1 sums two entries, say 100 + 150 = 250, and
        // the 80% refund below truncates that to 200.
        for (int i = 0; i < cController.nUpgradeCount + 1; i++)
        {
            nMoneyResult += HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_SUNTOWER_BUY_MONEY + i);
        }
        nMoneyResult = (int)(nMoneyResult * 0.8f);

        HSingleton<DCurStageMng>.I.nMoney += nMoneyResult;

        --HSingleton<DCurStageMng>.I.TowerBuildMissionDic["DragoLarva"];
        // Clamped so the count never drops below zero.
        if (HSingleton<DCurStageMng>.I.TowerBuildMissionDic["DragoLarva"] < 0)
        {
            HSingleton<DCurStageMng>.I.TowerBuildMissionDic["DragoLarva"] = 0;
        }

        if (cController.nUpgradeCount == 2)
        {
            --HSingleton<DCurStageMng>.I.TowerBuildMissionDic["DragoLarva_Max"];
        }
        // The upgrade state increments the Max counter only once the game has started, so a tower
        // upgraded before that would push it below zero here without this clamp.
        if (HSingleton<DCurStageMng>.I.TowerBuildMissionDic["DragoLarva_Max"] < 0)
        {
            HSingleton<DCurStageMng>.I.TowerBuildMissionDic["DragoLarva_Max"] = 0;
        }

        // The haste effect is moved under the scene's effect offset first, so destroying the
        // tower's parent below does not take the effect with it.
        if (cController.HasteGame != null)
        {
            cController.HasteGame.transform.parent = HSingletonScene<HGameSceneMng>.I.EffectOffset; ;
        }

        // Removed from the stage's tower list before destruction so the stage keeps no reference
        // to it.
        HSingleton<DCurStageMng>.I.CreateTowerList.Remove(cController);
        HSingleton<HPrefabMng>.I.DestroyPrefab(cController.transform.parent.gameObject);
        DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_TW_SELL);
        Destroy(cController.transform.parent.gameObject);
    }

    public override void Execute(float dt) { }
    public override void Exit() { }
    public override string ClassName()
    {
        return "DDragoLarvaDestroyState";
    }
}
