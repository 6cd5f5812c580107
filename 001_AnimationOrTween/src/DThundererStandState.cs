/*
 * Idle state. Each frame it chooses between the forced-target and monster aim states, sets a flag
 * once the shot delay has passed, and rolls every few seconds for the idle animation.
 */
using UnityEngine;

public class DThundererStandState : DState
{
	DThundererStateControl cController;
	float fStandAniTime;
	
	void Start()
	{
		cController = GetComponent<DThundererStateControl>();
	}
	
	public override void Enter()
	{
		if(cController == null)
		{
			cController = GetComponent<DThundererStateControl>();
		}
		cController.SetStandSprite();
		
		// The idle animation timer runs on Unity's Time.time, while the shot delay runs on the
		// game timer.
		fStandAniTime = Time.time;
		cController.bIsNotDelay = false;
		// Each entry clears the flag and records the game time, so the delay restarts on every
		// return to stand.
		cController.dTimeCheck = DGameTimer.I.DefaultGameTime;
	}
	
	public override void Execute(float dt)
	{
		// The forced target takes priority only while it overlaps the attack circle. Otherwise the
		// tower aims at the first monster in m_TransList.
		if(HSingleton<DCurStageMng>.I.CompulsionTargetObj != null)
		{
			if(DMath.CircleToCircle(cController.vCenterPosVec,
			                        cController.nAttackDistance,
			                        HSingleton<DCurStageMng>.I.CompulsionTargetObj.getCenPos(),
			                        HSingleton<DCurStageMng>.I.CompulsionTargetObj.fRadius))
			{
				cController.ChangeScene("DThundererTargetAimState");
				cController.CheckDir(HSingleton<DCurStageMng>.I.CompulsionTargetObj.getCenPos());
			}
			else if(cController.m_TransList.Count > 0)
			{
				cController.ChangeScene("DThundererMonsterAimState");
				cController.CheckDir(cController.m_TransList[0].getCenPos());
			}
		}
		else if(cController.m_TransList.Count > 0)
		{
			cController.ChangeScene("DThundererMonsterAimState");
			cController.CheckDir(cController.m_TransList[0].getCenPos());
		}
		
		// The elapsed time is entry minus now, so the flag turns true only as DefaultGameTime
		// decreases. An entry time of 30.0 and a current time of 29.0 satisfy a delay of 1.0.
		if(!cController.bIsNotDelay && cController.dTimeCheck - DGameTimer.I.DefaultGameTime >= cController.m_fShotDelay)
		{
			cController.bIsNotDelay = true;
		}
		
		
		// Random.Range(0, 100) returns 0 to 99. A StandAniPer of 0 still passes 1 time in 100, and
		// one of 99 always passes.
		if(Time.time - fStandAniTime >= 5)
		{
			if(Random.Range(0, 100) <= cController.StandAniPer)
			{
				cController.AnimationPlay("Stand");
			}
			fStandAniTime = Time.time;
		}
        // Shows the stand sprite again once an enabled animation has stopped.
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
		return "DThundererStandState";
	}
}
