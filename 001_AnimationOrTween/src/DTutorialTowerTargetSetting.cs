/*
 * Tutorial step for choosing a forced target. It pauses the timer, opens a named popup and shows
 * mission message 6. It returns to the hub once a forced target exists, and on exit it closes the
 * popup, clears the pause-popup flag and resumes the timer.
 */
using UnityEngine;

public class DTutorialTowerTargetSetting : HState
{
	public UILabel InfoLabel;

	public override void Enter()
	{
		DGameTimer.I.Pause();
		// The popup gets a fixed name so Exit can destroy it by that name plus "(Clone)".
		HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset", E_H_RESOURCELOAD.E_4_GameScene, "9_Tutorial/TowerTargetSettingScene/DTutorialTargetSettingPopupPrefab", "DTutoTargetSettingPopupPrefab", string.Empty);
		HSingletonScene<DTutorialStateMng>.I.eTutorialState = E_D_TUTORIAL_STATE.E_D_TUTO_TARGETSETTING;
		HSingletonScene<DTutorialStateMng>.I.SpeechPrefab.gameObject.SetActive(true);
		HSingletonScene<DTutorialStateMng>.I.SpeechPrefab.SetChangeSpeech(HSingleton<HConfigMng>.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_MISSION_MESSAGE, 6));
	}
	public override void Execute(float fDt)
	{
		// Setting a forced target is what completes this step.
		if (HSingleton<DCurStageMng>.I.CompulsionTargetObj != null)
			HSingletonScene<DTutorialStateMng>.I.ChangeScene("DTutorialNoneScene");
	}
	public override void Exit()
	{
		HSingleton<HPrefabMng>.I.DestroyPrefab("DTutoTargetSettingPopupPrefab(Clone)");
		HSingleton<DCurStageMng>.I.bIsCreatePausePopup = false;
		// Resumes the timer paused in Enter, so the two calls stay paired.
		DGameTimer.I.Resume();
		HSingletonScene<DTutorialStateMng>.I.SpeechPrefab.gameObject.SetActive(false);
	}

	public override string GetClassName()
	{
		return "DTutorialTowerTargetSetting";
	}
}
