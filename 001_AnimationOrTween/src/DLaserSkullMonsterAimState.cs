/*
 * Points a laser tower's beams at the monsters in range. Enter resets the shot timer and plays the
 * attack animation. Each Execute then gives every active beam, one per level, its own target from
 * m_TransList. It drops back to the stand state when no monsters remain or when the forced target
 * comes within reach.
 */
using UnityEngine;

#region DLaserSkullMonsterAimState
public class DLaserSkullMonsterAimState : DState
{
    private DLaserSkullStateControl cController;

    void Start()
    {
        if (cController == null)
        {
            cController = GetComponent<DLaserSkullStateControl>();
        }
        return;
    }

    public override void Enter()
    {
        if (cController == null)
        {
            cController = GetComponent<DLaserSkullStateControl>();
        }
        cController.m_fShotTimeCheck = 0.0f;
        cController.AnimationPlay("Attack");
    }

    public override void Execute(float dt)
    {
        // A forced target in range takes priority over monsters, so this state hands over to
        // stand, which picks the target-aim state. Every active beam's target is cleared on the
        // way out.
        if (cController.m_TransList.Count == 0 ||
            (HSingleton<DCurStageMng>.I.CompulsionTargetObj != null && DMath.CircleToCircle(cController.vCenterPosVec, cController.nAttackDistance, HSingleton<DCurStageMng>.I.CompulsionTargetObj.getCenPos(), HSingleton<DCurStageMng>.I.CompulsionTargetObj.fRadius)))
        {
            cController.ChangeScene("DLaserSkullStandState");
            for (int n = 0; n < cController.nUpgradeCount + 1; n++)
            {
                cController.MissileArray[n].m_TargetTrans = null;
            }
            return;
        }

        // Beam n takes the n-th monster in range. For example, three beams and two monsters give
        // beams 0 and 1 a target, and beam 2 is cleared.
        for (int n = 0; n < cController.nUpgradeCount + 1; n++)
        {
            if (cController.m_TransList.Count == n)
            {
                for (int k = n; k < cController.nUpgradeCount + 1; k++)
                {
                    cController.MissileArray[k].m_TargetTrans = null;
                }
                break;
            }
            cController.MissileArray[n].m_TargetTrans = cController.m_TransList[n];
        }
    }

    public override void Exit()
    {
        return;
    }

    public override string ClassName()
    {
        return "DLaserSkullMonsterAimState";
    }
}
#endregion
