/*
 * Sells a wind tower on Enter. It pays a partial refund, lowers the build-mission counters, moves
 * the haste effect to the effect layer, removes the tower from the stage list and destroys its
 * root.
 */
using UnityEngine;
using System.Collections.Generic;

#region DWindBusterDestroyState
public class DWindBusterDestroyState : DState
{
    private DWindBusterStateControl cController;

    void Start()
    {
        cController = GetComponent<DWindBusterStateControl>();
        return;
    }

    public override void Enter()
    {
        if (cController == null)
        {
            cController = GetComponent<DWindBusterStateControl>();
        }
        int nSellMoney = 0;
        // Sums one price entry per level, starting from the vane buy-money entry; a level-2 tower
        // adds three entries.
        for(int n = 0; n < cController.nUpgradeCount + 1; n++)
        {
            nSellMoney += HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_VANETOWER_BUY_MONEY + n);            
        }

        // Keeps 80%, truncated toward zero: 300 becomes 240.
        nSellMoney = (int)(nSellMoney * 0.8f);

        HSingleton<DCurStageMng>.I.nMoney += nSellMoney;
        HSingleton<DCurStageMng>.I.TowerBuildMissionDic["WindBuster"]--;
        if (HSingleton<DCurStageMng>.I.TowerBuildMissionDic["WindBuster"] < 0)
        {
            HSingleton<DCurStageMng>.I.TowerBuildMissionDic["WindBuster"] = 0;
        }

        // The max-level counter drops only for a level-2 tower; both counters are then clamped at
        // zero so repeated sells cannot push them negative.
        if (cController.nUpgradeCount == 2)
        {
            HSingleton<DCurStageMng>.I.TowerBuildMissionDic["WindBuster_Max"]--;
        }

        if (HSingleton<DCurStageMng>.I.TowerBuildMissionDic["WindBuster_Max"] < 0)
        {
            HSingleton<DCurStageMng>.I.TowerBuildMissionDic["WindBuster_Max"] = 0;
        }

        if (cController.HasteGame != null)
        {
            // Moves the haste effect to the scene's effect layer before the root is destroyed, so
            // it is not destroyed as a child.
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
        return "DWindBusterDestroyState";
    }
}
#endregion
