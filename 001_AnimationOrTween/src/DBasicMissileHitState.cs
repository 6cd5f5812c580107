/*
 * Hit state for the basic homing missile. Entry applies the controller's basic attack to the
 * current target once and hides the missile's parent object, so Execute has no per-frame work.
 */
using UnityEngine;

public class DBasicMissileHitState : DState
{
    DBasicMissileStateControl cController;

    public DBasicMissileHitState()
    {

    }

    void Start()
    {
        if (cController == null)
        {
            cController = GetComponent<DBasicMissileStateControl>();
        }
    }

    public override void Enter()
    {   

        // The lookup is repeated here because Enter may be called before this component's Start
        // has run.
        if (cController == null)
        {
            cController = GetComponent<DBasicMissileStateControl>();
        }

        cController.m_TargetTrans.HitObject(cController.nBasicAttack, "SeedShooter", true);

        transform.parent.gameObject.SetActive(false);
    }

    public override void Execute(float dt)
    {
        
    }

    public override void Exit()
    {
        
    }

    public override string ClassName()
    {
        return "DBasicMissileHitState";
    }
}
