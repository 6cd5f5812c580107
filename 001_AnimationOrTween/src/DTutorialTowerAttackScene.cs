/*
 * Tutorial step for the attack phase. It shows mission message 5 in the speech bubble and goes
 * back to the hub once the wave counter reaches 1, hiding the bubble on exit.
 */
using UnityEngine;

public class DTutorialTowerAttackScene : HState
{
	public UILabel InfoLabel;

	public override void Enter()
	{
		HSingletonScene<DTutorialStateMng>.I.eTutorialState = E_D_TUTORIAL_STATE.E_D_TUTO_TOWERATTACK;

		HSingletonScene<DTutorialStateMng>.I.SpeechPrefab.gameObject.SetActive(true);
		HSingletonScene<DTutorialStateMng>.I.SpeechPrefab.SetChangeSpeech(HSingleton<HConfigMng>.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_MISSION_MESSAGE, 5));
	}
	public override void Execute(float fDt)
	{
		// Holds on this step until wave 1 starts.
		if (HSingleton<DCurStageMng>.I.nCurWave == 1)
			HSingletonScene<DTutorialStateMng>.I.ChangeScene("DTutorialNoneScene");

	}
	public override void Exit()
	{
		HSingletonScene<DTutorialStateMng>.I.SpeechPrefab.gameObject.SetActive(false);
	}

	public override string GetClassName()
	{
		return "DTutorialTowerAttackScene";
	}
}
