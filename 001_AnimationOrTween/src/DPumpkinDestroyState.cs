/*
 * Sells the tower on entry. It refunds 80 percent of what was spent, lowers the build mission
 * counters and moves the haste effect out. It then removes the tower from the stage's tower list,
 * destroys its object and plays the sell sound.
 */
using UnityEngine;

public class DPumpkinDestroyState : DState
{
	DPumpkinStateControl cController;
	
	void Start()
	{
		cController = GetComponent<DPumpkinStateControl>();
	}
	
	public override void Enter()
	{
		if(cController == null)
		{
			cController = GetComponent<DPumpkinStateControl>();
		}
		int money = 0;
		// Sums nUpgradeCount + 1 consecutive price entries, starting at the buy price. At level 1
		// that is the entries at offsets 0 and 1. The total is then cut to 80 percent and
		// truncated, so 257 becomes 205.
		for(int i = 0; i < cController.nUpgradeCount + 1; i++)
		{
			money += HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_ANCHORTOWER_BUY_MONEY + i);
		}
		money = (int)(money * 0.8f);

		HSingleton<DCurStageMng>.I.nMoney += money;

		// Both counters are clamped at zero after the decrement, so a sale never leaves them
		// negative. The max counter is lowered only for a level-2 tower.
		HSingleton<DCurStageMng>.I.TowerBuildMissionDic["Pumpkin"]--;
		if(HSingleton<DCurStageMng>.I.TowerBuildMissionDic["Pumpkin"] < 0)
		{
			HSingleton<DCurStageMng>.I.TowerBuildMissionDic["Pumpkin"] = 0;
		}
		if(cController.nUpgradeCount == 2)
		{
			HSingleton<DCurStageMng>.I.TowerBuildMissionDic["Pumpkin_Max"]--;
		}
		if(HSingleton<DCurStageMng>.I.TowerBuildMissionDic["Pumpkin_Max"] < 0)
		{
			HSingleton<DCurStageMng>.I.TowerBuildMissionDic["Pumpkin_Max"] = 0;
		}
		
		// Reparenting the haste effect under the scene's effect offset keeps it out of the object
		// destroyed below.
		if(cController.HasteGame != null)
		{
			cController.HasteGame.transform.parent = HSingletonScene<HGameSceneMng>.I.EffectOffset;
		}

		// The tower is removed from CreateTowerList before its object goes.
		HSingleton<DCurStageMng>.I.CreateTowerList.Remove(cController);
		HSingleton<HPrefabMng>.I.DestroyPrefab(transform.parent.gameObject);
		
		DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_TW_SELL);

		Destroy(transform.parent.gameObject);
	}
	
	public override void Execute(float dt)
	{
	}
	
	public override void Exit()
	{
	}
	
	public override string ClassName()
	{
		return "DPumpkinDestroyState";
	}
}
