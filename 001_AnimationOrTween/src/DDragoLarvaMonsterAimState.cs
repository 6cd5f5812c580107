/// <summary>
/// Aims at ordinary monsters. Enter stamps the controller's m_fShotTimeCheck with the current
/// dFlowTime. Execute only calls the controller's TowerShotDelayCheck each frame, and this state
/// makes no transition itself.
/// </summary>
public class DDragoLarvaMonsterAimState : DState
{
    private DDragoLarvaStateControl cController;

    private void Start()
    {
        if (cController == null)
        {
            cController = GetComponent<DDragoLarvaStateControl>();
        }
    }

    public override void Enter()
    {
        // Fetched again because Enter can run before this component's Start.
        if (cController == null)
        {
            cController = GetComponent<DDragoLarvaStateControl>();
        }

        cController.m_fShotTimeCheck = DGameTimer.I.dFlowTime;
    }

    public override void Execute(float dt)
    {
        cController.TowerShotDelayCheck();
    }

    public override void Exit() { }
    public override string ClassName()
    {
        return "DDragoLarvaMonsterAimState";
    }
}
