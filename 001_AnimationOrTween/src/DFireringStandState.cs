/*
 * Idle state of the fire-ring tower, run every frame to pick a target, track the shot cooldown and
 * play an occasional idle animation. A forced target in range sends the tower to
 * DFireringTargetAimState; otherwise any monster in m_TransList, which
 * DFireringStateControl.Update fills, sends it to DFireringMonsterAimState. Both aim states then
 * fire through TowerShotDelayCheck.
 */
using UnityEngine;

public class DFireringStandState : DState
{
	// Data member
	private DFireringStateControl cController;							// 컨트롤 박스
	private float fStandAniTime;

	//------------------------------------ Inspector Valable ------------------------------------//
	// ------------------------------------ Basic MonoBehaviour Function ------------------------------------ //
	private void Start()
	{
		cController = GetComponent<DFireringStateControl>();
	}
	//------------------------------------ object member Function ------------------------------------//


	//------------------------------------ State Function implementation ------------------------------------//
	public override void Enter()									// State 를 들어가면 자동으로 실행
	{
		if(cController == null)
		{
			cController = GetComponent<DFireringStateControl>();		
		}
		cController.SetStandSprite();
		fStandAniTime = Time.time;
		cController.bIsNotDelay = false;
		// Marks when idling began; bIsNotDelay stays false until the cooldown check below passes.
		cController.dTimeCheck = DGameTimer.I.DefaultGameTime;
    }
	public override void Execute(float dt)								// update 함수
	{
		if (DCurStageMng.I.CompulsionTargetObj != null)
		{
			if (DMath.CircleToCircle(cController.vCenterPosVec, cController.nAttackDistance, DCurStageMng.I.CompulsionTargetObj.getCenPos(), DCurStageMng.I.CompulsionTargetObj.fRadius))
			{
				cController.ChangeScene("DFireringTargetAimState");
				cController.CheckDir(DCurStageMng.I.CompulsionTargetObj.getCenPos());
			}
			else
			{
				if (cController.m_TransList.Count > 0)
				{
					cController.ChangeScene("DFireringMonsterAimState");
					cController.CheckDir(cController.m_TransList[0].getCenPos());
				}
			}
		}
		else
		{
			if (cController.m_TransList.Count > 0)
			{
				cController.ChangeScene("DFireringMonsterAimState");
				cController.CheckDir(cController.m_TransList[0].getCenPos());
			}
		}

		if (!cController.bIsNotDelay)
		{
			// True once DefaultGameTime has fallen by m_fShotDelay since Enter, e.g. a recorded
			// 100.0 with delay 1.5 passes when the timer reaches 98.5.
			if (cController.dTimeCheck - DGameTimer.I.DefaultGameTime >= cController.m_fShotDelay)
			{
				cController.bIsNotDelay = true;
			}
		}

		// One roll every 5 s of Time.time. Random.Range(0, 100) yields 0–99, so StandAniPer 30
		// plays the animation on 31 of 100 values, and the clock resets either way.
		if (Time.time - fStandAniTime >= 5.0f)
		{
			if (Random.Range(0, 100) <= cController.StandAniPer)
			{
				cController.AnimationPlay("Stand");
			}

			fStandAniTime = Time.time;
		}

		if (cController.SpriteAnimation.enabled == true)
		{
			// Restores the still stand sprite once a played animation has finished.
			if (cController.SpriteAnimation.isPlaying == false)
			{
				cController.SetStandSprite();
			}
		}
	}
	public override void Exit()										// 끝나고 나갈때
	{

	}
	public override string ClassName()						// 종류를 알려줌
	{
		return "DFireringStandState";
	}
	//------------------------------------ state member Function ------------------------------------//
}
