/*
 * Fires a ring of Spikefish missiles once the Attack animation ends, then returns to standing; it
 * aims at no target.
 */
using UnityEngine;

public class DSpikefishTargetShotState : DState 
{
	//컨트롤러 컴포넌트
	private DSpikefishStateControl cController;

	/// <summary>
	/// Twelve directions 30 degrees apart, so each volley takes 12 of the 36 pooled missiles.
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
			for ( int i = 0; i < ShotAngle.Length; ++i )
			{
				cController.SetMissile (ShotAngle [i]);
			}
			// Switches back only after the whole ring has gone out.
			cController.ChangeScene ("DSpikefishStandState");
		}
	}

	public override void Exit ()
	{
	}

	public override string ClassName ()
	{
		return "DSpikefishTargetShotState";
	}
}
