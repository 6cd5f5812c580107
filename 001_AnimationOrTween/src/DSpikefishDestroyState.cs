/*
 * Sells a spikefish tower. Enter refunds part of what was paid, lowers the build mission counters
 * and takes the tower off the stage's list. It then removes the tower's root object, the parent of
 * the object that holds the controller.
 */
using UnityEngine;

public class DSpikefishDestroyState : DState
{
	//컨트롤러 컴포넌트
	private DSpikefishStateControl cController;
	
	
	// Use this for initialization
	void Start () 
	{
		cController = GetComponent<DSpikefishStateControl>();
	}	
	
	
	public override void Enter()
	{
		if ( cController == null )
		{
			cController = GetComponent<DSpikefishStateControl>();
		}

		int nPrice = 0;

		// Sums the buy price and one table entry per upgrade taken. With nUpgradeCount 1 and
		// entries of 100 and 150, nPrice is 250.
		for ( int i = 0; i < cController.nUpgradeCount + 1; ++i )
		{
			nPrice += HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_OCTORTOWER_BUY_MONEY + i);
		}

		// The refund is 80 percent, truncated: 250 becomes 200.
		nPrice = (int)(nPrice * 0.8f);

		HSingleton<DCurStageMng>.I.nMoney += nPrice;
		HSingleton<DCurStageMng>.I.TowerBuildMissionDic["Spikefish"] -= 1;
		// Both counters are clamped so they never go below zero.
		if ( HSingleton<DCurStageMng>.I.TowerBuildMissionDic["Spikefish"] < 0 )
			HSingleton<DCurStageMng>.I.TowerBuildMissionDic["Spikefish"] = 0;

		if ( cController.nUpgradeCount == 2 )
			HSingleton<DCurStageMng>.I.TowerBuildMissionDic["Spikefish_Max"]-= 1;

		if ( HSingleton<DCurStageMng>.I.TowerBuildMissionDic["Spikefish_Max"] < 0 )
			HSingleton<DCurStageMng>.I.TowerBuildMissionDic["Spikefish_Max"] = 0;

		// The haste effect is moved under EffectOffset so it survives destroying the tower's root.
		if ( cController.HasteGame != null )
			cController.HasteGame.transform.parent = HSingletonScene<HGameSceneMng>.I.EffectOffset;

		HSingleton<DCurStageMng>.I.CreateTowerList.Remove (cController);
		HSingleton<HPrefabMng>.I.DestroyPrefab (cController.transform.parent.gameObject);
		DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_TW_SELL);
		GameObject.Destroy (cController.transform.parent.gameObject);
	}	
	
	public override void Execute ( float dt )
	{
	}
	
	public override void Exit ()
	{
	}
	
	public override string ClassName ()
	{
		return "DSpikefishDestroyState";
	}
}
