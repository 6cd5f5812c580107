/*
 * Idle step of the carrot's state machine. Enter records the time and applies the HP animation.
 * Execute starts an attack when the delay has passed and a monster is in range. It also replays an
 * HP animation whenever the current one stops, which ends Touch and any other animation played
 * once.
 */
using UnityEngine;

public class DCarrot1StandState : HState
{
    double dTimeCheck;
    
	void Start () 
    {
        
	}

    public override void Enter()
    {
        // Baseline for the delay check in Execute. It is taken again on each entry, so the wait
        // restarts after every attack.
        dTimeCheck = DGameTimer.I.DefaultGameTime;

        // HP thresholds: 10 and up is FullHP with the collider on, 6 to 9 is MidHP with the
        // collider off, and below 6 is LowHP with the collider untouched. Only a change of state
        // restarts the animation.
        if (HSingletonScene<DCarrot1Prefab>.I.nBasicHP >= 10)
        {
            if (HSingletonScene<DCarrot1Prefab>.I.eCharacterState != E_D_CHARACTER_STATE.E_D_FULLHP)
            {
                HSingletonScene<DCarrot1Prefab>.I.collider2D.enabled = true;
                HSingletonScene<DCarrot1Prefab>.I.eCharacterState = E_D_CHARACTER_STATE.E_D_FULLHP;
                HSingletonScene<DCarrot1Prefab>.I.StateChange(true);
            }
        }
        else if (HSingletonScene<DCarrot1Prefab>.I.nBasicHP >= 6)
        {
            if (HSingletonScene<DCarrot1Prefab>.I.eCharacterState != E_D_CHARACTER_STATE.E_D_MIDHP)
            {
                HSingletonScene<DCarrot1Prefab>.I.collider2D.enabled = false;
                HSingletonScene<DCarrot1Prefab>.I.eCharacterState = E_D_CHARACTER_STATE.E_D_MIDHP;
                HSingletonScene<DCarrot1Prefab>.I.StateChange(true);
            }
        }
        else
        {
            if (HSingletonScene<DCarrot1Prefab>.I.eCharacterState != E_D_CHARACTER_STATE.E_D_LOWHP)
            {
                HSingletonScene<DCarrot1Prefab>.I.eCharacterState = E_D_CHARACTER_STATE.E_D_LOWHP;
                HSingletonScene<DCarrot1Prefab>.I.StateChange(true);
            }
        }
    }

    public override void Execute(float fDt)
    {
        // The condition compares the recorded time minus DefaultGameTime against fAttackDelay. The
        // list check means there is no attack while nothing is in range.
        if (dTimeCheck - DGameTimer.I.DefaultGameTime >= HSingletonScene<DCarrot1Prefab>.I.fAttackDelay)
        {
            if(HSingletonScene<DCarrot1Prefab>.I.m_TransList.Count > 0)
            {
                HSingletonScene<DCarrot1Prefab>.I.ChangeScene("DCarrot1AttackState");
            }
        }

        // A stopped animation falls back to the state chosen by the same HP thresholds and
        // restarts with looping.
        if (HSingletonScene<DCarrot1Prefab>.I.pSpriteAnimation.isPlaying == false)
        {
            if (HSingletonScene<DCarrot1Prefab>.I.nBasicHP >= 10)
            {
                HSingletonScene<DCarrot1Prefab>.I.eCharacterState = E_D_CHARACTER_STATE.E_D_FULLHP;
            }
            else if (HSingletonScene<DCarrot1Prefab>.I.nBasicHP >= 6)
            {
                HSingletonScene<DCarrot1Prefab>.I.eCharacterState = E_D_CHARACTER_STATE.E_D_MIDHP;
            }
            else
            {
                HSingletonScene<DCarrot1Prefab>.I.eCharacterState = E_D_CHARACTER_STATE.E_D_LOWHP;
            }

            HSingletonScene<DCarrot1Prefab>.I.StateChange(true);
        }
    }

    public override void Exit()
    {

    }

    public override string GetClassName()
    {
        return "DCarrot1StandState";
    }
}
