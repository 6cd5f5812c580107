/*
 * Popup component holding warning labels and buttons; while its timer flag is set it reloads the
 * login scene every three seconds, and it can restart the login request against the server.
 */
using UnityEngine;

public class DMessagePopupPrefab : MonoBehaviour {

    public UISprite WarningSprite;
    public UILabel Warning1Label;
    public UILabel Warning2Label;
    public GameObject OkBtnGame;
    public GameObject CancelBtnGame;

    private float fTime;

    public bool bITimerOn = false;
    // Use this for initialization
    void Start()
    {
        fTime = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
        /// @brief 타이머가 켜져 있으면 3초마다 로그인 씬으로 이동
        if ( bITimerOn && Time.time - fTime >= 3 )
        {
            HSingleton<HEtcMng>.I.LoadLevelAsync( "2_FBLoginScene" );
            // fTime starts at Start, so turning the flag on 10 seconds later fires on the next
            // frame, then every 3 seconds after.
            fTime = Time.time;
        }
    }

    void OnDestroy()
    {
    }

    void LoginReCall()
    {
        HSingleton<HEtcMng>.I.InitWebNetwork();
        HSingleton<YLoginMng>.I.Dont_Show_Login_Button();
        HSingletonScene<HFBLoginSceneMng>.I.pProgressBarGame.SetActive( true );
        HSingletonScene<HFBLoginSceneMng>.I.pProgressBarLabel.text = HSingleton<HConfigMng>.I.GetMultiLanguageText( E_H_MULTILANGUAGE_KIND.E_MESSAGE , ( int )E_H_MULTILANGUAGE_MESSAGE.CONNECTING_SERVER );
        HSingleton<HEtcMng>.I.AccountRequest.SendLogin( HSingleton<HMng>.I.sFbId );
    }
}
