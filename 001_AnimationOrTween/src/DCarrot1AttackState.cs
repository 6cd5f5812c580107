/*
 * Attack step of the carrot's state machine. Entering sets the Attack animation to play once and
 * fires the missile. Execute returns to DCarrot1StandState when that animation stops, so the
 * animation's length decides how long this state lasts.
 */
using UnityEngine;

public class DCarrot1AttackState : HState
{
    void Start() 
    {

    }

    public override void Enter()
    {
        HSingletonScene<DCarrot1Prefab>.I.eCharacterState = E_D_CHARACTER_STATE.E_D_ATTACK;
        HSingletonScene<DCarrot1Prefab>.I.StateChange(false);
        HSingletonScene<DCarrot1Prefab>.I.ShotMissile();
    }

    public override void Execute(float fDt)
    {
        if (HSingletonScene<DCarrot1Prefab>.I.pSpriteAnimation.isPlaying == false)
        {
            HSingletonScene<DCarrot1Prefab>.I.ChangeScene("DCarrot1StandState");
        }
    }
    public override void Exit()
    {

    }
    public override string GetClassName()
    {
        return "DCarrot1AttackState";
    }
}
