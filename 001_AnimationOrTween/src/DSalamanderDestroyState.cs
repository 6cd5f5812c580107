/*
 * Sells the light tower on entry. It refunds part of its buy and upgrade prices and lowers its
 * build mission counters. It moves any haste effect out to the scene's effect layer, and removes
 * the tower from the stage's tower list before destroying it.
 */
using UnityEngine;
using System.Collections.Generic;

#region DSalamanderDestroyState
/// <summary>
/// Sell state for the light tower: it refunds 80% of the money spent, corrects the mission counters
/// and destroys the tower.
/// </summary>
public class DSalamanderDestroyState : DState
{
    private DSalamanderStateControl cController;

    void Start()
    {
        cController = GetComponent<DSalamanderStateControl>();
        return;
    }

    public override void Enter()
    {
        if (cController == null)
        {
            cController = GetComponent<DSalamanderStateControl>();
        }
        int nSellMoney = 0;

        // Sums consecutive table entries starting at the buy price, one per level reached; a tower
        // upgraded once sums entries +0 and +1.
        for (int n = 0; n < cController.nUpgradeCount + 1; n++)
        {
            nSellMoney += HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_LIGHTTOWER_BUY_MONEY + n);
        }

        // The cast truncates, so 150 spent refunds 120 and 155 refunds 124.
        nSellMoney = (int)(nSellMoney * 0.8f);

        HSingleton<DCurStageMng>.I.nMoney += nSellMoney;

        // Both counters are clamped at zero after the decrement, so a sale never leaves them
        // negative.
        HSingleton<DCurStageMng>.I.TowerBuildMissionDic["Salamander"]--;
        if (HSingleton<DCurStageMng>.I.TowerBuildMissionDic["Salamander"] < 0)
        {
            HSingleton<DCurStageMng>.I.TowerBuildMissionDic["Salamander"] = 0;
        }

        if (cController.nUpgradeCount == 2)
        {
            HSingleton<DCurStageMng>.I.TowerBuildMissionDic["Salamander_Max"]--;
        }

        if (HSingleton<DCurStageMng>.I.TowerBuildMissionDic["Salamander_Max"] < 0)
        {
            HSingleton<DCurStageMng>.I.TowerBuildMissionDic["Salamander_Max"] = 0;
        }

        // Reparenting moves the haste effect out of the tower's hierarchy before the tower object
        // is destroyed; OnDestroy then only hides it.
        if (cController.HasteGame != null)
        {
            cController.HasteGame.transform.parent = HSingletonScene<HGameSceneMng>.I.EffectOffset;
        }

        HSingleton<DCurStageMng>.I.CreateTowerList.Remove(cController);
        HSingleton<HPrefabMng>.I.DestroyPrefab(cController.transform.parent.gameObject);
        DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_TW_SELL);

        Object.Destroy(cController.transform.parent.gameObject);
    }

    public override void Execute(float dt)
    {
    }

    public override void Exit()
    {
        return;
    }

    public override string ClassName()
    {
        return "DSalamanderDestroyState";
    }
}
#endregion
