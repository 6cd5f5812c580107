/// <summary>
/// Plays the attack animation on Enter. Once the animation stops, it fires the tower's missile at
/// the forced target and returns to the stand state.
/// </summary>
public class DCreamerTargetShotState : DState {
    //! Common Variables
    //========================
    DCreamerStateControl cController;
    DObjectState CompulsionTargetObj;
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
        if (cController == null)
        {
            cController = GetComponent<DCreamerStateControl>();
        }
        cController.AnimationPlay("Attack");

        // The target is captured at Enter, so a change to the stage's forced target during the
        // animation does not redirect this shot.
        CompulsionTargetObj = HSingleton<DCurStageMng>.I.CompulsionTargetObj;
    }
    public override void Execute(float dt)
    {
        if (!cController.SpriteAnimation.isPlaying)
        {
            cController.SetMissile(CompulsionTargetObj);
            cController.ChangeScene("DCreamerStandState");
            // Both timers are restamped after the shot, dTimeCheck from DefaultGameTime and
            // m_fShotTimeCheck from dFlowTime, so the next wait counts from now.
            cController.dTimeCheck = DGameTimer.I.DefaultGameTime;
            cController.m_fShotTimeCheck = DGameTimer.I.dFlowTime;
        }
    }
    public override void Exit()
    {
    }

    public override string ClassName()
    {
        return "DCreamerTargetShotState";
    }
    //========================
}
