/*
 * Fires one Magneticker missile after the Attack animation ends, at the in-range monster with the
 * lowest nMonsterIdx, then returns to the stand state.
 */
using UnityEngine;

public class DMagnetickerMonsterShotState : DState 
{
	//컨트롤러 컴포넌트
	private DMagnetickerStateControl cController;

	private int nMissileCount;

	// Use this for initialization
	void Start () 
	{
		if ( cController == null )
		{
			cController = GetComponent<DMagnetickerStateControl>();
		}
		nMissileCount = 0;
	}


	public override void Enter()
	{
		if ( cController == null )
		{
			cController = GetComponent<DMagnetickerStateControl>();
		}
		cController.AnimationPlay ("Attack");
	}

	public override void Execute ( float dt )
	{
		if ( cController.SpriteAnimation.isPlaying == false )
		{
			if ( cController.m_TransList.Count > 0 )
			{
				// Linear scan: with indices 7, 3 and 5 the missile goes to the monster with 3.
				DMonsterStateControl cControll = cController.m_TransList[0];
				for ( int i = 1; i < cController.m_TransList.Count; ++i )
				{
					if ( cControll.nMonsterIdx > cController.m_TransList[i].nMonsterIdx )
					{
						cControll = cController.m_TransList[i];
					}
				}
				// The true flag marks the target as a monster for the missile.
				cController.SetMissile (cControll, true);
			}
			// Reached with or without a target, so an emptied list just ends the attack.
			cController.ChangeScene ("DMagnetickerStandState");
		}
	}

	public override void Exit ()
	{
	}

	public override string ClassName ()
	{
		return "DMagnetickerMonsterShotState";
	}
}
