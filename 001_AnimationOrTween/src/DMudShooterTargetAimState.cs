/// <summary>
/// Aims the MudShooter at the stage's compulsion target. Enter stamps m_fShotTimeCheck with the
/// current dFlowTime and copies CompulsionTargetObj into the controller's BasicTowerObj. Execute
/// only calls TowerShotDelayCheck each frame.
/// </summary>
public class DMudShooterTargetAimState : DState
{
    private DMudShooterStateControl cController;

    private void Start()
    {
        if (cController == null)
        {
            cController = GetComponent<DMudShooterStateControl>();
        }
    }

    public override void Enter()
    {
        if (cController == null)
        {
            cController = GetComponent<DMudShooterStateControl>();
        }

        cController.m_fShotTimeCheck = DGameTimer.I.dFlowTime;
        cController.BasicTowerObj = HSingleton<DCurStageMng>.I.CompulsionTargetObj;
    }

    public override void Execute(float dt)
    {
        cController.TowerShotDelayCheck();
    }

    public override void Exit() { }
    public override string ClassName()
    {
        return "DMudShooterTargetAimState";
    }
}
