/*
 * Hub of the tutorial. Each step's scene sets eTutorialState in its Enter and later returns here,
 * and this scene reads that state to choose the next step, some at once and some only when a stage
 * condition holds. The order runs: UI preview, tower build, upgrade, attack, target setting,
 * target unsetting.
 */
using UnityEngine;

public class DTutorialNoneScene : HState
{
	public UILabel InfoLabel;

	public override void Enter()
	{
	}
	public override void Execute(float fDt)
	{
		// The value read is the step last entered, so each case names the scene that follows it.
		switch (HSingletonScene<DTutorialStateMng>.I.eTutorialState)
		{
			case E_D_TUTORIAL_STATE.E_D_TUTO_NONE:
				HSingletonScene<DTutorialStateMng>.I.ChangeScene("DTutorialUIPreviewScene");
				break;
			case E_D_TUTORIAL_STATE.E_D_TUTO_UIPREVIEW:
				if (HSingleton<DCurStageMng>.I.bIsGameStart == true)
					HSingletonScene<DTutorialStateMng>.I.ChangeScene("DTutorialTowerBuildScene");
				break;
			case E_D_TUTORIAL_STATE.E_D_TUTO_TOWERBUILD:
				// The upgrade lesson waits until the player's money covers the second-level
				// upgrade price.
				if (HSingleton<DCurStageMng>.I.nMoney >= HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_BASICTOWER_UPGRADE2_MONEY))
					HSingletonScene<DTutorialStateMng>.I.ChangeScene("DTutorialTowerUpgradeScene");
				break;
			case E_D_TUTORIAL_STATE.E_D_TUTO_TOWERUPGRADE:
				HSingletonScene<DTutorialStateMng>.I.ChangeScene("DTutorialTowerAttackScene");
				break;
			case E_D_TUTORIAL_STATE.E_D_TUTO_TOWERATTACK:
				HSingletonScene<DTutorialStateMng>.I.ChangeScene("DTutorialTowerTargetSetting");
				break;
			case E_D_TUTORIAL_STATE.E_D_TUTO_TARGETSETTING:
				// Unsetting begins only during wave 1 and with at least one monster on the stage.
				if (HSingleton<DCurStageMng>.I.nCurWave == 1)//몬스터가 출몰하면
					if (HSingleton<DCurStageMng>.I.MonsterList.Count > 0)
						HSingletonScene<DTutorialStateMng>.I.ChangeScene("DTutorialTowerTargetUnSetting");
				break;
			// Last step: the hub stays here and starts no further scene.
			case E_D_TUTORIAL_STATE.E_D_TUTO_TARGETUNSETTING:
		
				break;

		}
	}
	public override void Exit()
	{
	}

	public override string GetClassName()
	{
		return "DTutorialNoneScene";
	}
}
