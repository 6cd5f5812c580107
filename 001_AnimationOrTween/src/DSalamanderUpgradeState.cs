/*
 * Applies one light tower upgrade in a single Enter. It charges the upgrade price and raises
 * range, damage and fire rate. It pushes the new damage and delay to the beam, updates the sprite
 * and the upgrade UI, then returns to standing. Execute is empty because the state never stays
 * active past Enter.
 */
using UnityEngine;

#region DSalamanderUpgradeState
/// <summary>
/// Upgrade state for the light tower: it raises the stats, hands the new damage and delay to the
/// beam and makes the beam thicker.
/// </summary>
public class DSalamanderUpgradeState : DState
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

        // Money is taken only once the game has started, so an upgrade made before that costs
        // nothing.
        if (HSingleton<DCurStageMng>.I.bIsGameStart == true)
        {
            HSingleton<DCurStageMng>.I.nMoney -= cController.UpgradeMoney;
        }

        // UpgradeMoney now holds the price of the next upgrade, which this same Enter charges the
        // next time it runs.
        cController.UpgradeMoney = HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_LIGHTTOWER_UPGRADE2_MONEY);
        cController.nUpgradeCount++;
        cController.nAttackDistance += cController.nAttackUpgradeDistance;
        cController.nTowerBaseAttackDamage += cController.nTowerUpgradeDamage;
        cController.m_fShotDelay -= cController.fUpgradeDelay;

        // These calls come after the stat changes so the beam receives the new damage and delay.
        cController.MissileGame.SetMissileSetting(cController.nTowerBaseAttackDamage);
        cController.MissileGame.AttackDelaySetting(cController.m_fShotDelay);
        cController.MissileGame.UpgradeMissile();

        cController.SetStandSprite();
        cController.UpgradUIInfo.UpgradTower();
        cController.ChangeScene("DSalamanderStandState");

        // The max-level mission counts only the upgrade that reaches level 2 during play.
        if(cController.nUpgradeCount == 2 && HSingleton<DCurStageMng>.I.bIsGameStart == true)
        {
            HSingleton<DCurStageMng>.I.TowerBuildMissionDic["Salamander_Max"]++;
        }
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
        return "DSalamanderUpgradeState";
    }
}
#endregion
