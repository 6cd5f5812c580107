/*
 * Tutorial step for upgrading a tower. It opens the upgrade popup, marks the pause popup as shown,
 * pauses the timer and shows mission message 4. On exit it resumes the timer, clears the flag and
 * hides the bubble.
 */
using UnityEngine;

public class DTutorialTowerUpgradeScene : HState
{
	public UILabel InfoLabel;

	public override void Enter()
	{
		HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset", E_H_RESOURCELOAD.E_4_GameScene, "9_Tutorial/TowerUpgradeScene/DUpgradeTutorial_1_PopupPrefab");
		HSingleton<DCurStageMng>.I.bIsCreatePausePopup = true;
		// Pauses the game timer while the upgrade lesson is shown; Exit resumes it.
		DGameTimer.I.Pause();
		HSingletonScene<DTutorialStateMng>.I.eTutorialState = E_D_TUTORIAL_STATE.E_D_TUTO_TOWERUPGRADE;
		HSingletonScene<DTutorialStateMng>.I.SpeechPrefab.gameObject.SetActive(true);
		HSingletonScene<DTutorialStateMng>.I.SpeechPrefab.SetChangeSpeech(HSingleton<HConfigMng>.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_MISSION_MESSAGE, 4));
	}
	/// <summary>
	/// Never changes scene itself; leaving this step is triggered from outside.
	/// </summary>
	public override void Execute(float fDt)
	{
	}
	public override void Exit()
	{
		DGameTimer.I.Resume();
		HSingleton<DCurStageMng>.I.bIsCreatePausePopup = false;
		HSingletonScene<DTutorialStateMng>.I.SpeechPrefab.gameObject.SetActive(false);
	}

	public override string GetClassName()
	{
		return "DTutorialTowerUpgradeScene";
	}
}
