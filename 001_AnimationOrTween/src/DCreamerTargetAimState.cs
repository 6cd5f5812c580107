/// <summary>
/// Forced-target aim for the slow-missile tower. Enter fetches the controller if Start has not run
/// yet and copies the stage's CompulsionTargetObj into the controller's BasicTowerObj. After that,
/// each Execute tick leaves the shot timing to TowerShotDelayCheck.
/// </summary>
public class DCreamerTargetAimState : DState {
    //! Common Variables
    //========================
    DCreamerStateControl cController;
    //========================

    //! Component Functions
    //========================
    void Start()
    {
        if (cController == null)
        {
            cController = GetComponent<DCreamerStateControl>();
        }
    }
    //========================

    //! member Functions
    //========================
    public override void Enter()
    {
        if (cController == null) {
            cController = GetComponent<DCreamerStateControl>();
        }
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
        return "DCreamerTargetAimState";
    }
    //========================
}
