/*
 * Idle state of the LaserSeal tower. Each frame it picks an aim state from the forced target or
 * the monsters in range, turns the sprite toward that target, tracks whether a full shot delay has
 * passed and plays an occasional idle animation.
 */
using UnityEngine;

public class DLaserSealStandState : DState
{
	private DLaserSealStateControl cController;

	float fStandAniTime;
	
	// Use this for initialization
	void Start()
	{
		cController = GetComponent<DLaserSealStateControl>();
	}
	
	public override void Enter()
	{
		if(cController == null)
		{
			cController = GetComponent<DLaserSealStateControl>();
		}
		cController.SetStandSprite();

		fStandAniTime = Time.time;

		// Clearing bIsNotDelay and stamping dTimeCheck restarts the wait checked below, which is
		// the stored time minus the current time. Once that reaches m_fShotDelay, the aim state's
		// TowerShotDelayCheck fires without waiting again.
		cController.bIsNotDelay = false;
		cController.dTimeCheck = DGameTimer.I.DefaultGameTime;
	}

	public override void Execute(float dt)
	{
		if(HSingleton<DCurStageMng>.I.CompulsionTargetObj != null)
		{
			if(DMath.CircleToCircle(cController.vCenterPosVec, cController.nAttackDistance, HSingleton<DCurStageMng>.I.CompulsionTargetObj.getCenPos(), HSingleton<DCurStageMng>.I.CompulsionTargetObj.fRadius))
			{
				cController.ChangeScene("DLaserSealTargetAimState");
				cController.CheckDir(HSingleton<DCurStageMng>.I.CompulsionTargetObj.getCenPos());
			}
			else if(cController.m_TransList.Count > 0)
			{
				cController.ChangeScene("DLaserSealMonsterAimState");
				cController.CheckDir(cController.m_TransList[0].getCenPos());
			}
		}
		else
		{
			if(cController.m_TransList.Count > 0)
			{
				cController.ChangeScene("DLaserSealMonsterAimState");
				cController.CheckDir(cController.m_TransList[0].getCenPos());
			}
		}

		if(cController.bIsNotDelay == false && cController.dTimeCheck - DGameTimer.I.DefaultGameTime >= cController.m_fShotDelay)
		{
			cController.bIsNotDelay = true;
		}

		// Every five seconds the stand animation plays when a roll from 0 to 99 is at most
		// StandAniPer; at the default 100 it always plays.
		if(Time.time - fStandAniTime >= 5.0f)
		{
			if(Random.Range(0, 100) <= cController.StandAniPer)
			{
				cController.AnimationPlay("Stand");
			}

			fStandAniTime = Time.time;
		}
		
		// When that animation ends, the still frame is put back.
		if(cController.SpriteAnimation.enabled == true && cController.SpriteAnimation.isPlaying == false)
		{
			cController.SetStandSprite();
		}
	}
	
	public override void Exit()
	{
	}
	
	
	public override string ClassName()
	{
		return "DLaserSealStandState";
	}
}
