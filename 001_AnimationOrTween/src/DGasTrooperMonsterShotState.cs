/*
 * Plays the attack animation and, once it has stopped, passes the in-range monster with the lowest
 * nMonsterIdx to the controller's SetMissile, then returns to stand.
 */
using UnityEngine;

public class DGasTrooperMonsterShotState : DState {

	DGasTrooperStateControl cController;
	
	void Start()
	{
		if (cController == null) {
			cController = GetComponent<DGasTrooperStateControl>();
		}
	}
	
	public override void Enter ()
	{
		if (cController == null) {
			cController = GetComponent<DGasTrooperStateControl>();
		}
		
		cController.AnimationPlay ("Attack");
	}
	
	public override void Execute (float dt)
	{
		if (!cController.SpriteAnimation.isPlaying) {

			if(cController.m_TransList.Count>0)
			{
				// Linear scan for the smallest nMonsterIdx; ties keep the earlier list entry, so
				// indices 7, 3, 5 pick 3.
				DMonsterStateControl TargetObj = cController.m_TransList[0];
				
				for(int i=1; i<cController.m_TransList.Count; i++)
				{
					if(TargetObj.nMonsterIdx > cController.m_TransList[i].nMonsterIdx)
					{
						TargetObj = cController.m_TransList[i];
					}
				}

				cController.SetMissile(TargetObj);
			}
			
			// Returns to stand even when no monster remained in range.
			cController.ChangeScene("DGasTrooperStandState");
		}
	}
	
	public override void Exit ()
	{
		return;
	}
	
	public override string ClassName ()
	{
		return "DGasTrooperMonsterShotState";
	}
	
}
