/*
 * Sells a GasTrooper tower on Enter: it refunds 80 percent of what was paid and lowers the
 * GasTrooper build mission counts, clamped at zero. It also detaches any haste effect, unregisters
 * the tower and destroys its parent object, so Execute and Exit do nothing.
 */
using UnityEngine;

public class DGasTrooperDestroyState : DState {

	DGasTrooperStateControl cController;
	
	void Start()
	{
		cController = GetComponent<DGasTrooperStateControl>();
	}
	
	public override void Enter ()
	{
		if (cController == null) {
			cController = GetComponent<DGasTrooperStateControl>();
		}
		
		int Cost = 0;
		// Adds the purchase price and one upgrade price per level, reading consecutive enum
		// entries from E_D_MOONTOWER_BUY_MONEY.
		for(int i = 0 ; i < (cController.nUpgradeCount+1) ; i++)
		{
			Cost += HSingleton<DValueTableMng>.I.GetTowerInfo (E_D_TOWER_INFO.E_D_MOONTOWER_BUY_MONEY+i);
		}
		
		// The cast truncates: 250 paid refunds 200, 125 refunds 100.
		Cost = (int)(Cost * 0.8f);
		HSingleton<DCurStageMng>.I.nMoney += Cost;

		HSingleton<DCurStageMng>.I.TowerBuildMissionDic ["GasTrooper"]--;
		if (HSingleton<DCurStageMng>.I.TowerBuildMissionDic ["GasTrooper"] < 0)
			HSingleton<DCurStageMng>.I.TowerBuildMissionDic ["GasTrooper"] = 0;
		
		// Only a level 2 tower takes one off the max-level count; the clamp runs either way.
		if(cController.nUpgradeCount == 2)
			HSingleton<DCurStageMng>.I.TowerBuildMissionDic ["GasTrooper_Max"]--;
		if (HSingleton<DCurStageMng>.I.TowerBuildMissionDic ["GasTrooper_Max"] < 0)
			HSingleton<DCurStageMng>.I.TowerBuildMissionDic ["GasTrooper_Max"] = 0;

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
		return "DGasTrooperDestroyState";
	}
	
}
