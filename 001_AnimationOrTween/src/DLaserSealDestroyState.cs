/*
 * Sells a LaserSeal tower when the controller switches into this state. Enter refunds money,
 * lowers the build-mission counters, moves the haste effect out, unregisters the tower and
 * destroys its parent object, all inside the ChangeScene call.
 */
using UnityEngine;
using System.Collections.Generic;

public class DLaserSealDestroyState : DState
{
	private DLaserSealStateControl cController;

	// Use this for initialization
	void Start()
	{
		cController = GetComponent<DLaserSealStateControl>();
	}
	
	public override void Enter()
	{
		if(cController == null)
		{
			cController = GetComponent<DLaserSealStateControl>();
		}
		
		//환불 머니 계산
		int nMoney = 0;
		// The refund is 80 percent of the buy-money entries for each level reached, truncated to
		// an int; with nUpgradeCount 1 and entries 100 and 60, (100+60)*0.8 gives 128.
		for(int n = 0; n < cController.nUpgradeCount + 1; n++)
		{
			nMoney += HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_AIRPLANETOWER_BUY_MONEY + n);
		}
		
		nMoney = (int)(nMoney * 0.8f);
		//머니에 저장
		HSingleton<DCurStageMng>.I.nMoney += nMoney;
		
		//미션에서 타워 무 minus 처리.
		HSingleton<DCurStageMng>.I.TowerBuildMissionDic["LaserSeal"]--;
		if(HSingleton<DCurStageMng>.I.TowerBuildMissionDic["LaserSeal"] < 0)
			HSingleton<DCurStageMng>.I.TowerBuildMissionDic["LaserSeal"] = 0;
		// Upgrade count 2 is the top level, so only a fully upgraded tower also lowers the
		// max-level counter, which is then clamped at zero.
		if(cController.nUpgradeCount == 2)
		{
			HSingleton<DCurStageMng>.I.TowerBuildMissionDic["LaserSeal_Max"]--;
		}
		if(HSingleton<DCurStageMng>.I.TowerBuildMissionDic["LaserSeal_Max"] < 0)
			HSingleton<DCurStageMng>.I.TowerBuildMissionDic["LaserSeal_Max"] = 0;
		
		/////////Effect//////////
		if(cController.HasteGame != null)
			cController.HasteGame.transform.parent = HSingletonScene<HGameSceneMng>.I.EffectOffset;
		
		//타워 리스트에서 제거
		HSingleton<DCurStageMng>.I.CreateTowerList.Remove(cController);
		
		HSingleton<HPrefabMng>.I.DestroyPrefab(this.transform.parent.gameObject);
		
		DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_TW_SELL);
		
		Destroy(this.transform.parent.gameObject);
	}
	
	public override void Execute(float dt)
	{
		
	}

	public override void Exit()
	{

	}
	

	public override string ClassName()
	{
		return "DLaserSealDestroyState";
	}
}
