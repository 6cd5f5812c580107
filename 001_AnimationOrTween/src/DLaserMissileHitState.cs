/*
 * Hit state for the laser. Entry deals one hit of the basic attack to the target, if there is one,
 * and at once hands control back to the laser move state, so each hit is a single pass through
 * here.
 */
using UnityEngine;

public class DLaserMissileHitState : DState
{
    DLaserMissileStateControl cController;

    public DLaserMissileHitState()
    {

    }

    void Start()
    {
        if (cController == null)
        {
            cController = GetComponent<DLaserMissileStateControl>();
        }
    }

    public override void Enter()
    {        
        if (cController == null)
        {
            cController = GetComponent<DLaserMissileStateControl>();
        }

        // 공격
        if (cController.m_TargetTrans != null)
        {
            // Skipped when the target is gone, but the state change below still happens.
            cController.m_TargetTrans.HitObject(cController.nBasicAttack, "LaserSkull", true);
        }
        
        // State Change
        cController.ChangeScene("DLaserMissileMoveState");
    }

    public override void Execute(float dt)
    {
        
    }

    public override void Exit()
    {

    }

    public override string ClassName()
    {
        return "DLaserMissileHitState";
    }
}
