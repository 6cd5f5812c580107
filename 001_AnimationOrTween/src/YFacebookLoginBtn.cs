/*
 * Wires a login screen to Facebook sign-in on Android. Awake hands the button's sprite and
 * collider to the YLoginMng singleton, which Unity runs before Start. Start hides the button,
 * initializes the Facebook plugin and starts a coroutine that retries login for users who already
 * reached a later permission state. A click instead picks a step from the saved
 * SmartPhoneProgression, either requesting read permissions, publish permissions or a session and
 * profile fetch. The progression is written to PlayerPrefs on quit.
 */
using UnityEngine;
using System.Collections;

public class YFacebookLoginBtn : MonoBehaviour {

	// Use this for initialization
	void Awake()
	{
		HSingleton<YLoginMng>.I.FacebookLoginButtonPic = GameObject.Find("YFacebookBackground").GetComponent<UISprite>();
		HSingleton<YLoginMng>.I.FacebookLoginButton = GameObject.Find("YFacebookLoginBtn").GetComponent<BoxCollider>();
		
	}
	void Start () {
		HSingleton<YLoginMng>.I.Dont_Show_Login_Button();
		FacebookInit();
	}

	/// <summary>
	/// 종료시 발생
	/// </summary>
	void OnApplicationQuit()
	{
        // The enum is stored as its integer value under this key, so the login progress survives
        // to the next launch.
        PlayerPrefs.SetInt("SmartPhoneProgression", (int)HSingleton<YLoginMng>.I.SmartPhoneProgression);
	}

	/// <summary>
	/// 페이스북 초기화.
	/// </summary>
	public void FacebookInit() {
        FacebookAndroid.init(true);
		// Automatic login runs as a coroutine so the delay below does not block Start.
		StartCoroutine(SelectLogin());
	}

	IEnumerator SelectLogin()
	{
		
		//페이스북 프로그레스를 기계적으로 읽는것을 방지하기 위해 0.5초를 텀을둠
		yield return new WaitForSeconds(0.5f);

        // Only the two later states try to log in automatically. Any other state does nothing
        // here, so the button stays hidden as Start left it.
        switch (HSingleton<YLoginMng>.I.SmartPhoneProgression)
        {
            case E_STATES.E_2_GETSECONDPERMISSION:
            case E_STATES.E_3_BINDFAILED:
                Debug.Log("들어옴1" + HSingleton<YLoginMng>.I.SmartPhoneProgression);
                if (HSingleton<YLoginMng>.I.GetInternetStates())
                {
                    Debug.Log("들어옴2" + HSingleton<YLoginMng>.I.SmartPhoneProgression);
                    // An expired or missing session needs a fresh login first. A valid one can go
                    // straight to the profile request.
                    if (FacebookAndroid.isSessionValid() == false)
                    {
                        FacebookAndroid.login();
                    }
                    else
                    {
                        Debug.Log("들어옴3" + HSingleton<YLoginMng>.I.SmartPhoneProgression);
                        HSingleton<YLoginMng>.I.Dont_Show_Login_Button();
                        // The progress bar is shown before the asynchronous request so the user
                        // sees work in progress until the callback arrives.
                        HSingletonScene<HFBLoginSceneMng>.I.pProgressBarGame.SetActive(true);
                        HSingletonScene<HFBLoginSceneMng>.I.pProgressBarLabel.text = HSingleton<HConfigMng>.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_MESSAGE, 13);
                        // The profile fields come back through the GetMyInfoInFacebook callback on
                        // YLoginMng.
                        Facebook.instance.graphRequest("me?fields=email,id,name,picture,scores", HSingleton<YLoginMng>.I.GetMyInfoInFacebook);
                    }

                }
                else
                {
                    Debug.Log("인터넷 안된다");
                    // When offline, the hidden button is shown again so the user can retry by
                    // hand.
                    HSingleton<YLoginMng>.I.Show_Login_Button();
                }
                break;
            
        }
			
	}

    /// <summary>
    /// 페이스북 로그인 버튼 클릭시(최초 접속)
    /// </summary>
	public void ClickFacebookLoginBtn()
	{
		Debug.Log("페북 시작");
		animation.Play();
		HSingleton<YLoginMng>.I.Dont_Show_Login_Button();
		HSingletonScene<HFBLoginSceneMng>.I.pProgressBarGame.SetActive(true);
		HSingletonScene<HFBLoginSceneMng>.I.pProgressBarLabel.text = HSingleton<HConfigMng>.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_MESSAGE, 13);
        // Bind_facebook is false for no method or Facebook, and true when the user is currently a
        // guest. Any other value leaves the flag unchanged.
        switch (HSingleton<YLoginMng>.I.LoginMethod)
        {
            case LOGIN_METHOD.E_0_NONE: 
            case LOGIN_METHOD.E_1_FACEBOOK:
               HSingleton<YLoginMng>.I.Bind_facebook=false;
               break;
                
            case LOGIN_METHOD.E_2_GUEST: 
               HSingleton<YLoginMng>.I.Bind_facebook=true;
               break;
        }
        
		Facebook_permission();
        
	}

	/// <summary>
	/// 페이스북 파미션을(로그인 권한을) 받는다, 각기 상황별로 할일이 있다(로그인이 되어있는지 아닌지 판단하고, 앱에 대한 공유권한을 받는여부를 판단)
	/// </summary>
	void Facebook_permission()
	{

		// Each progression state asks for the next step. E_0_NONE requests the first read
		// permissions, E_1_GETFIRSTPERMISSION requests publish permissions for friends, and the
		// later states log in or fetch the profile.
		switch (HSingleton<YLoginMng>.I.SmartPhoneProgression)
		{
			case E_STATES.E_0_NONE:
				if (HSingleton<YLoginMng>.I.GetInternetStates())
				{
					FacebookAndroid.loginWithReadPermissions(HSingleton<YLoginMng>.I.sFirstPermissions);
				}
				else
				{
					Debug.Log("인터넷이 안된다.");
					HSingleton<YLoginMng>.I.Show_Login_Button();
					// The click already showed the progress bar, so an offline failure must hide
					// it and bring the button back.
					HSingletonScene<HFBLoginSceneMng>.I.pProgressBarGame.SetActive(false);
				}
				break;
			case E_STATES.E_1_GETFIRSTPERMISSION:
                if (HSingleton<YLoginMng>.I.GetInternetStates())
				{
                    FacebookAndroid.reauthorizeWithPublishPermissions(HSingleton<YLoginMng>.I.sSecondPermissions, FacebookSessionDefaultAudience.FRIENDS);
				}
				else
				{
					Debug.Log("인터넷이 안된다.");
					HSingleton<YLoginMng>.I.Show_Login_Button();
					HSingletonScene<HFBLoginSceneMng>.I.pProgressBarGame.SetActive(false);
				}
				break;
			case E_STATES.E_2_GETSECONDPERMISSION:
			case E_STATES.E_3_BINDFAILED:
				if (HSingleton<YLoginMng>.I.GetInternetStates())
				{
                    if (FacebookAndroid.isSessionValid() == false)
					{
                        FacebookAndroid.login();
					}
					else
					{
						Facebook.instance.graphRequest("me?fields=email,id,name,picture,scores", HSingleton<YLoginMng>.I.GetMyInfoInFacebook);
					}
				}
				else
				{
					Debug.Log("인터넷이 안된다.");
					HSingleton<YLoginMng>.I.Show_Login_Button();
					HSingletonScene<HFBLoginSceneMng>.I.pProgressBarGame.SetActive(false);
				}
				break;

			
		}

        
	}

}
