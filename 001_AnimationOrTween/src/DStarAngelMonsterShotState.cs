/*
 * Plays the StarAngel's Attack animation with its attack effect, and once the animation stops
 * fires at the in-range monster with the lowest index, then returns to stand.
 */
using UnityEngine;

public class DStarAngelMonsterShotState : DState
{
    private DStarAngelStateControl cController;

    private int nMissileCount;

    private void Start()
    {
        if (cController == null)
        {
            cController = GetComponent<DStarAngelStateControl>();
        }

        nMissileCount = 0;
    }

    public override void Enter()
    {
        if (cController == null)
        {
            cController = GetComponent<DStarAngelStateControl>();
        }

        cController.AnimationPlay("Attack");

        // Turned on for the attack; the stand state turns it off again on entry.
        cController.AttackEffectOn();
    }

    public override void Execute(float dt)
    {
        if (!cController.SpriteAnimation.isPlaying)
        {
            if (cController.m_TransList.Count > 0)
            {
                // Picks the monster with the lowest nMonsterIdx, keeping the earlier entry on
                // ties, so indices 4, 2, 2 select the first monster with 2.
                DMonsterStateControl TargetController = cController.m_TransList[0];
                for (int i = 1; i < cController.m_TransList.Count; i++)
                {
                    if (TargetController.nMonsterIdx > cController.m_TransList[i].nMonsterIdx)
                    {
                        TargetController = cController.m_TransList[i];
                    }
                }

                cController.SetMissile(TargetController, true);
            }

            // Returns to stand even when no monster is left in range, in which case nothing is
            // fired.
            cController.ChangeScene("DStarAngelStandState");
        }
    }

    public override void Exit() { }
    public override string ClassName()
    {
        return "DStarAngelMonsterShotState";
    }
}
