/*
 * Idle state of the carrot. It picks the full, mid or low HP animation from nBasicHP thresholds of
 * 10 and 6. It hands over to the attack state once fAttackDelay has passed and a monster is in
 * range.
 */
using UnityEngine;

[System.Serializable]
public class DCarrot3StandState : HState
{
    private double dTimeCheck;
    private void Start()
    {

    }

    public override void Enter()
    {
        dTimeCheck = DGameTimer.I.DefaultGameTime;

        // 10 or more is full, 6 to 9 is mid and below 6 is low; e.g. HP 7 picks mid. The animation
        // restarts only when the state changes; the collider is enabled at full HP and disabled at
        // mid.
        if (HSingletonScene<DCarrot3Prefab>.I.nBasicHP >= 10)
        {
            if (E_D_CHARACTER_STATE.E_D_FULLHP != HSingletonScene<DCarrot3Prefab>.I.eCharacterState)
            {
                HSingletonScene<DCarrot3Prefab>.I.collider2D.enabled = true;
                HSingletonScene<DCarrot3Prefab>.I.eCharacterState = E_D_CHARACTER_STATE.E_D_FULLHP;
                HSingletonScene<DCarrot3Prefab>.I.StateChange(true);
            }
        }
        else if (HSingletonScene<DCarrot3Prefab>.I.nBasicHP >= 6)
        {
            if (HSingletonScene<DCarrot3Prefab>.I.eCharacterState != E_D_CHARACTER_STATE.E_D_MIDHP)
            {
                HSingletonScene<DCarrot3Prefab>.I.collider2D.enabled = false;
                HSingletonScene<DCarrot3Prefab>.I.eCharacterState = E_D_CHARACTER_STATE.E_D_MIDHP;
                HSingletonScene<DCarrot3Prefab>.I.StateChange(true);
            }
        }
        else if (HSingletonScene<DCarrot3Prefab>.I.eCharacterState != E_D_CHARACTER_STATE.E_D_LOWHP)
        {
            HSingletonScene<DCarrot3Prefab>.I.eCharacterState = E_D_CHARACTER_STATE.E_D_LOWHP;
            HSingletonScene<DCarrot3Prefab>.I.StateChange(true);
        }
    }

    public override void Execute(float fDt)
    {
        // The delay is dTimeCheck, set in Enter, minus the current DefaultGameTime; both
        // conditions must hold.
        if ((dTimeCheck - DGameTimer.I.DefaultGameTime) >= HSingletonScene<DCarrot3Prefab>.I.fAttackDelay &&
            HSingletonScene<DCarrot3Prefab>.I.m_TransList.Count > 0)
        {
            HSingletonScene<DCarrot3Prefab>.I.ChangeScene("DCarrot3AttackState");
        }

        // Once a stopped animation such as attack or touch is found, the looping HP animation is
        // chosen again with the same thresholds.
        if (!HSingletonScene<DCarrot3Prefab>.I.pSpriteAnimation.isPlaying)
        {
            if (HSingletonScene<DCarrot3Prefab>.I.nBasicHP >= 10)
            {
                HSingletonScene<DCarrot3Prefab>.I.eCharacterState = E_D_CHARACTER_STATE.E_D_FULLHP;
            }
            else if (HSingletonScene<DCarrot3Prefab>.I.nBasicHP >= 6)
            {
                HSingletonScene<DCarrot3Prefab>.I.eCharacterState = E_D_CHARACTER_STATE.E_D_MIDHP;
            }
            else
            {
                HSingletonScene<DCarrot3Prefab>.I.eCharacterState = E_D_CHARACTER_STATE.E_D_LOWHP;
            }
            HSingletonScene<DCarrot3Prefab>.I.StateChange(true);
        }
    }

    public override void Exit()
    {
    }

    public override string GetClassName()
    {
        return "DCarrot3StandState";
    }
}
