/*
 * Plays the wind tower's attack and shows its attack effect at frame 2. Once the animation ends,
 * it fires at one monster in range and returns to stand.
 */
using UnityEngine;

#region DWindBusterMonsterShotState
public class DWindBusterMonsterShotState : DState
{
    private DWindBusterStateControl cController;

    private int nMissileCount;

    void Start()
    {
        if (cController == null)
        {
            cController = GetComponent<DWindBusterStateControl>();
        }

        nMissileCount = 0;
    }

    public override void Enter()
    {
        if (cController == null)
        {
            cController = GetComponent<DWindBusterStateControl>();
        }        
        cController.AnimationPlay("Attack");
    }

    public override void Execute(float dt)
    {
        // The enabled check turns the effect on only once while the animation sits on frame 2.
        if (cController.SpriteAnimation.GetFrameIdx() == 2 && !cController.VaneAttackAnimation.enabled)
        {
            cController.AttackEffectOn();
        }
        
        if (cController.SpriteAnimation.isPlaying == false)
        {
            if (cController.m_TransList.Count > 0)
            {
                // Picks the monster with the lowest nMonsterIdx; on a tie, the earliest in
                // m_TransList is kept. With no monsters left, nothing is fired, but the state
                // still returns to stand.
                DMonsterStateControl FastMonIdxObj = cController.m_TransList[0];

                for (int n = 1; n < cController.m_TransList.Count; n++)
                {
                    if (FastMonIdxObj.nMonsterIdx > cController.m_TransList[n].nMonsterIdx)
                    {
                        FastMonIdxObj = cController.m_TransList[n];
                    }
                }
                cController.SetMissile(FastMonIdxObj);
            }
            cController.ChangeScene("DWindBusterStandState");
        }
    }

    public override void Exit()
    {
    }

    public override string ClassName()
    {
        return "DWindBusterMonsterShotState";
    }
}
#endregion
