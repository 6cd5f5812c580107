/// <summary>
/// Monster aim for the seed tower. Enter fetches the controller if needed and stamps
/// m_fShotTimeCheck with dFlowTime. Each Execute tick then leaves the shot timing to
/// TowerShotDelayCheck.
/// </summary>
public class DSeedShooterMonsterAimState : DState {
    //! Common Variables
    //========================
    DSeedShooterStateControl cController;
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
        return "DSeedShooterMonsterAimState";
    }
    //========================
}
