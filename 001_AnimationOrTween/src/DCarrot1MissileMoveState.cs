/*
 * Grows the missile sprite's width on each tick, starting from 2, until it covers the attack
 * diameter. It then switches to DCarrot1MissileHitState.
 */
using UnityEngine;

public class DCarrot1MissileMoveState : DState
{
    DCarrot1MissileStateControl cController;

    void Start()
    {
        if (this.cController == null)
        {
            this.cController = this.GetComponent<DCarrot1MissileStateControl>();
        }
    }

    public override void Enter()
    {
        if (this.cController == null)
        {
            this.cController = this.GetComponent<DCarrot1MissileStateControl>();
        }

        this.cController.MissileSprite.width = 2;
    }

    public override void Execute(float dt)
    {
        // The cast truncates only the speed. With speed 10, game speed 1 and radius 100, the width
        // goes 2, 12, and so on, reaching 202 after 20 ticks and passing 200. A speed below 1 adds
        // nothing.
        this.cController.MissileSprite.width += (int)this.cController.fMissileSpeed * DGameTimer.I.nGameSpeed;

        if (this.cController.MissileSprite.width >= this.cController.nAttackRadius * 2)
        {
            this.cController.ChangeScene("DCarrot1MissileHitState");
        }
    }

    public override void Exit()
    {

    }

    public override string ClassName()
    {
        return "DCarrot1MissileMoveState";
    }
}
