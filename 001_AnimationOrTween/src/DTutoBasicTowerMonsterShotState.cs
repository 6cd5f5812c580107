/*
 * Firing state against ordinary monsters. On entry it plays the attack animation, and once that
 * ends it sends one missile at the in-range monster with the smallest index, then goes back to
 * standing.
 */
using UnityEngine;

public class DTutoBasicTowerMonsterShotState : DState 
{
    DTutoBasicTowerStateControl cController;
    int nMissileCount;

    void Start()
    {
        if (cController == null)
            cController = GetComponent<DTutoBasicTowerStateControl>();

        nMissileCount = 0;
    }

    public override void Enter()
    {
        if (cController == null)
            cController = GetComponent<DTutoBasicTowerStateControl>();
        
        cController.AnimationPlay("Attack");
    }


    public override void Execute(float dt)
    {
		// The missile leaves only after the attack animation has stopped playing, so the shot
		// lines up with the end of the swing.
		if (!cController.SpriteAnimation.isPlaying)
		{
			if (cController.m_TransList.Count > 0)
			{
				DMonsterStateControl minval = cController.m_TransList[0];
				
				// Linear scan for the smallest nMonsterIdx: with entries indexed 7, 3, 5 the
				// monster with index 3 is picked.
				for (int i = 1; i < cController.m_TransList.Count; i++)
				{
					if (minval.nMonsterIdx > cController.m_TransList[i].nMonsterIdx)
					{
						minval = cController.m_TransList[i];
					}
				}
				cController.SetMissile(minval);
			}
			// Returns to standing even when the list emptied during the animation, in which case
			// no missile is fired.
			cController.ChangeScene("DTutoBasicTowerStandState");
		}
    }

    public override void Exit()
    {

    }

    public override string ClassName()
    {
        return "DTutoBasicTowerMonsterShotState";
    }
}
