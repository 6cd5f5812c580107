/*
 * Attack state of the carrot singleton: Enter switches it to a one-shot attack animation and fires
 * a missile. Execute returns to the stand state once the timer has moved on.
 */
using UnityEngine;

[System.Serializable]
public class DCarrot3AttackState : HState
{
    private double dGameTimerCheck;

    private void Start()
    {

    }

    public override void Enter()
    {
        HSingletonScene<DCarrot3Prefab>.I.eCharacterState = E_D_CHARACTER_STATE.E_D_ATTACK;
        HSingletonScene<DCarrot3Prefab>.I.StateChange(false);
        HSingletonScene<DCarrot3Prefab>.I.ShotMissile();
        dGameTimerCheck = DGameTimer.I.dFlowTime;
    }

    public override void Execute(float fDt)
    {
        // True once dFlowTime is at least 1 below the value saved in Enter.
        if ((dGameTimerCheck - DGameTimer.I.dFlowTime) >= 1d)
        {
            HSingletonScene<DCarrot3Prefab>.I.ChangeScene("DCarrot3StandState");
        }
    }

    public override void Exit()
    {
    }

    public override string GetClassName()
    {
        return "DCarrot3AttackState";
    }
}
