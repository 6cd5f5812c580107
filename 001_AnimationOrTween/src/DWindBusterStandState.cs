/*
 * Idle state of the wind tower. It switches to the target-aim state when the forced target is in
 * range, or to the monster-aim state when any monster is, and turns toward that target. On Enter
 * it restores the stand sprite, hides the attack effect and restarts a delay check that sets
 * bIsNotDelay once m_fShotDelay has passed. It also rolls for an idle animation every five
 * seconds.
 */
using UnityEngine;

#region DWindBusterStandState
public class DWindBusterStandState : DState
{
    private DWindBusterStateControl cController;
    private float fStandAniTime;

    void Start()
    {
        cController = GetComponent<DWindBusterStateControl>();
        return;
    }

    public override void Enter()
    {
        if (cController == null)
        {
            cController = GetComponent<DWindBusterStateControl>();
        }

        cController.SetStandSprite();
        cController.AttackEffectOff();
        fStandAniTime = Time.time;        
        cController.bIsNotDelay = false;
        // Records the game time at entry, which the check in Execute measures against.
        cController.dTimeCheck = DGameTimer.I.DefaultGameTime;
    }

    public override void Execute(float dt)
    {
        if (HSingleton<DCurStageMng>.I.CompulsionTargetObj != null)
        {
            if (DMath.CircleToCircle(cController.vCenterPosVec, cController.nAttackDistance, HSingleton<DCurStageMng>.I.CompulsionTargetObj.getCenPos(), HSingleton<DCurStageMng>.I.CompulsionTargetObj.fRadius))
            {
                cController.ChangeScene("DWindBusterTargetAimState");
                cController.CheckDir(HSingleton<DCurStageMng>.I.CompulsionTargetObj.getCenPos());
            }
            else if (cController.m_TransList.Count > 0)
            {
                cController.ChangeScene("DWindBusterMonsterAimState");
                cController.CheckDir(cController.m_TransList[0].getCenPos());                
            }
        }
        else if (cController.m_TransList.Count > 0)
        {
            cController.ChangeScene("DWindBusterMonsterAimState");
            cController.CheckDir(cController.m_TransList[0].getCenPos());
        }
        
        // Sets the flag once the time recorded on Enter exceeds the current DefaultGameTime by
        // m_fShotDelay. For example, a recorded 100 with a delay of 1.5 sets it when the time
        // reaches 98.5 or lower.
        if(cController.bIsNotDelay == false && (cController.dTimeCheck - DGameTimer.I.DefaultGameTime) >= cController.m_fShotDelay)
        {
            cController.bIsNotDelay = true;
        }

        if (Time.time - fStandAniTime >= 5.0f)
        {
            // An integer roll of 0 to 99, so a StandAniPer of 30 plays the idle animation 31 times
            // in 100.
            if (Random.Range(0, 100) <= cController.StandAniPer)
            {
                cController.AnimationPlay("Stand");
            }
            fStandAniTime = Time.time;
        }

        // Puts the stand sprite back after any animation stops.
        if (cController.SpriteAnimation.enabled && !cController.SpriteAnimation.isPlaying)
        {
            cController.SetStandSprite();
        }
    }

    public override void Exit()
    {
        return;
    }

    public override string ClassName()
    {
        return "DWindBusterStandState";
    }
}
#endregion
