/*
 * Forced-target aim for the seed tower. Enter stamps m_fShotTimeCheck with dFlowTime and copies
 * the stage's CompulsionTargetObj into the controller's BasicTowerObj. Each Execute tick leaves
 * the shot timing to TowerShotDelayCheck.
 */
using UnityEngine;

public class DSeedShooterTargetAimState : DState {
    //! Common Variables
    //========================
    DSeedShooterStateControl cController;
    DObjectState BasicTowerObj;
    //========================

    //! Component Functions
    //========================
    void Start()
    {
        if (cController == null)
        {
            cController = GetComponent<DSeedShooterStateControl>();
        }
    }
    //========================

    //! member Functions
    //========================
    public override void Enter()
    {
        if (cController == null) {
            cController = GetComponent<DSeedShooterStateControl>();
        }
        cController.m_fShotTimeCheck = DGameTimer.I.dFlowTime;
        // The controller field is set here; this class's own BasicTowerObj field is left
        // unchanged.
        cController.BasicTowerObj = HSingleton<DCurStageMng>.I.CompulsionTargetObj;
    }
    public override void Execute(float dt)
    {
        cController.TowerShotDelayCheck();
    }
    public override void Exit()
    {
    }

    public override string ClassName()
    {
        return "DSeedShooterTargetAimState";
    }
    //========================
}
