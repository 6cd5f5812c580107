/*
 * Aiming state used when the stage's forced target is in range. On entry it stamps the shot timer
 * and records that target, then leaves the fire-or-cancel decision to the controller each frame.
 */
using UnityEngine;

public class DTutoBasicTowerTargetAimState : DState
{
    DTutoBasicTowerStateControl cController;
    DObjectState BasicTowerObj;

    void Start()
    {
        if (cController == null)
            cController = GetComponent<DTutoBasicTowerStateControl>();
    }

    public override void Enter()
    {
        if (cController == null)
            cController = GetComponent<DTutoBasicTowerStateControl>();

        cController.m_fShotTimeCheck = DGameTimer.I.dFlowTime;

        // Records which forced target this aim started on. The controller's delay check falls back
        // to standing once the stage's target no longer matches it.
        cController.BasicTowerObj = HSingleton<DCurStageMng>.I.CompulsionTargetObj;
    }


    public override void Execute(float dt)
    {
        cController.TutoTowerShotDelayCheck();
    }

    public override void Exit()
    {

    }

    public override string ClassName()
    {
        return "DTutoBasicTowerTargetAimState";
    }
}
