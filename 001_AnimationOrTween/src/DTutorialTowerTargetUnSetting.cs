/*
 * Tutorial step for cancelling the forced target. It pauses the timer, opens a named popup and
 * shows mission message 7. It returns to the hub once the forced target is cleared. On exit it
 * closes the popup, resumes the timer, and a short time later unlocks targeting and resets the
 * target display.
 */
using UnityEngine;

public class DTutorialTowerTargetUnSetting : HState
{
	public UILabel InfoLabel;

	public override void Enter()
	{
		DGameTimer.I.Pause();
		HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset", E_H_RESOURCELOAD.E_4_GameScene, "9_Tutorial/TowerTargetUnSettingScene/DTutorialTargetUnSettingPopupPrefab", "DTutoTargetUnSettingPopupPrefab", string.Empty);
		HSingletonScene<DTutorialStateMng>.I.eTutorialState = E_D_TUTORIAL_STATE.E_D_TUTO_TARGETUNSETTING;
		HSingletonScene<DTutorialStateMng>.I.SpeechPrefab.gameObject.SetActive(true);
		HSingletonScene<DTutorialStateMng>.I.SpeechPrefab.SetChangeSpeech(HSingleton<HConfigMng>.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_MISSION_MESSAGE, 7));
	}
	public override void Execute(float fDt)
	{
		// Clearing the forced target is what completes this step.
		if (HSingleton<DCurStageMng>.I.CompulsionTargetObj == null)
			HSingletonScene<DTutorialStateMng>.I.ChangeScene("DTutorialNoneScene");
	}
	public override void Exit()
	{
		HSingleton<HPrefabMng>.I.DestroyPrefab("DTutoTargetUnSettingPopupPrefab(Clone)");
		HSingleton<DCurStageMng>.I.bIsCreatePausePopup = false;
		DGameTimer.I.Resume();
		HSingletonScene<DTutorialStateMng>.I.SpeechPrefab.gameObject.SetActive(false);
		// Runs Delay after 0.1 seconds instead of at once, so the unlock and reset happen after
		// the exit has finished.
		Invoke("Delay", 0.1f);
	}

	public override string GetClassName()
	{
		return "DTutorialTowerTargetUnSetting";
	}

	/// <summary>
	/// Turns on both target setting and target cancelling, clears the play-pause flag and the
	/// forced target, and hides the target display.
	/// </summary>
	void Delay()
	{
		HSingletonScene<DTutorialStateMng>.I.bIsTargetSettingDisable = true;
		HSingletonScene<DTutorialStateMng>.I.bIsTargetSettingEnable = true;
		HSingleton<DCurStageMng>.I.bIsPlayPauseBtn = false;
		HSingleton<DCurStageMng>.I.CompulsionTargetObj = null;
		HSingleton<DCurStageMng>.I.TargetDisplayGame.gameObject.SetActive(false);
	}
}
