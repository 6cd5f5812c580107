/*
 * Plays the attack animation. Once it has finished, fires one missile at the in-range monster with
 * the lowest nMonsterIdx, then returns to the stand state.
 */
using UnityEngine;

public class DMudShooterMonsterShotState : DState {
    //! Common Variables
    //========================
    DMudShooterStateControl cController;
    int nMissileCount;
    //========================

    //! Component Functions
    //========================
    void Start()
    {
        if (cController == null)
        {
            cController = GetComponent<DMudShooterStateControl>();
        }
        nMissileCount = 0;
    }
    //========================

    //! member Functions
    //========================
    public override void Enter()
    {
        if (cController == null) {
            cController = GetComponent<DMudShooterStateControl>();
        }

        cController.AnimationPlay("Attack");
    }
    public override void Execute(float dt)
    {
        if (!cController.SpriteAnimation.isPlaying)
        {
            // If the list is empty, no missile is fired, but the state still returns to stand
            // below.
            if (cController.m_TransList.Count > 0)
            {
                DMonsterStateControl cMonsterController = cController.m_TransList[0];
                // A linear scan for the smallest nMonsterIdx, where ties keep the earlier entry.
                // Indices 7, 3 and 5 pick the monster with 3.
                for (int i = 1; i < cController.m_TransList.Count; i++)
                {
                    if (cMonsterController.nMonsterIdx > cController.m_TransList[i].nMonsterIdx)
                    {
                        cMonsterController = cController.m_TransList[i];
                    }
                }
                cController.SetMissile(cMonsterController);
            }
            cController.ChangeScene("DMudShooterStandState");
        }
    }
    public override void Exit()
    {
    }

    public override string ClassName()
    {
        return "DMudShooterMonsterShotState";
    }
    //========================
}
