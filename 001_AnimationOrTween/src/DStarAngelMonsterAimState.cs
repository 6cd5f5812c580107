/// <summary>
/// Aims the StarAngel at ordinary monsters. Enter stamps m_fShotTimeCheck with the current
/// dFlowTime. Execute only calls the controller's TowerShotDelayCheck each frame.
/// </summary>
public class DStarAngelMonsterAimState : DState
{
    private DStarAngelStateControl cController;

    private void Start()
    {
        if (cController == null)
        {
            cController = GetComponent<DStarAngelStateControl>();
        }
    }

    public override void Enter()
    {
        if (cController == null)
        {
            cController = GetComponent<DStarAngelStateControl>();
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
        return "DStarAngelMonsterAimState";
    }
}
