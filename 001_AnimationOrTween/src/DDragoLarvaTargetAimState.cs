/// <summary>
/// Aims at the stage's compulsion target. Enter stamps m_fShotTimeCheck with the current dFlowTime
/// and copies the stage's CompulsionTargetObj into the controller's BasicTowerObj. Execute then
/// calls the controller's TowerShotDelayCheck each frame and makes no transition itself.
/// </summary>
public class DDragoLarvaTargetAimState : DState
{
    private DDragoLarvaStateControl cController;
    private DObjectState BasicTowerObj;

    private void Start()
    {
        if (cController == null)
        {
            cController = GetComponent<DDragoLarvaStateControl>();
        }
    }

    public override void Enter()
    {
        if (cController == null)
        {
            cController = GetComponent<DDragoLarvaStateControl>();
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
        return "DDragoLarvaTargetAimState";
    }
}
