/*
 * Idle state: it switches to an aim state when a target is in range, tracks whether the shot delay
 * has passed and now and then plays a stand animation.
 */
using UnityEngine;

public class DFroggerStandState : DState {

	DFroggerStateControl cController;
	float fStandAniTime;
	
	void Start()
	{
		cController = GetComponent<DFroggerStateControl>();
	}
	
	public override void Enter ()
	{
		if (cController == null) {
			cController = GetComponent<DFroggerStateControl>();
		}

		cController.SetStandSprite ();
		fStandAniTime = Time.time;
		cController.bIsNotDelay = false;
		cController.dTimeCheck = DGameTimer.I.DefaultGameTime;

	}
	
	public override void Execute (float dt)
	{
		// A compulsion target inside attack range wins; otherwise the first monster in m_TransList
		// is aimed at. Execute carries on past ChangeScene in the same call.
		if (HSingleton<DCurStageMng>.I.CompulsionTargetObj != null) {
			if(DMath.CircleToCircle(cController.vCenterPosVec, cController.nAttackDistance, HSingleton<DCurStageMng>.I.CompulsionTargetObj.getCenPos(),HSingleton<DCurStageMng>.I.CompulsionTargetObj.fRadius))
			{
				cController.ChangeScene("DFroggerTargetAimState");
				cController.CheckDir(HSingleton<DCurStageMng>.I.CompulsionTargetObj.getCenPos());
			}
			else if(cController.m_TransList.Count >0)
			{
				cController.ChangeScene("DFroggerMonsterAimState");
				cController.CheckDir(cController.m_TransList[0].getCenPos());
			}
		} else if(cController.m_TransList.Count >0) {

			cController.ChangeScene("DFroggerMonsterAimState");
			cController.CheckDir(cController.m_TransList[0].getCenPos());
		}

		if(!cController.bIsNotDelay)
		{
			// Turns true once DefaultGameTime has fallen by at least m_fShotDelay since Enter:
			// stored 60.0 with delay 1.5 passes at 58.5 or below.
			if(cController.dTimeCheck - DGameTimer.I.DefaultGameTime >= cController.m_fShotDelay)
			{
				cController.bIsNotDelay = true;
			}
		}

		if(Time.time - fStandAniTime >= 5)
		{
			// Every five seconds of Time.time an integer roll of 0 to 99 is made; StandAniPer 30
			// passes on 31 of the 100 values.
			if(Random.Range(0,100) <= cController.StandAniPer)
			{
				cController.AnimationPlay("Stand");
			}
			fStandAniTime = Time.time;
		}
		// Restores the stand sprite once any animation has finished.
		if (cController.SpriteAnimation.enabled && !cController.SpriteAnimation.isPlaying) {
			cController.SetStandSprite ();
		}
	}
	
	public override void Exit ()
	{
		return;
	}
	
	public override string ClassName ()
	{
		return "DFroggerStandState";
	}
	
}
