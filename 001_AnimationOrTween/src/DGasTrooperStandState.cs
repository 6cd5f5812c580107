/*
 * Idle state of the gas-trooper tower, with the same flow as the fire-ring stand state. A forced
 * target in attack range leads to DGasTrooperTargetAimState and any monster in m_TransList leads
 * to DGasTrooperMonsterAimState; meanwhile it tracks the shot cooldown and plays an occasional
 * idle animation.
 */
using UnityEngine;

public class DGasTrooperStandState : DState
{
	// Data member
	private DGasTrooperStateControl cController;		// 컨트롤 박스
	private float fStandAniTime;
	//------------------------------------ Inspector Valable ------------------------------------//
	// ------------------------------------ Basic MonoBehaviour Function ------------------------------------ //
	private void Start()
	{
		cController = GetComponent<DGasTrooperStateControl>();
	}
	//------------------------------------ object member Function ------------------------------------//

	//------------------------------------ State Function implementation ------------------------------------//
	public override void Enter()									// State 를 들어가면 자동으로 실행
	{
		if(cController == null)
		{
			cController = GetComponent<DGasTrooperStateControl>();
		}
		cController.SetStandSprite();
		cController.bIsNotDelay = false;
		// bIsNotDelay stays false until DefaultGameTime has fallen by m_fShotDelay from this
		// recorded value.
		cController.dTimeCheck = DGameTimer.I.DefaultGameTime;
	}
	public override void Execute(float dt)								// update 함수
	{
		if (DCurStageMng.I.CompulsionTargetObj != null)
		{
			// The forced target is checked first and wins over ordinary monsters; CheckDir then
			// turns the tower toward whichever target was chosen.
			if (DMath.CircleToCircle(cController.vCenterPosVec, cController.nAttackDistance, DCurStageMng.I.CompulsionTargetObj.getCenPos(), DCurStageMng.I.CompulsionTargetObj.fRadius))
			{
				cController.ChangeScene("DGasTrooperTargetAimState");
				cController.CheckDir(DCurStageMng.I.CompulsionTargetObj.getCenPos());
			}
			else
			{
				if (cController.m_TransList.Count > 0)
				{
					cController.ChangeScene("DGasTrooperMonsterAimState");
					cController.CheckDir(cController.m_TransList[0].getCenPos());
				}
			}
		}
		else
		{
			if (cController.m_TransList.Count > 0)
			{
				cController.ChangeScene("DGasTrooperMonsterAimState");
				cController.CheckDir(cController.m_TransList[0].getCenPos());
			}
		}

		if (!cController.bIsNotDelay)
		{
			if (cController.dTimeCheck - DGameTimer.I.DefaultGameTime >= cController.m_fShotDelay)
			{
				cController.bIsNotDelay = true;
			}
		}

		// One roll every 5 s of Time.time. Random.Range(0, 100) returns 0–99, so even a
		// StandAniPer of 0 plays the animation on 1 value in 100.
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
			// Puts the still sprite back after the idle animation stops.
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
		return "DGasTrooperStandState";
	}
	//------------------------------------ state member Function ------------------------------------//
}
