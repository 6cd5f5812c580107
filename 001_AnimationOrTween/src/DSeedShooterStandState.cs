/*
 * Idle state of the seed tower. Each tick it sends the tower to forced-target aim or monster aim,
 * and every 5 seconds it may play an idle animation.
 */
using UnityEngine;

public class DSeedShooterStandState : DState {
    //! Common Variables
    //========================
    DSeedShooterStateControl cController;
    float fStandAniTime = 0;
    //========================

    //! Component Functions
    //========================
    void Start()
    {
        cController = GetComponent<DSeedShooterStateControl>();
    }
    //========================

    //! member Functions
    //========================
    public override void Enter()
    {
        if (cController == null) {
            cController = GetComponent<DSeedShooterStateControl>();
        }
        cController.SetStandSprite();
        // Time.time when stand began, the starting point of the 5-second idle rolls.
        fStandAniTime = Time.time;
        cController.bIsNotDelay = false;
        // Entering stand clears bIsNotDelay and restamps dTimeCheck for the controller's shot
        // timing.
        cController.dTimeCheck = DGameTimer.I.DefaultGameTime;
    }
    public override void Execute(float dt)
    {
        // A forced target counts only if its circle overlaps the attack circle; otherwise the
        // tower falls back to listed monsters. With no target and an empty list, it stays in
        // stand.
        if (HSingleton<DCurStageMng>.I.CompulsionTargetObj != null)
        {
            if (DMath.CircleToCircle(cController.vCenterPosVec, cController.nAttackDistance, HSingleton<DCurStageMng>.I.CompulsionTargetObj.getCenPos(), HSingleton<DCurStageMng>.I.CompulsionTargetObj.fRadius))
            {
                cController.ChangeScene("DSeedShooterTargetAimState");
                cController.CheckDir(HSingleton<DCurStageMng>.I.CompulsionTargetObj.getCenPos());
            }
            else
            {
                if (cController.m_TransList.Count > 0)
                {
                    cController.ChangeScene("DSeedShooterMonsterAimState");
                    // Faces m_TransList[0], while the shot state targets the lowest nMonsterIdx,
                    // so the two may differ.
                    cController.CheckDir(cController.m_TransList[0].getCenPos());
                }
            }
        }
        else
        {
            if (cController.m_TransList.Count > 0)
            {
                cController.ChangeScene("DSeedShooterMonsterAimState");
                cController.CheckDir(cController.m_TransList[0].getCenPos());
            }
        }

        if ((Time.time - fStandAniTime) >= 5)
        {
            // Random.Range(0, 100) yields 0 to 99, so a StandAniPer of 25 plays on 26 rolls in
            // 100. The timer resets either way.
            if (Random.Range(0, 100) <= cController.StandAniPer)
            {
                cController.AnimationPlay("Stand");
            }
            fStandAniTime = Time.time;
        }
        // When the animation has finished, the static stand sprite is restored.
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
        return "DSeedShooterStandState";
    }
    //========================
}
