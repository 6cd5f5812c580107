/*
 * Fires one Creamer shot: Enter starts the Attack animation, and once it stops Execute aims at a
 * listed monster, then returns to the stand state and restamps both shot timers.
 */
using UnityEngine;

public class DCreamerMonsterShotState : DState 
{
	//컨트롤러 컴포넌트
	private DCreamerStateControl cController;


	// Use this for initialization
	void Start () 
	{
		if ( cController == null )
		{
			cController = GetComponent<DCreamerStateControl>();
		}
	}


	public override void Enter()
	{
		if ( cController == null )
		{
			cController = GetComponent<DCreamerStateControl>();
		}
		cController.AnimationPlay ("Attack");
	}

	public override void Execute ( float dt )
	{
		if ( cController.SpriteAnimation.isPlaying == false )
		{
			if ( cController.m_TransList.Count > 0 )
			{
				DMonsterStateControl cControll = cController.m_TransList[0];
				// Picks the listed monster with the smallest nMonsterIdx; on ties the earliest in
				// the list wins.
				for ( int i = 1; i < cController.m_TransList.Count; ++i )
				{
					if ( cControll.nMonsterIdx > cController.m_TransList[i].nMonsterIdx )
					{
						cControll = cController.m_TransList[i];
					}
				}
				cController.SetMissile (cControll);
			}
			// Runs even when the list emptied during the animation, so the tower goes back to
			// standing without firing.
			cController.ChangeScene ("DCreamerStandState");
			cController.dTimeCheck = DGameTimer.I.DefaultGameTime;
			cController.m_fShotTimeCheck = DGameTimer.I.dFlowTime;
		}
	}

	public override void Exit ()
	{
	}

	public override string ClassName ()
	{
		return "DCreamerMonsterShotState";
	}
}
