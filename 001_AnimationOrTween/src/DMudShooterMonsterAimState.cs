/*
 * Monster aim for the mud tower. Enter fetches the controller if needed and stamps
 * m_fShotTimeCheck with dFlowTime. Each Execute tick then leaves the shot timing to
 * TowerShotDelayCheck.
 */
using UnityEngine;

public class DMudShooterMonsterAimState : DState {
    //! Common Variables
    //========================
    DMudShooterStateControl cController;
    //========================

    //! Component Functions
    //========================
    void Start()
    {
        if (cController == null)
        {
            cController = GetComponent<DMudShooterStateControl>();
        }
    }
    //========================

    //! member Functions
    //========================
    public override void Enter()
    {
        if (cController == null) {
            cController = GetComponent<DMudShooterStateControl>();
        }
        // Restamped on every entry, so the delay counts from when this aim began.
        cController.m_fShotTimeCheck = DGameTimer.I.dFlowTime;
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
        return "DMudShooterMonsterAimState";
    }
    //========================
}
