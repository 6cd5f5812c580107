using UnityEngine;

#region DSalamanderMonsterAimState
/// <summary>
/// Aim state for monsters in range: the beam follows the first monster in the list, and once enough
/// beam hits have charged the tower it fires the charged blast.
/// </summary>
public class DSalamanderMonsterAimState : DState
{
    private DSalamanderStateControl cController;

    void Start()
    {
        if (cController == null)
        {
            cController = GetComponent<DSalamanderStateControl>();
        }
        return;
    }

    public override void Enter()
    {
        if (cController == null)
        {
            cController = GetComponent<DSalamanderStateControl>();
        }
        cController.AnimationPlay("Attack");
    }

    public override void Execute(float dt)
    {
        // If no monster is in range, or a forced target has come into range, the tower stands down
        // and clears the beam's target.
        if (cController.m_TransList.Count == 0 ||
            (HSingleton<DCurStageMng>.I.CompulsionTargetObj != null && DMath.CircleToCircle(cController.vCenterPosVec, cController.nAttackDistance, HSingleton<DCurStageMng>.I.CompulsionTargetObj.getCenPos(), HSingleton<DCurStageMng>.I.CompulsionTargetObj.fRadius)))
        {
            cController.ChangeScene("DSalamanderStandState");
            cController.MissileGame.m_TargetTrans = null;
            return;
        }

        cController.MissileGame.m_TargetTrans = cController.m_TransList[0];

        if (cController.nChargeCount >= cController.nMaxChargeCount)
        {
            cController.ChangeScene("DSalamanderMonsterShotState");
        }
    }

    public override void Exit()
    {
        return;
    }

    public override string ClassName()
    {
        return "DSalamanderMonsterAimState";
    }
}
#endregion
