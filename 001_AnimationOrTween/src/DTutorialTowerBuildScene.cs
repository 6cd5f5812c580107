/*
 * Tutorial step for building a tower. It pauses the game timer, opens the build popup, marks the
 * pause popup as shown and shows mission message 3. On exit it clears the flag and hides the
 * bubble.
 */
using UnityEngine;

public class DTutorialTowerBuildScene : HState
{
	public UILabel InfoLabel;

	public override void Enter()
	{
		DGameTimer.I.Pause();
		HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset", E_H_RESOURCELOAD.E_4_GameScene, "9_Tutorial/TowerBuildScene/DBuildTutorial_1_PopupPrefab");
		HSingleton<DCurStageMng>.I.bIsCreatePausePopup = true;
		HSingletonScene<DTutorialStateMng>.I.eTutorialState = E_D_TUTORIAL_STATE.E_D_TUTO_TOWERBUILD;
		HSingletonScene<DTutorialStateMng>.I.SpeechPrefab.gameObject.SetActive(true);
		HSingletonScene<DTutorialStateMng>.I.SpeechPrefab.SetChangeSpeech(HSingleton<HConfigMng>.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_MISSION_MESSAGE, 3));
	}
	/// <summary>
	/// Never changes scene itself, so the return to the hub has to come from outside this state.
	/// </summary>
	public override void Execute(float fDt)
	{
	}
	public override void Exit()
	{
		HSingleton<DCurStageMng>.I.bIsCreatePausePopup = false;
		HSingletonScene<DTutorialStateMng>.I.SpeechPrefab.gameObject.SetActive(false);
	}

	public override string GetClassName()
	{
		return "DTutorialTowerBuildScene";
	}
}
