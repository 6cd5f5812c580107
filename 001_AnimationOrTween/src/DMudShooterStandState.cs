/*
 * Idle state of the mud tower. Each tick it chooses the next aim state, tracks whether the shot
 * delay has passed, and sometimes plays a random idle animation.
 */
using UnityEngine;

public class DMudShooterStandState : DState {
    //! Common Variables
    //========================
    DMudShooterStateControl cController;
    /// <summary>
    /// Time.time of the last idle-animation roll.
    /// </summary>
    float fStandAniTime = 0;
    //========================

    //! Component Functions
    //========================
    void Start()
    {
        cController = GetComponent<DMudShooterStateControl>();
    }
    //========================

    //! member Functions
    //========================
    public override void Enter()
    {
        if (cController == null) {
            cController = GetComponent<DMudShooterStateControl>();
        }
        cController.SetStandSprite();
        fStandAniTime = Time.time;
        // Entering stand clears bIsNotDelay and restamps dTimeCheck, so the shot-delay wait starts
        // over.
        cController.bIsNotDelay = false;
        cController.dTimeCheck = DGameTimer.I.DefaultGameTime;
    }
    public override void Execute(float dt)
    {
        // A forced target inside the attack circle comes first; otherwise any listed monster sends
        // the tower to monster aim. The rest of this tick still runs after ChangeScene.
        if (HSingleton<DCurStageMng>.I.CompulsionTargetObj != null)
        {
            if (DMath.CircleToCircle(cController.vCenterPosVec, cController.nAttackDistance, HSingleton<DCurStageMng>.I.CompulsionTargetObj.getCenPos(), HSingleton<DCurStageMng>.I.CompulsionTargetObj.fRadius))
            {
                cController.ChangeScene("DMudShooterTargetAimState");
                cController.CheckDir(HSingleton<DCurStageMng>.I.CompulsionTargetObj.getCenPos());
            }
            else
            {
                if (cController.m_TransList.Count > 0)
                {
                    cController.ChangeScene("DMudShooterMonsterAimState");
                    // Faces the first listed monster, which may differ from the lowest-index
                    // monster the shot state fires at.
                    cController.CheckDir(cController.m_TransList[0].getCenPos());
                }
            }
        }
        else
        {
            if (cController.m_TransList.Count > 0)
            {
                cController.ChangeScene("DMudShooterMonsterAimState");
                cController.CheckDir(cController.m_TransList[0].getCenPos());
            }
        }

        if (!cController.bIsNotDelay)
        {
            // Becomes true once the Enter stamp exceeds the current DefaultGameTime by
            // m_fShotDelay. With a stamp of 60.0 and a delay of 1.5, it flips at 58.5 or lower.
            if (cController.dTimeCheck - DGameTimer.I.DefaultGameTime >= cController.m_fShotDelay)
            {
                cController.bIsNotDelay = true;
            }
        }

        if ((Time.time - fStandAniTime) >= 5)
        {
            // The int overload of Random.Range returns 0 to 99, so a StandAniPer of 10 plays on 11
            // of 100 rolls. The timer resets whether or not the animation plays.
            if (Random.Range(0, 100) <= cController.StandAniPer)
            {
                cController.AnimationPlay("Stand");
            }
            fStandAniTime = Time.time;
        }
        // Once an animation has finished, the stand sprite is put back.
        if (cController.SpriteAnimation.enabled)
        {
            if (!cController.SpriteAnimation.isPlaying)
            {
                cController.SetStandSprite();
            }
        }
    }
    public override void Exit()
    {
    }

    public override string ClassName()
    {
        return "DMudShooterStandState";
    }
    //========================
}
