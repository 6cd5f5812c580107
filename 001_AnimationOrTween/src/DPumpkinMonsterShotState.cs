/*
 * Once the attack animation stops, fires one missile at the in-range monster with the smallest
 * nMonsterIdx. It then returns to stand, also when no monster is in range.
 */
using UnityEngine;

public class DPumpkinMonsterShotState : DState
{
	DPumpkinStateControl cController;
	void Start()
	{
		if(cController == null)
		{
			cController = GetComponent<DPumpkinStateControl>();
		}
	}
	
	public override void Enter()
	{
		if(cController == null)
		{
			cController = GetComponent<DPumpkinStateControl>();
		}
		cController.AnimationPlay("Attack");
	}
	
	public override void Execute(float dt)
	{
		if(!cController.SpriteAnimation.isPlaying)
		{
            if(cController.m_TransList.Count >  0 )
			{
                // Linear scan for the lowest nMonsterIdx. With indices 7, 3 and 5, the monster
                // with 3 is chosen; on a tie the earlier entry is kept.
                DMonsterStateControl cLeadMonster = cController.m_TransList[0];
                for (int i = 1; i < cController.m_TransList.Count; i++)
                {
                    if (cLeadMonster.nMonsterIdx > cController.m_TransList[i].nMonsterIdx)
                    {
                        cLeadMonster = cController.m_TransList[i];
                    }
                }

                cController.SetMissile(cLeadMonster, true);
			}
			// The stand state is entered whether or not a shot was fired.
			cController.ChangeScene("DPumpkinStandState");
		}
	}
	
	public override void Exit()
	{
	}
	
	public override string ClassName()
	{
		return "DPumpkinMonsterShotState";
	}
}
