/*
 * Plays the attack animation, then fires a fan of arrows toward the forced target captured on
 * entry and returns to stand.
 */
using UnityEngine;

public class DThundererTargetShotState : DState
{
	DThundererStateControl cController;
    DObjectState CompulsionTargetObj = null;
	void Start()
	{
		if(cController == null)
		{
			cController = GetComponent<DThundererStateControl>();
		}
	}
	
	public override void Enter()
	{
		if(cController == null)
		{
		}
		cController.AnimationPlay("Attack");
        // The target is read once on entry, so this shot keeps that object even if the stage's
        // forced target changes.
        CompulsionTargetObj = HSingleton<DCurStageMng>.I.CompulsionTargetObj;
	}
	
	public override void Execute(float dt)
	{
        // With no target, the tower returns to stand at once and nothing is fired.
        if (CompulsionTargetObj == null)
        {
            cController.ChangeScene("DThundererStandState");
            return;
        }

		// Waits for the attack animation to finish before firing.
		if(!cController.SpriteAnimation.isPlaying)
		{
            float x = CompulsionTargetObj.getCenPos().x - cController.vCenterPosVec.x;
            float y = CompulsionTargetObj.getCenPos().y - cController.vCenterPosVec.y;
            // Atan2(y, x) in degrees spans -180 to 180. A target at (10, 0) from the centre gives
            // 0.
            float angle = Mathf.Atan2(y, x);
            angle *= Mathf.Rad2Deg;


            // The spread matches the monster shot: one arrow at level 0, two at ±15 degrees at
            // level 1, and three at -25, 0 and +25 from level 2.
            if (cController.nUpgradeCount == 0)
            {
                cController.SetMissile(angle);
            }
            else if (cController.nUpgradeCount == 1)
            {
                cController.SetMissile(angle - 15);
                cController.SetMissile(angle + 15);
            }
            else
            {
                cController.SetMissile(angle - 25);
                cController.SetMissile(angle);
                cController.SetMissile(angle + 25);
            }

			cController.ChangeScene("DThundererStandState");
		}
    }
	
	public override void Exit()
	{
	}
	
	public override string ClassName()
	{
        return "DThundererTargetShotState";
	}
}
