/*
 * Sells a mud tower as soon as the state is entered. It refunds part of the money spent, lowers
 * the tower's build-mission counters, keeps the haste effect, removes the tower from
 * CreateTowerList and destroys its parent object. Execute and Exit are empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class DMudShooterDestroyState : DState {
    //! Common Variables
    //========================
    DMudShooterStateControl cController;
    //========================

    //! Component Functions
    //========================
    void Start()
    {
        cController = GetComponent<DMudShooterStateControl>();
    }
    //========================

    //! member Functions
    //========================
    public override void Enter()
    {
        if (cController == null) {
            cController = GetComponent<DMudShooterStateControl>();
        }

        int nMoney = 0;
        // Adds one table price per level, taking the i-th entry after E_D_SHITTOWER_BUY_MONEY in
        // enum order. With prices 100 and 150 and one upgrade, the sum of 250 becomes 200 after
        // the 80% cut, and the int cast drops any fraction.
        for (int i = 0; i < cController.nUpgradeCount + 1; i++)
        {
            nMoney += HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_SHITTOWER_BUY_MONEY + i);
        }
        nMoney = (int)(nMoney * 0.8f);

        HSingleton<DCurStageMng>.I.nMoney += nMoney;
        // Each decrement is clamped at zero, so a sale never leaves a mission counter negative.
        HSingleton<DCurStageMng>.I.TowerBuildMissionDic["MudShooter"] --;
        
        if (HSingleton<DCurStageMng>.I.TowerBuildMissionDic["MudShooter"] < 0)
        {
            HSingleton<DCurStageMng>.I.TowerBuildMissionDic["MudShooter"] = 0;
        }

        // Only a twice-upgraded tower is taken off MudShooter_Max.
        if (cController.nUpgradeCount == 2)
        {
            HSingleton<DCurStageMng>.I.TowerBuildMissionDic["MudShooter_Max"] --;
        }

        if (HSingleton<DCurStageMng>.I.TowerBuildMissionDic["MudShooter_Max"] < 0)
        {
            HSingleton<DCurStageMng>.I.TowerBuildMissionDic["MudShooter_Max"] = 0;
        }

        if (cController.HasteGame != null)
        {
            // The effect moves under EffectOffset first; otherwise destroying the tower's parent
            // object would take the child effect with it.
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
        return "DMudShooterDestroyState";
    }
    //========================
}
