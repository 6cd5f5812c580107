using UnityEngine;

public class YBindFailed : MonoBehaviour {
    // Use this for initialization
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
	
	}
    // 초기화, 탈퇴 후 앱 초기화
    void Reset()
    {
        //페이스북 바인드 상태 초기화 -> 게스트상태로 초기화
        HSingleton<YLoginMng>.I.Bind_facebook = false;
        // Each login value is written to PlayerPrefs at once, so a restarted app comes up as a
        // guest.
        HSingleton<YLoginMng>.I.LoginMethod = LOGIN_METHOD.E_0_NONE;
        PlayerPrefs.SetInt( "LoginMethod" , ( int )HSingleton<YLoginMng>.I.LoginMethod );

        //스마트폰 로그인 상태 초기화
        HSingleton<YLoginMng>.I.SmartPhoneProgression = E_STATES.E_3_BINDFAILED;
        PlayerPrefs.SetInt( "SmartPhoneProgression" , ( int )HSingleton<YLoginMng>.I.SmartPhoneProgression );

        // The scene loads only after both PlayerPrefs values are saved.
        HSingleton<HEtcMng>.I.LoadLevelAsync( "2_FBLoginScene" );
    }
}
