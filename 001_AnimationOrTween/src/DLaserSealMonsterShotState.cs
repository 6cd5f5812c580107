/*
 * Plays the LaserSeal attack animation, then fires one missile and returns to the stand state.
 */
using UnityEngine;

public class DLaserSealMonsterShotState : DState
{
	private DLaserSealStateControl cController;
	
	void Start()
	{
		if(cController == null)
		{
			cController = GetComponent<DLaserSealStateControl>();
		}
	}
	
	public override void Enter()
	{
		if(cController == null)
		{
			cController = GetComponent<DLaserSealStateControl>();
		}

		cController.AnimationPlay("Attack");
	}
	
	public override void Execute(float dt)
	{
		// The missile goes out only after the animation has finished. The target is the monster in
		// range with the smallest nMonsterIdx, and with no monsters left nothing is fired.
		if(cController.SpriteAnimation.isPlaying == false)
		{
			if(cController.m_TransList.Count > 0)
			{
				DMonsterStateControl m_Target = cController.m_TransList[0];

				for(int n = 1; n < cController.m_TransList.Count; n++)
				{
					if(m_Target.nMonsterIdx > cController.m_TransList[n].nMonsterIdx)
					{
						m_Target = cController.m_TransList[n];
					}
				}

				cController.SetMissile(m_Target);
			}

			cController.ChangeScene("DLaserSealStandState");
			return;
		}
	}
	
	public override void Exit()
	{
	}
	
	
	public override string ClassName()
	{
		return "DLaserSealMonsterShotState";
	}
}
