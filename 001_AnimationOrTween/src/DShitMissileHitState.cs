/*
 * Hit state for the mud missile. Entry hits the target once with the basic attack and also slows
 * it when its object is on the Monster layer. It then hides the missile's parent object.
 */
using UnityEngine;

public class DShitMissileHitState : DState
{
    DShitMissileStateControl cController;

    public DShitMissileHitState()
    {

    }

    void Start()
    {
        if (cController == null)
        {
            cController = GetComponent<DShitMissileStateControl>();
        }
    }

    public override void Enter()
    {
        if (cController == null)
        {
            cController = GetComponent<DShitMissileStateControl>();
        }

        // Target Hit
        cController.m_TargetTrans.HitObject(cController.nBasicAttack, "MudShooter", true);

        // The layer is looked up by name, so targets on any other layer take only the damage, with
        // no slow.
        if (cController.m_TargetTrans.gameObject.layer == LayerMask.NameToLayer("Monster"))
        {
            cController.m_TargetTrans.SetSlow(2, cController.fSlowDelay, false, "DShitSlowEffectPrefab");
        }

        // Missile Delete
        transform.parent.gameObject.SetActive(false);
    }

    public override void Execute(float dt)
    {
        
    }

    //실행 후
    public override void Exit()
    {

    }

    public override string ClassName()
    {
        return "DShitMissileHitState";
    }
}
