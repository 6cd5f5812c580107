/*
 * Logs the player out. It resets the login method and progression to none in both YLoginMng and
 * PlayerPrefs and clears the Facebook bind flag. For a Facebook login it also logs out of Facebook
 * and sends a logout log, and in every case it then loads the login scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class YLogOut : MonoBehaviour {

    public Animation Touch_Anim;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void LogOutClick()
    {
        Touch_Anim.Play("MButton_Click");

        Debug.Log("로그아웃");

        // The previous method is captured before the reset, because the switch below needs it.
        LOGIN_METHOD prevLoginMethod = HSingleton<YLoginMng>.I.LoginMethod;

        HSingleton<YLoginMng>.I.LoginMethod = LOGIN_METHOD.E_0_NONE;
        PlayerPrefs.SetInt("LoginMethod", (int)HSingleton<YLoginMng>.I.LoginMethod);

        HSingleton<YLoginMng>.I.SmartPhoneProgression = E_STATES.E_0_NONE;
        PlayerPrefs.SetInt("SmartPhoneProgression", (int)HSingleton<YLoginMng>.I.SmartPhoneProgression);

        HSingleton<YLoginMng>.I.Bind_facebook = false;



        switch (prevLoginMethod)
        {
            case LOGIN_METHOD.E_1_FACEBOOK:
                {
                    FacebookAndroid.logout();
                    Dictionary<string, string> _textData = new Dictionary<string, string>();

                    _textData.Add("user", HSingleton<HMng>.I.UserTable.user + "");
                    _textData.Add("id", HSingleton<HMng>.I.sFbId);
                    // The log payload is the JSON of the user number and Facebook id, such as
                    // {"user":"…","id":"…"}.
                    HSingleton<HEtcMng>.I.LogRequest.SendLog("1", "logout", HSingleton<HMng>.I.UserTable.user + "", HSingleton<HMng>.I.sFbId, JsonFx.Json.JsonWriter.Serialize(_textData));
                }
                break;
            case LOGIN_METHOD.E_2_GUEST:
                break;
        }

        HSingleton<HEtcMng>.I.LoadLevelAsync("2_FBLoginScene");
    }
}
