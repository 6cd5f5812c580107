/*
 * Idle state of the light tower. Each frame while the game speed is not zero, it goes to the
 * target aim state if the forced target is in range. Otherwise it goes to the monster aim state if
 * any monster is in range, turning the tower toward the chosen target. It also rolls for an idle
 * animation every five seconds and restores the stand sprite once an animation stops.
 */
using UnityEngine;


#region DSalamanderStandState
/// <summary>
/// Stand state for the light tower: it picks the next state and plays idle animations.
/// </summary>
public class DSalamanderStandState : DState
{
    private DSalamanderStateControl cController;
    private float fStandAniTime;

    void Start()
    {
        cController = GetComponent<DSalamanderStateControl>();
        return;
    }

    public override void Enter()
    {
        if (cController == null)
        {
            cController = GetComponent<DSalamanderStateControl>();
        }

        cController.SetStandSprite();
        fStandAniTime = Time.time;
    }

    public override void Execute(float dt)
    {
        // At game speed zero the tower neither retargets nor animates.
        if (DGameTimer.I.nGameSpeed != 0)
        {
            if (HSingleton<DCurStageMng>.I.CompulsionTargetObj != null)
            {
                if (DMath.CircleToCircle(cController.vCenterPosVec, cController.nAttackDistance, HSingleton<DCurStageMng>.I.CompulsionTargetObj.getCenPos(), HSingleton<DCurStageMng>.I.CompulsionTargetObj.fRadius))
                {                    
                    cController.ChangeScene("DSalamanderTargetAimState");
                    cController.CheckDir(HSingleton<DCurStageMng>.I.CompulsionTargetObj.getCenPos());                    
                }
                else if (cController.m_TransList.Count > 0)
                {                    
                    cController.ChangeScene("DSalamanderMonsterAimState");
                    cController.CheckDir(cController.m_TransList[0].getCenPos());
                }
            }
            else if (cController.m_TransList.Count > 0)
            {                
                cController.ChangeScene("DSalamanderMonsterAimState");
                cController.CheckDir(cController.m_TransList[0].getCenPos());                
            }

            // Timed on Time.time, so the idle roll keeps real seconds regardless of game speed.
            if (Time.time - fStandAniTime >= 5.0f)
            {
                // The integer Random.Range excludes 100, giving 0 to 99; with StandAniPer 30,
                // rolls 0 to 30 pass, 31 chances in 100.
                if (Random.Range(0, 100) <= cController.StandAniPer)
                {
                    cController.AnimationPlay("Stand");
                }
                fStandAniTime = Time.time;
            }

            // Restores the still sprite once a played animation has finished.
            if (cController.SpriteAnimation.enabled && !cController.SpriteAnimation.isPlaying)
            {
                cController.SetStandSprite();
            }
        }
    }

    public override void Exit()
    {
        return;
    }

    public override string ClassName()
    {
        return "DSalamanderStandState";
    }
}
#endregion
