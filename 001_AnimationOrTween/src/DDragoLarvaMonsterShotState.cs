/*
 * Fires the DragoLarva's single missile once the Attack animation started on entry has finished,
 * then returns to the stand state.
 */
using UnityEngine;

public class DDragoLarvaMonsterShotState : DState
{
    private DDragoLarvaStateControl cController;

    private void Start()
    {
        if (cController == null)
        {
            cController = GetComponent<DDragoLarvaStateControl>();
        }
    }

    public override void Enter()
    {
        if (cController == null)
        {
            cController = GetComponent<DDragoLarvaStateControl>();
        }

        cController.AnimationPlay("Attack");
    }

    public override void Execute(float dt)
    {
        // Nothing happens while the animation plays, so the missile leaves only at the end of the
        // attack.
        if (!cController.SpriteAnimation.isPlaying)
        {
            if (cController.m_TransList.Count > 0)
            {
                // Picks the in-range monster with the lowest nMonsterIdx. The strict > keeps the
                // earlier entry on ties, so indices 7, 3, 5 select the monster with 3.
                DMonsterStateControl TargetController = cController.m_TransList[0];
                for (int i = 1; i < cController.m_TransList.Count; i++)
                {
                    if (TargetController.nMonsterIdx > cController.m_TransList[i].nMonsterIdx)
                    {
                        TargetController = cController.m_TransList[i];
                    }
                }
                cController.SetMissile(TargetController);
            }

            // Returns to stand even when the list emptied during the animation, in which case no
            // missile is set.
            cController.ChangeScene("DDragoLarvaStandState");
        }
    }

    public override void Exit() { }
    public override string ClassName()
    {
        return "DDragoLarvaMonsterShotState";
    }
}
