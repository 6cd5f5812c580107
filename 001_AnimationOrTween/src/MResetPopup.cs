/*
 * Reset confirmation popup. A click resets the game either on the device (guest mode) or through a
 * server request. The guest path and OnGameResetSuccess end the same way: close this popup, show a
 * message popup whose button leads to the login scene, and set the playing stage back to 0.
 */
using UnityEngine;

public class MResetPopup : MonoBehaviour {
	void OnDestroy()
	{

	}
	void OnClick()
	{
		// Guest mode gets no server reply here, so the popup closes and the follow-up message is
		// shown right away.
		if(HSingleton<HMng>.I.bIsGuestMode==true)
		{
			HSingleton<HEtcMng>.I.dAccountRequest.SendGameReset();
			HSingleton<HPrefabMng>.I.DestroyPrefab(transform.name);
			HSingleton<HPrefabMng>.I.CreateMessagePopupPrefab("PopupOffset", "DGotoLoginSceneBtn", Vector3.zero, HSingleton<HConfigMng>.I.GetMultiLanguageText (E_H_MULTILANGUAGE_KIND.E_MESSAGE,07), string.Empty,true ,E_H_POPUPWINDOWTYPE.E_OK);
			HSingleton<HMng>.I.nPlayingStage = 0;
		}
		else
		{
			// Sends the reset with the user number as a string; the popup stays open until
			// OnGameResetSuccess closes it.
			HSingleton<HEtcMng>.I.AccountRequest.SendGameReset (HSingleton<HMng>.I.UserTable.user.ToString ());
		}
	}

	void DestroyPopup()
	{
		HSingleton<HPrefabMng>.I.DestroyPrefab(transform.name);
	}
	void OnGameResetSuccess()
	{
		HSingleton<HPrefabMng>.I.DestroyPrefab(transform.name);
		HSingleton<HPrefabMng>.I.CreateMessagePopupPrefab("PopupOffset", "DGotoLoginSceneBtn", Vector3.zero, HSingleton<HConfigMng>.I.GetMultiLanguageText (E_H_MULTILANGUAGE_KIND.E_MESSAGE,07), string.Empty,true ,E_H_POPUPWINDOWTYPE.E_OK);
		HSingleton<HMng>.I.nPlayingStage = 0;

		System.Collections.Generic.Dictionary<string, string> logParameter = new System.Collections.Generic.Dictionary<string, string>();
		// Facebook logins are logged under sFbId, every other login method under sMbId.
		string id = HSingleton<YLoginMng>.I.LoginMethod == LOGIN_METHOD.E_1_FACEBOOK ? HSingleton<HMng>.I.sFbId : HSingleton<HMng>.I.sMbId;
		logParameter.Add("user", HSingleton<HMng>.I.UserTable.user.ToString());
		logParameter.Add("id", id);

		// The success log uses code "1" and the failure log in OnGameResetFail uses "4", each with
		// the same user and id fields serialized as JSON.
		HSingleton<HEtcMng>.I.LogRequest.SendLog ("1", "reset", HSingleton<HMng>.I.UserTable.user.ToString(), id, JsonFx.Json.JsonWriter.Serialize(logParameter));

		// Only non-guest logins save a score, and the value saved is 0.
		if(HSingleton<YLoginMng>.I.LoginMethod != LOGIN_METHOD.E_2_GUEST)
		{
			Debug.Log ("====================>점수");
            int nTempScore = 0;
			HSingleton<YLoginMng>.I.SaveScore(nTempScore);	
		}
	}
	void OnGameResetFail()
	{

        System.Collections.Generic.Dictionary<string, string> logParameter = new System.Collections.Generic.Dictionary<string, string>();

        logParameter.Add("user", HSingleton<HMng>.I.UserTable.user.ToString());
        logParameter.Add("id", HSingleton<HMng>.I.sFbId);

        HSingleton<HEtcMng>.I.LogRequest.SendLog("4", "reset", HSingleton<HMng>.I.UserTable.user.ToString(), HSingleton<HMng>.I.sFbId, JsonFx.Json.JsonWriter.Serialize(logParameter));

	}
	void OnGameResetError()
	{
		// 서버와 연결 실패
	}
}
