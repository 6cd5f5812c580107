/*
 * Aiming state of the tutorial basic tower for ordinary monsters in range. On entry it stamps the
 * shot timer, and each frame it hands control to the controller's delay check.
 */
using UnityEngine;

public class DTutoBasicTowerMonsterAimState : DState
{
    DTutoBasicTowerStateControl cController;

    void Start()
    {
        if (cController == null)
            cController = GetComponent<DTutoBasicTowerStateControl>();
    }

    public override void Enter()
    {
        if (cController == null)
            cController = GetComponent<DTutoBasicTowerStateControl>();

        // The controller's delay check measures the wait before firing from this stamp, so
        // re-entering this state restarts the wait.
        cController.m_fShotTimeCheck = DGameTimer.I.dFlowTime;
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
        return "DTutoBasicTowerMonsterAimState";
    }
}
