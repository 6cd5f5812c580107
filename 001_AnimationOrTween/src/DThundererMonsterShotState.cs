/*
 * After the attack animation stops, fires a fan of arrows at the in-range monster with the
 * smallest nMonsterIdx, then returns to stand.
 */
using UnityEngine;

public class DThundererMonsterShotState : DState
{
	DThundererStateControl cController;
	void Start()
	{
		if(cController == null)
		{
			cController = GetComponent<DThundererStateControl>();
		}
	}
	
	public override void Enter()
	{
		if(cController == null)
		{
			cController = GetComponent<DThundererStateControl>();
		}
		cController.AnimationPlay("Attack");
	}
	
	public override void Execute(float dt)
	{
		if(!cController.SpriteAnimation.isPlaying)
		{
            if (cController.m_TransList.Count > 0)
            {
                // Picks the lowest nMonsterIdx. With indices 4, 2 and 9 the monster with 2 is
                // chosen, and ties keep the earlier entry.
                DMonsterStateControl cLeadMonster = cController.m_TransList[0];
                for (int i = 1; i < cController.m_TransList.Count; i++)
                {
                    if (cLeadMonster.nMonsterIdx > cController.m_TransList[i].nMonsterIdx)
                    {
                        cLeadMonster = cController.m_TransList[i];
                    }
                }

				// tanθ = y / x  θ = tan¯¹x'
                float x = cLeadMonster.getCenPos().x - cController.vCenterPosVec.x;
                float y = cLeadMonster.getCenPos().y - cController.vCenterPosVec.y;
                // Atan2 keeps the sign of y, so the angle spans -180 to 180 degrees. A monster at
                // (0, 10) from the centre gives 90.
                float angle = Mathf.Atan2(y, x);
                angle *= Mathf.Rad2Deg;
                
                // Level 0 fires one arrow straight at the target. Level 1 fires two at ±15
                // degrees, with none down the middle. Level 2 or above fires three, at -25, 0 and
                // +25 degrees. Each SetMissile call takes the next arrow from the pool.
                if (cController.nUpgradeCount == 0)
                {
                    cController.SetMissile(angle);
                }
                else if (cController.nUpgradeCount == 1)
                {
                    cController.SetMissile(angle - 15);
                    cController.SetMissile(angle + 15);
                }
                else 
                {
                    cController.SetMissile(angle - 25);
                    cController.SetMissile(angle);
                    cController.SetMissile(angle + 25);
                }
            }
			// The tower returns to stand whether or not any arrow was fired.
			cController.ChangeScene("DThundererStandState");
		}
	}
	
	public override void Exit()
	{
	}
	
	public override string ClassName()
	{
		return "DThundererMonsterShotState";
	}
}
