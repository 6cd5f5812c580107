/*
 * Sells the tower on entry. It refunds 80 percent of its buy price plus its upgrade prices, lowers
 * the mission counters and clamps them at zero, and detaches the haste effect. It then drops the
 * tower from the stage list, destroys its object and plays the sell sound.
 */
using UnityEngine;

public class DThundererDestroyState : DState
{
	DThundererStateControl cController;
	
	void Start()
	{
		cController = GetComponent<DThundererStateControl>();
	}
	
	public override void Enter()
	{
		if(cController == null)
		{
			cController = GetComponent<DThundererStateControl>();
		}
		int money = 0;
		// Adds nUpgradeCount + 1 consecutive price entries from the buy price. The refund is the
		// truncated 80 percent, so 300 gives 240.
		for(int i = 0; i < cController.nUpgradeCount + 1; i++)
		{
			money += HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_ARROWTOWER_BUY_MONEY + i);
		}
		money = (int)(money * 0.8f);
		
		HSingleton<DCurStageMng>.I.nMoney += money;
		// The counter is clamped at zero, and the max counter is lowered only for a tower at level
		// 2.
		HSingleton<DCurStageMng>.I.TowerBuildMissionDic["Thunderer"]--;
		if(HSingleton<DCurStageMng>.I.TowerBuildMissionDic["Thunderer"] < 0)
		{
			HSingleton<DCurStageMng>.I.TowerBuildMissionDic["Thunderer"] = 0;
		}
		if(cController.nUpgradeCount == 2)
		{
			HSingleton<DCurStageMng>.I.TowerBuildMissionDic["Thunderer_Max"]--;
		}
		if(HSingleton<DCurStageMng>.I.TowerBuildMissionDic["Thunderer_Max"] < 0)
		{
			HSingleton<DCurStageMng>.I.TowerBuildMissionDic["Thunderer_Max"] = 0;
		}
		// Moving the haste effect under the scene's effect offset keeps it from being destroyed
		// with the tower object.
		if(cController.HasteGame != null)
		{
			cController.HasteGame.transform.parent = HSingletonScene<HGameSceneMng>.I.EffectOffset;
		}
		// The tower leaves the stage's tower list before its object is destroyed.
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
		return "DThundererDestroyState";
	}
}
