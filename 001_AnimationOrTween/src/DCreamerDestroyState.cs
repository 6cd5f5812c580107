/*
 * Sells a Creamer tower, all in one pass of Enter. It refunds money, lowers the stage's Creamer
 * build-mission counters, moves the haste effect out, removes the tower from the stage list and
 * destroys its root object.
 */
using UnityEngine;

public class DCreamerDestroyState : DState
{
	//컨트롤러 컴포넌트
	private DCreamerStateControl cController;


	// Use this for initialization
	void Start () 
	{
		cController = GetComponent<DCreamerStateControl>();
	}


	public override void Enter()
	{
		if ( cController == null )
		{
			cController = GetComponent<DCreamerStateControl>();
		}

		int nPrice = 0;

		// Sums the nUpgradeCount + 1 consecutive table entries that start at the buy-money entry,
		// so a tower upgraded once adds two entries.
		for ( int i = 0; i < cController.nUpgradeCount + 1; ++i )
		{
			nPrice += HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_SNOWFLOWERTOWER_BUY_MONEY + i);
		}
		
		// The refund is 80% truncated toward zero: a 101 total gives (int)80.8 = 80.
		nPrice = (int)(nPrice * 0.8f);

		HSingleton<DCurStageMng>.I.nMoney += nPrice;
		HSingleton<DCurStageMng>.I.TowerBuildMissionDic["Creamer"] -= 1;
		if ( HSingleton<DCurStageMng>.I.TowerBuildMissionDic["Creamer"] < 0 )
			HSingleton<DCurStageMng>.I.TowerBuildMissionDic["Creamer"] = 0;

		if ( cController.nUpgradeCount == 2 )
			HSingleton<DCurStageMng>.I.TowerBuildMissionDic["Creamer_Max"]-= 1;

		if ( HSingleton<DCurStageMng>.I.TowerBuildMissionDic["Creamer_Max"] < 0 )
			HSingleton<DCurStageMng>.I.TowerBuildMissionDic["Creamer_Max"] = 0;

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
		return "DCreamerDestroyState";
	}
}
