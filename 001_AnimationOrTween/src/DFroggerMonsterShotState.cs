/*
 * Plays the attack animation and, once it has stopped, fires two missiles in opposite directions
 * at the in-range monster with the lowest nMonsterIdx, then returns to the stand state.
 */
using UnityEngine;

public class DFroggerMonsterShotState : DState {

	DFroggerStateControl cController;
	int nMissileCount;
	
	void Start()
	{
		if (cController == null) {
			cController = GetComponent<DFroggerStateControl>();
		}

		nMissileCount = 0;
	}
	
	public override void Enter ()
	{
		if (cController == null) {
			cController = GetComponent<DFroggerStateControl>();
		}

		cController.AnimationPlay ("Attack");
	}
	
	public override void Execute (float dt)
	{
		if (!cController.SpriteAnimation.isPlaying) {

			if(cController.m_TransList.Count>0 && cController.m_TransList.Count>0)
			{
				// Linear scan for the smallest nMonsterIdx; the strict comparison keeps the
				// earlier entry on ties, so indices 7, 3, 5 pick 3.
				DMonsterStateControl TargetObj = cController.m_TransList[0];

				for(int i=1; i<cController.m_TransList.Count; i++)
				{
					if(TargetObj.nMonsterIdx > cController.m_TransList[i].nMonsterIdx)
					{
						TargetObj = cController.m_TransList[i];
					}
				}

				float X =  TargetObj.getCenPos().x - cController.vCenterPosVec.x;
				float Y =  TargetObj.getCenPos().y - cController.vCenterPosVec.y;
				float Angle = Mathf.Atan2(Y, X);

				Angle *= Mathf.Rad2Deg;

				cController.SetMissile(Angle);
				// The second missile flies the opposite way: a target straight up at 90 degrees
				// sends it at 270.
				Angle += 180;
				cController.SetMissile(Angle);
			}
			
			// Goes back to stand even with no monster left in range.
			cController.ChangeScene("DFroggerStandState");
		}
	}
	
	public override void Exit ()
	{
		return;
	}
	
	public override string ClassName ()
	{
		return "DFroggerMonsterShotState";
	}
	
}
