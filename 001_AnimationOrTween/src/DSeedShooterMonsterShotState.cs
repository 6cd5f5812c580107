/// <summary>
/// After the attack animation started in Enter has stopped, fires the next pooled missile at the
/// in-range monster with the lowest nMonsterIdx, then returns to the stand state.
/// </summary>
public class DSeedShooterMonsterShotState : DState {
    //! Common Variables
    //========================
    DSeedShooterStateControl cController;
    int nMissileCount;
    //========================

    //! Component Functions
    //========================
    void Start()
    {
        if (cController == null)
        {
            cController = GetComponent<DSeedShooterStateControl>();
        }
        nMissileCount = 0;
    }
    //========================

    //! member Functions
    //========================
    public override void Enter()
    {
        if (cController == null) {
            cController = GetComponent<DSeedShooterStateControl>();
        }
        cController.AnimationPlay("Attack");
    }
    public override void Execute(float dt)
    {
        if (!cController.SpriteAnimation.isPlaying)
        {
            // If no monster is in range, nothing is fired, but the state still returns to stand.
            if (cController.m_TransList.Count > 0)
            {
                DMonsterStateControl cMonsterController = cController.m_TransList[0];
                // Keeps the smallest nMonsterIdx, with ties going to the earlier entry. Indices 4,
                // 9 and 2 choose 2.
                for (int i = 1; i < cController.m_TransList.Count; i++)
                {
                    if (cMonsterController.nMonsterIdx > cController.m_TransList[i].nMonsterIdx)
                    {
                        cMonsterController = cController.m_TransList[i];
                    }
                }
                cController.SetMissile(cMonsterController);
            }
            cController.ChangeScene("DSeedShooterStandState");
        }
    }
    public override void Exit()
    {
    }

    public override string ClassName()
    {
        return "DSeedShooterMonsterShotState";
    }
    //========================
}
