/*
 * First shown tutorial step. It marks the UI preview state and the pause popup, and opens the
 * preview popup, whose click returns to the hub. On exit it starts the stage countdown and clears
 * the pause-popup flag.
 */
using UnityEngine;

public class DTutorialUIPreviewScene : HState
{
	public UILabel InfoLabel;

	public override void Enter()
	{
		HSingletonScene<DTutorialStateMng>.I.eTutorialState = E_D_TUTORIAL_STATE.E_D_TUTO_UIPREVIEW;
		HSingleton<DCurStageMng>.I.bIsCreatePausePopup = true;
		// The popup itself sends the tutorial back to the hub when clicked, so this state's
		// Execute has nothing to do.
		HSingleton<HPrefabMng>.I.CreatePrefab("UIPanel", E_H_RESOURCELOAD.E_4_GameScene, "9_Tutorial/UIPreviewScene/DTutorialUIPreviewPopupPrefab", -1f, string.Empty, string.Empty);
	}
	public override void Execute(float fDt)
	{
	}
	public override void Exit()
	{
		// The countdown coroutine runs on the stage manager and starts only after the preview is
		// dismissed.
		HSingleton<DCurStageMng>.I.StartCoroutine("CreateCountDown");
		HSingleton<DCurStageMng>.I.bIsCreatePausePopup = false;
	}

	public override string GetClassName()
	{
		return "DTutorialUIPreviewScene";
	}
}
