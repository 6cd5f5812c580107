/*
 * Idle state of a Creamer tower: each frame it looks for a target, tracks whether the shot delay
 * has passed, and now and then plays an idle animation.
 */
using UnityEngine;

public class DCreamerStandState : DState
{
	//컨트롤러 컴포넌트
	private DCreamerStateControl cController;

	//스탠드 애니 체크
	private float fStandAniTime;
	// Use this for initialization
	void Start () 
	{
		cController = GetComponent<DCreamerStateControl>();
	}


	public override void Enter()
	{
		if ( cController == null )
		{
			cController = GetComponent<DCreamerStateControl>();
		}
		cController.SetStandSprite ();
		fStandAniTime = Time.time;
		cController.bIsNotDelay = false;
	}

	public override void Execute ( float dt )
	{
		//우선타격 중이면 엔터링을 하면안되고, 순위 리스트중에 범위에들면 순위리스트 안에것을 찾는다.
		if ( HSingleton<DCurStageMng>.I.CompulsionTargetObj != null )
		{
			// The forced target wins only when its circle overlaps the attack range; otherwise an
			// in-range monster, if any, is chosen. ChangeScene does not end this method, so the
			// checks below still run this frame.
			if ( DMath.CircleToCircle ( cController.vCenterPosVec, cController.nAttackDistance, HSingleton<DCurStageMng>.I.CompulsionTargetObj.getCenPos (), HSingleton<DCurStageMng>.I.CompulsionTargetObj.fRadius ) )
			{
				cController.ChangeScene ("DCreamerTargetAimState");
				cController.CheckDir ( HSingleton<DCurStageMng>.I.CompulsionTargetObj.getCenPos () );
			}
			else if ( cController.m_TransList.Count > 0 )
			{
				cController.ChangeScene ("DCreamerMonsterAimState");
				cController.CheckDir ( cController.m_TransList[0].getCenPos () );
			}
		}
		else
		{
			if ( cController.m_TransList.Count > 0 )
			{
				cController.ChangeScene ("DCreamerMonsterAimState");
				cController.CheckDir ( cController.m_TransList[0].getCenPos () );
			}
		}
		if ( cController.bIsNotDelay == false )
		{
			// dTimeCheck is stamped by the shot state, not by Enter here.
			if ( cController.dTimeCheck - DGameTimer.I.DefaultGameTime >= cController.m_fShotDelay )
			{
				cController.bIsNotDelay = true;
			}
		}
		
		if ( Time.time - fStandAniTime >= 5.0f )
		{
			// Random.Range with ints returns 0 to 99, so a StandAniPer of 30 matches 31 values, a
			// 31% chance every five seconds of Time.time.
			if ( Random.Range (0, 100) <= cController.StandAniPer )
			{
				cController.AnimationPlay ("Stand");
			}
			fStandAniTime = Time.time;
		}
		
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
		return "DCreamerStandState";
	}
}
