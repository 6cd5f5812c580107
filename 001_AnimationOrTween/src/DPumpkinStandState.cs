/*
 * Idle state. Each frame it picks an aim state, marks when the shot delay has passed, and now and
 * then plays the idle animation.
 */
using UnityEngine;

public class DPumpkinStandState : DState
{
	DPumpkinStateControl cController;
	float fStandAniTime;
	
	void Start()
	{
		cController = GetComponent<DPumpkinStateControl>();
	}
	
	public override void Enter()
	{
		if(cController == null)
		{
			cController = GetComponent<DPumpkinStateControl>();
		}
		cController.SetStandSprite();
		
		// The idle animation timer uses Unity's Time.time, while the shot delay uses the game
		// timer.
		fStandAniTime = Time.time;
		cController.bIsNotDelay = false;
		// Entry resets the delay flag and stamps the game time, so each return to stand restarts
		// the delay.
		cController.dTimeCheck = DGameTimer.I.DefaultGameTime;
	}
	
	public override void Execute(float dt)
	{
		// The forced target wins only when it overlaps the attack circle. Otherwise the first
		// monster in m_TransList is used, if there is one.
		if(HSingleton<DCurStageMng>.I.CompulsionTargetObj != null)
		{
			if(DMath.CircleToCircle(cController.vCenterPosVec,
			                        cController.nAttackDistance,
			                        HSingleton<DCurStageMng>.I.CompulsionTargetObj.getCenPos(),
			                        HSingleton<DCurStageMng>.I.CompulsionTargetObj.fRadius))
			{
				cController.ChangeScene("DPumpkinTargetAimState");
				cController.CheckDir(HSingleton<DCurStageMng>.I.CompulsionTargetObj.getCenPos());
			}
			else if(cController.m_TransList.Count > 0)
			{
				cController.ChangeScene("DPumpkinMonsterAimState");
				cController.CheckDir(cController.m_TransList[0].getCenPos());
			}
		}
		else if(cController.m_TransList.Count > 0)
		{
			cController.ChangeScene("DPumpkinMonsterAimState");
			cController.CheckDir(cController.m_TransList[0].getCenPos());
		}
		
		// The difference is entry time minus current time, so the flag is set only as
		// DefaultGameTime falls. With an entry time of 60.0, a current time of 58.5 and a 1.5
		// delay, it turns true.
		if(!cController.bIsNotDelay && cController.dTimeCheck - DGameTimer.I.DefaultGameTime >= cController.m_fShotDelay)
		{
			cController.bIsNotDelay = true;
		}
		
		
		// Every 5 seconds Random.Range(0, 100) yields 0 to 99, so a StandAniPer of 10 passes for
		// 11 of the 100 values.
		if(Time.time - fStandAniTime >= 5)
		{
			if(Random.Range(0, 100) <= cController.StandAniPer)
			{
				cController.AnimationPlay("Stand");
			}
			fStandAniTime = Time.time;
		}
        // Puts the stand sprite back once an enabled animation has finished.
        if (cController.SpriteAnimation.enabled && !cController.SpriteAnimation.isPlaying)
        {
            cController.SetStandSprite();
        }
    }
	
	public override void Exit()
	{
	}
	
	public override string ClassName()
	{
		return "DPumpkinStandState";
	}
}
