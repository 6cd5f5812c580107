/*
 * Idle state of the tutorial basic tower, which also chooses what to aim at. Each frame a forced
 * target set in the stage manager wins when it lies inside the attack circle; otherwise the first
 * monster in the in-range list is used, even while a forced target exists out of range. Every five
 * seconds it may play the stand animation. Once any animation has stopped, it restores the static
 * stand sprite.
 */
using UnityEngine;

public class DTutoBasicTowerStandState : DState
{
    DTutoBasicTowerStateControl cController;
    float fStandAniTime;

    void Start()
    {
        cController = GetComponent<DTutoBasicTowerStateControl>();
    }

    public override void Enter()
    {
        if (cController == null)
            cController = GetComponent<DTutoBasicTowerStateControl>();

        cController.SetStandSprite();

        //action 몇초(0~5초?)마다 실행
        fStandAniTime = Time.time;
    }


    public override void Execute(float dt)
    {
        // A forced target out of range does not block normal aiming; the else-if below still picks
        // up monsters.
        if (HSingleton<DCurStageMng>.I.CompulsionTargetObj != null)
        {
            if (DMath.CircleToCircle(cController.vCenterPosVec, cController.nAttackDistance, HSingleton<DCurStageMng>.I.CompulsionTargetObj.getCenPos(), HSingleton<DCurStageMng>.I.CompulsionTargetObj.fRadius))
            {
                cController.ChangeScene("DTutoBasicTowerTargetAimState");
                cController.CheckDir(HSingleton<DCurStageMng>.I.CompulsionTargetObj.getCenPos());
            }
            else if (cController.m_TransList.Count > 0)
            {
                cController.ChangeScene("DTutoBasicTowerMonsterAimState");
                cController.CheckDir(cController.m_TransList[0].getCenPos());
            }
        }
        else
        {
            if (cController.m_TransList.Count > 0)
            {
                cController.ChangeScene("DTutoBasicTowerMonsterAimState");
                cController.CheckDir(cController.m_TransList[0].getCenPos());
            }
        }
        //5초마다 각도 진퇴 반짝.
        if (Time.time - fStandAniTime >= 5.0f)
        {
            // Random.Range on ints excludes the upper bound, so rolls run 0 to 99. With
            // StandAniPer 30, rolls 0 to 30 pass, which is 31 chances in 100.
            if (Random.Range(0, 100) <= cController.StandAniPer)
            {
                cController.AnimationPlay("Stand");
            }
            // The timer resets whether or not the roll passed, so a roll happens at most once per
            // five seconds.
            fStandAniTime = Time.time;
        }


        if (cController.SpriteAnimation.enabled && !cController.SpriteAnimation.isPlaying)
        {
            cController.SetStandSprite();
        }
    }

    public override void Exit()
    {

    }

    public override string ClassName()
    {
        return "DTutoBasicTowerStandState";
    }
}
