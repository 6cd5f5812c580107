/*
 * Idle state of the StarAngel tower. Each frame it decides whether to start aiming, tracks whether
 * the shot delay since entering has passed, and now and then plays a random idle animation. The
 * compulsion target takes priority when it is inside the attack circle; otherwise any monster in
 * the in-range list starts monster aiming.
 */
using System;
using UnityEngine;

public class DStarAngelStandState : DState
{
    private DStarAngelStateControl cController;
    private float fStandAniTime;

    private void Start()
    {
        cController = GetComponent<DStarAngelStateControl>();
    }

    public override void Enter()
    {
        if (cController == null)
        {
            cController = GetComponent<DStarAngelStateControl>();
        }

        cController.SetStandSprite();

        // Turns off the attack effect that the monster-shot state switched on.
        cController.AttackEffectOff();

        cController.bIsNotDelay = false;
        // Stamp for the shot-delay check; bIsNotDelay stays false until that delay has passed.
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
                // CheckDir runs after the state change and turns the tower toward the target the
                // aim state will use.
                cController.ChangeScene("DStarAngelTargetAimState");
                cController.CheckDir(HSingleton<DCurStageMng>.I.CompulsionTargetObj.getCenPos());
            }
            else if (cController.m_TransList.Count > 0)
            {
                cController.ChangeScene("DStarAngelMonsterAimState");
                cController.CheckDir(cController.m_TransList[0].getCenPos());
            }
        }
        else if (cController.m_TransList.Count > 0)
        {
            cController.ChangeScene("DStarAngelMonsterAimState");
            cController.CheckDir(cController.m_TransList[0].getCenPos());
        }

        if (!cController.bIsNotDelay)
        {
            // Elapsed time is the stamp minus the current DefaultGameTime. For example, stamp
            // 40.0, now 38.8 and delay 1.0 give 1.2 >= 1.0, so the flag is set.
            if (cController.dTimeCheck - DGameTimer.I.DefaultGameTime
                >= cController.m_fShotDelay)
            {
                cController.bIsNotDelay = true;
            }
        }

        // fStandAniTime is not stamped on entry here. It keeps its last value, starting at 0, so
        // the first roll comes once Time.time reaches 5 seconds.
        if (Time.time - fStandAniTime >= 5.0f)
        {
            // Integer Random.Range draws 0 to 99, so StandAniPer 30 plays the animation on 31 of
            // 100 rolls.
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
        return "DStarAngelStandState";
    }
}
