using UnityEngine;

public class DSpikefishMonsterShotState : DState 
{
	//컨트롤러 컴포넌트
	private DSpikefishStateControl cController;

	/// <summary>
	/// Twelve directions 30 degrees apart, as in the target shot: the volley needs no target.
	/// </summary>
	private int[] ShotAngle = {0,30,60,90,120,150,180,210,240,270,300,330};

	// Use this for initialization
	void Start () 
	{
		if ( cController == null )
		{
			cController = GetComponent<DSpikefishStateControl>();
		}
	}


	public override void Enter()
	{
		if ( cController == null )
		{
			cController = GetComponent<DSpikefishStateControl>();
		}
		cController.AnimationPlay ("Attack");
	}

	public override void Execute ( float dt )
	{
		if ( cController.SpriteAnimation.isPlaying == false )
		{
			// Fires only while a monster is still in range, and returns to standing either way.
			if ( cController.m_TransList.Count > 0 )
			{
				for ( int i = 0; i < ShotAngle.Length; ++i )
				{
					cController.SetMissile (ShotAngle [i]);
				}
			}
			cController.ChangeScene ("DSpikefishStandState");
		}
	}

	public override void Exit ()
	{
	}

	public override string ClassName ()
	{
		return "DSpikefishMonsterShotState";
	}
}
