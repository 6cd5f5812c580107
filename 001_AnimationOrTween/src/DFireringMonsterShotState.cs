using UnityEngine;

/// <summary>
/// Plays the attack, then fires a rocket at the monster in range with the lowest nMonsterIdx.
/// </summary>
public class DFireringMonsterShotState: DState
{
	// Data member
	private DFireringStateControl cController;							// 컨트롤 박스
	private int nMissileCount;											// 미사일의 개수

	//------------------------------------ Inspector Valable ------------------------------------//
	// ------------------------------------ Basic MonoBehaviour Function ------------------------------------ //
	private void Start()
	{
		if(cController == null)
		{
			cController = GetComponent<DFireringStateControl>();
		}
		nMissileCount = 0;
	}
	//------------------------------------ object member Function ------------------------------------//

	//------------------------------------ State Function implementation ------------------------------------//
	public override void Enter()									// State 를 들어가면 자동으로 실행
	{
		if(cController == null)
		{
			cController = GetComponent<DFireringStateControl>();
		}
		cController.AnimationPlay("Attack");
	}
	public override void Execute(float dt)								// update 함수
	{
		if(cController.SpriteAnimation.isPlaying == false)				// 실행이 멈췄을때
		{
			if (cController.m_TransList.Count > 0)
			{
				// Scans for the smallest nMonsterIdx. On a tie the earlier list entry is kept.
				DMonsterStateControl target = cController.m_TransList[0];
				for (int i = 1; i < cController.m_TransList.Count; i++)
				{
					if (target.nMonsterIdx > cController.m_TransList[i].nMonsterIdx)
					{
						target = cController.m_TransList[i];
					}
				}

				cController.SetMissile(target, true);
			}
			// Returns to Stand even when no monster was left in range to fire at.
			cController.ChangeScene("DFireringStandState");									// Stand
		}
	}
	public override void Exit()										// 끝나고 나갈때
	{

	}
	public override string ClassName()						// 종류를 알려줌
	{
		return "DFireringMonsterShotState";
	}
	//------------------------------------ state member Function ------------------------------------//
}
