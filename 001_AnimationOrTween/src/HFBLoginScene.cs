/*
 * Acts as a login-scene state. Enter combines object_, goldstage and mission into one score and
 * saves it only for Facebook logins. Execute quits on the Android back key, and Exit destroys all
 * managed prefabs.
 */
using UnityEngine;


using JsonFx.Json;

public class HFBLoginScene : HState
{
	//여러번 이벤트를 보내지 않도록 씬 변경 Interval을 둔다
	float m_fChangeSceneTime;

	public override void Enter ()
	{
		m_fChangeSceneTime = 0f;

		int nStageAchieveScore = 0;
		// Packs three counts into one score. For example, object_ 2, goldstage 15 and mission 7
		// give 2,015,007.
		nStageAchieveScore = 1000000 * HSingleton<HMng>.I.UserTable.AchieveData.object_ + 1000 * HSingleton<HMng>.I.UserTable.AchieveData.goldstage + HSingleton<HMng>.I.UserTable.AchieveData.mission;

		if( HSingleton<YLoginMng>.I.LoginMethod == LOGIN_METHOD.E_1_FACEBOOK )
			HSingleton<YLoginMng>.I.SaveScore( nStageAchieveScore );
	}
	
	/// <summary>
	/// Input.GetKey is true on every frame the key is held, so the check runs per frame.
	/// </summary>
	public override void Execute (float fDt)
	{
		if( (Application.platform == RuntimePlatform.Android) && (Input.GetKey(KeyCode.Escape)) )
			Application.Quit();
	}
	
	public override void Exit ()
	{
		HSingleton<HPrefabMng>.I.DestroyPrefabs();
	}

	void OnDestroy()
	{
	}
	
	public override string GetClassName ()
	{
        return "HFBLoginScene";
	}
}
