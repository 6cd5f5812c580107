using UnityEngine;

#region DSalamanderTargetAimState
/// <summary>
/// Aim state for a forced target: the beam locks onto it, and once enough beam hits have charged
/// the tower it fires the charged blast at it.
/// </summary>
public class DSalamanderTargetAimState : DState
{
    private DSalamanderStateControl cController;

    private DObjectState BasicTowerObj;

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

        BasicTowerObj = HSingleton<DCurStageMng>.I.CompulsionTargetObj;
        cController.AnimationPlay("Attack");
    }

    public override void Execute(float dt)
    {
        // The tower leaves this state if the forced target is cleared, changed to a different
        // object, or out of range.
        if (HSingleton<DCurStageMng>.I.CompulsionTargetObj == null || BasicTowerObj != HSingleton<DCurStageMng>.I.CompulsionTargetObj ||
            !DMath.CircleToCircle(cController.vCenterPosVec, cController.nAttackDistance, HSingleton<DCurStageMng>.I.CompulsionTargetObj.getCenPos(), HSingleton<DCurStageMng>.I.CompulsionTargetObj.fRadius))
        {
            cController.ChangeScene("DSalamanderStandState");
            cController.MissileGame.m_TargetTrans = null;
            return;
        }

        cController.MissileGame.m_TargetTrans = HSingleton<DCurStageMng>.I.CompulsionTargetObj;

        if (cController.nChargeCount >= cController.nMaxChargeCount)
        {
            cController.ChangeScene("DSalamanderTargetShotState");
        }
    }

    public override void Exit()
    {
        return;
    }

    public override string ClassName()
    {
        return "DSalamanderTargetAimState";
    }
}
#endregion
