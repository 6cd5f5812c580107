/*
 * Idle state of the DragoLarva tower. Each frame it decides whether to start aiming, tracks
 * whether the shot delay since entering has passed, and now and then plays a random idle
 * animation. The stage's compulsion target takes priority when it is inside the attack circle;
 * otherwise any monster in the controller's in-range list starts monster aiming.
 */
using System;
using UnityEngine;

public class DDragoLarvaStandState : DState
{
    private DDragoLarvaStateControl cController;
    private float fStandAniTime;

    private void Start()
    {
        cController = GetComponent<DDragoLarvaStateControl>();
    }

    public override void Enter()
    {
        if (cController == null)
        {
            cController = GetComponent<DDragoLarvaStateControl>();
        }

        cController.SetStandSprite();

        // Restarts the five-second idle-animation timer on each entry.
        fStandAniTime = Time.time;

        cController.bIsNotDelay = false;
        // Stamp for the shot-delay check in Execute; bIsNotDelay stays false until that delay has
        // passed.
        cController.dTimeCheck = DGameTimer.I.DefaultGameTime;
    }

    public override void Execute(float dt)
    {
        if (HSingleton<DCurStageMng>.I.CompulsionTargetObj != null)
        {
            if (DMath.CircleToCircle(cController.vCenterPosVec,
                cController.nAttackDistance,
                HSingleton<DCurStageMng>.I.CompulsionTargetObj.getCenPos(),
                HSingleton<DCurStageMng>.I.CompulsionTargetObj.fRadius))
            {
                // CheckDir runs after the state change and turns the tower toward the same target
                // the aim state will use.
                cController.ChangeScene("DDragoLarvaTargetAimState");
                cController.CheckDir(HSingleton<DCurStageMng>.I.CompulsionTargetObj.getCenPos());
            }
            else if (cController.m_TransList.Count > 0)
            {
                cController.ChangeScene("DDragoLarvaMonsterAimState");
                cController.CheckDir(cController.m_TransList[0].getCenPos());
            }
        }
        else if (cController.m_TransList.Count > 0)
        {
            cController.ChangeScene("DDragoLarvaMonsterAimState");
            cController.CheckDir(cController.m_TransList[0].getCenPos());
        }

        if (!cController.bIsNotDelay)
        {
            // Elapsed time is the stamp minus the current DefaultGameTime. For example, stamp
            // 60.0, now 58.5 and delay 1.2 give 1.5 >= 1.2, so the flag is set and stays set until
            // the next Enter.
            if (cController.dTimeCheck - DGameTimer.I.DefaultGameTime
                >= cController.m_fShotDelay)
            {
                cController.bIsNotDelay = true;
            }
        }

        if (Time.time - fStandAniTime >= 5.0f)
        {
            // Integer Random.Range excludes 100, so values 0 to 99 are drawn and StandAniPer 30
            // plays the animation on 31 of 100 rolls. The timer resets whether or not it plays.
            if (UnityEngine.Random.Range(0, 100) <= cController.StandAniPer)
            {
                cController.AnimationPlay("Stand");
            }
            fStandAniTime = Time.time;
        }

        // Once any animation has finished, the static stand sprite is restored.
        if (cController.SpriteAnimation.enabled
            && !cController.SpriteAnimation.isPlaying)
        {
            cController.SetStandSprite();
        }
    }

    public override void Exit() { }
    public override string ClassName()
    {
        return "DDragoLarvaStandState";
    }
}
