/*
 * The spikefish tower's idle state. Each frame it picks a target: a forced target in range comes
 * first, then the first monster in the range list. It also tracks when the shot delay has passed.
 * From time to time it plays a random idle animation and shows the stand sprite again once an
 * animation ends.
 */
using UnityEngine;

public class DSpikefishStandState : DState
{
	//컨트롤러 컴포넌트
	private DSpikefishStateControl cController;

	//스탠드 애니 체크
	private float fStandAniTime;
	// Use this for initialization
	void Start () 
	{
		cController = GetComponent<DSpikefishStateControl>();
	}


	public override void Enter()
	{
		if ( cController == null )
		{
			cController = GetComponent<DSpikefishStateControl>();
		}
		cController.SetStandSprite ();
		// fStandAniTime uses Unity's Time.time, while the shot delay uses the game timer.
		fStandAniTime = Time.time;
		cController.bIsNotDelay = false;
		cController.dTimeCheck = DGameTimer.I.DefaultGameTime;
	}

	public override void Execute ( float dt )
	{
		//우선타격 중이면 엔터링을 하면안되고, 순위 리스트중에 범위에들면 순위리스트 안에것을 찾는다.
		if ( HSingleton<DCurStageMng>.I.CompulsionTargetObj != null )
		{
			// A forced target that is out of range does not block a normal monster from being
			// aimed at.
			if ( DMath.CircleToCircle ( cController.vCenterPosVec, cController.nAttackDistance, HSingleton<DCurStageMng>.I.CompulsionTargetObj.getCenPos (), HSingleton<DCurStageMng>.I.CompulsionTargetObj.fRadius ) )
			{
				cController.ChangeScene ("DSpikefishTargetAimState");
				// The tower is turned toward the target after the state change, in the same frame.
				cController.CheckDir ( HSingleton<DCurStageMng>.I.CompulsionTargetObj.getCenPos () );
			}
			else if ( cController.m_TransList.Count > 0 )
			{
				cController.ChangeScene ("DSpikefishMonsterAimState");
				cController.CheckDir ( cController.m_TransList[0].getCenPos () );
			}
		}
		else
		{
			if ( cController.m_TransList.Count > 0 )
			{
				cController.ChangeScene ("DSpikefishMonsterAimState");
				cController.CheckDir ( cController.m_TransList[0].getCenPos () );
			}
		}
		// This check still runs in the frame the tower leaves for an aim state, so the flag can be
		// set before the aim state takes over.
		if ( cController.bIsNotDelay == false )
		{
			// The stored time minus the current DefaultGameTime must reach m_fShotDelay before
			// bIsNotDelay is set.
			if ( cController.dTimeCheck - DGameTimer.I.DefaultGameTime >= cController.m_fShotDelay )
			{
				cController.bIsNotDelay = true;
			}
		}

		if ( Time.time - fStandAniTime >= 5.0f )
		{
			// Random.Range with ints gives 0 to 99, so a StandAniPer of 30 plays the animation in
			// 31 rolls out of 100.
			if ( Random.Range (0, 100) <= cController.StandAniPer )
			{
				cController.AnimationPlay ("Stand");
			}
			// The timer restarts whether or not the animation played, so a roll happens at most
			// every 5 seconds.
			fStandAniTime = Time.time;
		}

		// When an animation has finished, the tower goes back to its stand sprite.
		if ( cController.SpriteAnimation.enabled == true && cController.SpriteAnimation.isPlaying == false )
		{
			cController.SetStandSprite ();
		}
	}

	public override void Exit ()
	{

	}

	public override string ClassName ()
	{
		return "DSpikefishStandState";
	}
}
