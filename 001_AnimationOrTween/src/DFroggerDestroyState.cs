/*
 * Sells a Frogger tower when the state machine enters this state. It refunds part of what was
 * paid, lowers the Frogger build mission counts without letting them drop below zero, moves any
 * haste effect out of the tower and unregisters the tower. Then it destroys the tower's parent
 * object, so Execute and Exit have nothing to do.
 */
using UnityEngine;

public class DFroggerDestroyState : DState {

	DFroggerStateControl cController;
	
	void Start()
	{
		cController = GetComponent<DFroggerStateControl>();
	}
	
	public override void Enter ()
	{
		if (cController == null) {
			cController = GetComponent<DFroggerStateControl>();
		}
		
		// Adds the purchase price plus one upgrade price per level, reading consecutive enum
		// entries from E_D_SNOWTOWER_BUY_MONEY; with nUpgradeCount 1 it adds two entries.
		int Cost = 0;
		for(int i = 0 ; i < (cController.nUpgradeCount+1) ; i++)
		{
			Cost += HSingleton<DValueTableMng>.I.GetTowerInfo (E_D_TOWER_INFO.E_D_SNOWTOWER_BUY_MONEY+i);
		}
		
		// The cast truncates, so a total of 250 refunds 200 and 125 refunds 100.
		Cost = (int)(Cost * 0.8f);
		HSingleton<DCurStageMng>.I.nMoney += Cost;

		HSingleton<DCurStageMng>.I.TowerBuildMissionDic ["Frogger"]--;
		if (HSingleton<DCurStageMng>.I.TowerBuildMissionDic ["Frogger"] < 0)
			HSingleton<DCurStageMng>.I.TowerBuildMissionDic ["Frogger"] = 0;

		// Only a tower at level 2 takes one off the max-level count; the clamp below runs either
		// way.
		if(cController.nUpgradeCount == 2)
			HSingleton<DCurStageMng>.I.TowerBuildMissionDic ["Frogger_Max"]--;
		if (HSingleton<DCurStageMng>.I.TowerBuildMissionDic ["Frogger_Max"] < 0)
			HSingleton<DCurStageMng>.I.TowerBuildMissionDic ["Frogger_Max"] = 0;

		// Moving the haste effect under EffectOffset keeps it out of the hierarchy destroyed
		// below.
		if (cController.HasteGame != null) {
			cController.HasteGame.transform.parent = HSingletonScene<HGameSceneMng>.I.EffectOffset ;
		}

		HSingleton<DCurStageMng>.I.CreateTowerList.Remove (cController);
		HSingleton<HPrefabMng>.I.DestroyPrefab (cController.transform.parent.gameObject);

		DGameSoundManager.PlaySound (E_D_SOUND_GAME.E_D_SOUND_TW_SELL);
		Destroy (cController.transform.parent.gameObject);
	}
	
	public override void Execute (float dt)
	{
		return;
	}
	
	public override void Exit ()
	{
		return;
	}
	
	public override string ClassName ()
	{
		return "DFroggerDestroyState";
	}
	
}
