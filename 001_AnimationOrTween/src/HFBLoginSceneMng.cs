/*
 * Drives the login scene and its loading sequence. After a login or registration callback,
 * RequestInfoData starts a chain of server requests in which each success handler raises fTempLerp
 * by 1/6 and sends the next request. The order is info, shop, user info, world ranking, friend
 * info, then friend add. Fail and error handlers do not advance the chain, so the bar stops at its
 * last value. At 6/6, TouchScreenToStart runs one second later and sets bOver, which shrinks the
 * bar and shows the touch prompt. That prompt calls SceneChangeInvoke to load the stage select
 * scene.
 */
using UnityEngine;
using System.Collections.Generic;

using JsonFx.Json;

/// <summary>
/// Scene singleton; other components reach it through HSingletonScene&lt;HFBLoginSceneMng&gt;.I.
/// </summary>
public class HFBLoginSceneMng : HSingletonScene<HFBLoginSceneMng>
{
	public GameObject pProgressBarGame = null;
	public UISprite pProgressBarSprite = null;
	public UILabel pProgressBarLabel = null;
    public GameObject pTouchScreenToStart_Game = null;

	/// <summary>
	/// Target fill for the progress bar, raised in sixths by the request chain.
	/// </summary>
	float fTempLerp = 0.0f;
	/// <summary>
	/// Set once loading has finished; switches Update from filling the bar to shrinking it.
	/// </summary>
	bool bOver = false;

	protected HFBLoginSceneMng () {}

	/// <summary>
	/// Previous-scene prefabs are destroyed before the scene states are registered, keyed by class
	/// name from GetClassName.
	/// </summary>
	void Awake()
	{
        //씬이 로드될때, 이전 씬에 있던 프리팹들은 더 이상 사용할 수 없기 때문에 삭제해준다. (따로 프리팹 매니져를 사용하지 않는 경우에는 적용되지 않는다)
        HSingleton<HPrefabMng>.I.DestroyPrefabs();
        cSceneList = new Dictionary<string, HState>();
        for (int i = 0; i < SceneList.Count; i++)
            cSceneList.Add(GetClassName(SceneList[i].ToString()), SceneList[i]);
	}
	
	void Start ()
	{
		pProgressBarGame.SetActive(false);
        pTouchScreenToStart_Game.SetActive(false);
		ChangeScene("HTitleScene");
        // GameObject.Find only returns active objects, so an active object named LoginBtnGroup
        // must exist when this runs.
        GameObject.Find("LoginBtnGroup").SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if( (Application.platform == RuntimePlatform.Android) && (Input.GetKey(KeyCode.Escape)) )
			Application.Quit();

		// The bar is animated only while pProgressBarGame is active in the hierarchy.
		if( pProgressBarGame.activeInHierarchy == false )
			return;
		
		if( bOver == false )
			pProgressBarSprite.fillAmount = Mathf.Lerp( pProgressBarSprite.fillAmount, fTempLerp, 0.3f );
		else
		{
			// The step depends on frame time. At 60 fps, 10 × 1/60 moves about a sixth of the
			// remaining scale per frame.
			pProgressBarGame.transform.localScale	= Vector3.Lerp( pProgressBarGame.transform.localScale
																	, new Vector3(0.0f, 0.0f, 0.0f)
																	, 10.0f * Time.deltaTime);

			// Lerp never reaches zero exactly, so 0.02 serves as the end point for swapping in the
			// touch prompt.
			if( pProgressBarGame.transform.localScale.x <= 0.02f )
			{
                pTouchScreenToStart_Game.SetActive(true);
                pProgressBarGame.SetActive(false);
			}
		}
	}

	void OnDestroy()
	{
        cSceneList.Clear();
        cSceneList = null;
	}

	/// <summary>
	/// Entry point of the loading chain, shared by OnLoginOK and OnRegisterSuccess.
	/// </summary>
	void RequestInfoData()
	{
		//프로그래스바 로드 퍼센트 계산 : 1/6
		fTempLerp = 1.0f/6.0f;
		pProgressBarLabel.text	= HSingleton<HConfigMng>.I.GetMultiLanguageText( E_H_MULTILANGUAGE_KIND.E_MESSAGE, 14 );
        HSingleton<HEtcMng>.I.InfoRequest.SendInfoAll(HSingleton<HMng>.I.UserTable.user.ToString());
	}
	
	void OnLoginOK()
	{
		RequestInfoData();
		
		Dictionary<string, string> tJson = new Dictionary<string, string>();
        tJson.Add("user", HSingleton<HMng>.I.UserTable.user.ToString());
		tJson.Add("id", HSingleton<HMng>.I.sFbId); //페북은 페북 id로 로그 전송
        HSingleton<HEtcMng>.I.LogRequest.SendLog("1", "login", HSingleton<HMng>.I.UserTable.user.ToString(), HSingleton<HMng>.I.sFbId, JsonWriter.Serialize(tJson) );
	}

    /// <summary>
    /// A failed login falls back to registering with the id, name and e-mail from MyInfo. The error
    /// number is logged with event "4".
    /// </summary>
    void OnLoginFail(int nErrorNum)
    {
        //로긴에 실패해서 아이디와 닉네임으로 계정을 만들자
        YGInformation tInfo = new YGInformation();
        tInfo = HSingleton<YLoginMng>.I.MyInfo;
        HSingleton<HEtcMng>.I.AccountRequest.SendRegister(tInfo.sId, tInfo.sName, tInfo.e_mail);
		
		Dictionary<string, string> tJson = new Dictionary<string, string>();
        tJson.Add("user", HSingleton<HMng>.I.UserTable.user.ToString());
		tJson.Add("id", HSingleton<HMng>.I.sFbId); //페북은 페북 id로 로그 전송
		tJson.Add( "msg", nErrorNum.ToString() );
        HSingleton<HEtcMng>.I.LogRequest.SendLog("4", "login", HSingleton<HMng>.I.UserTable.user.ToString(), HSingleton<HMng>.I.sFbId, JsonWriter.Serialize(tJson));
    }

    void OnLoginError()
    {

    }
	
	/// <summary>
	/// After binding, the loading chain runs exactly as after a normal login.
	/// </summary>
	void OnRegisterSuccess()
	{
		/********** 최초 등록했다면, 페이스북으로 로긴했어도, 이메일로 로긴할 수 있도록 바인딩해준다 **********/
		HSingleton<YLoginMng>.I.BindFacebookAccount();
		//로긴에 성공해서 계정 정보를 요청한다.
		RequestInfoData();
		
		Dictionary<string, string> tJson = new Dictionary<string, string>();
        tJson.Add("user", HSingleton<HMng>.I.UserTable.user.ToString());
		tJson.Add("id", HSingleton<HMng>.I.sFbId); //페북은 페북 id로 로그 전송
        HSingleton<HEtcMng>.I.LogRequest.SendLog("1", "register", HSingleton<HMng>.I.UserTable.user.ToString(), HSingleton<HMng>.I.sFbId, JsonWriter.Serialize(tJson));
	}
	
	/// <summary>
	/// Only error -1 reloads the login scene; every other code is just logged.
	/// </summary>
	void OnRegisterFail(int nErrorNum)
	{
		//페이스북으로 로긴에 실패하면 이메일 로긴창으로...
		switch( nErrorNum )
		{
		case -1:
			HSingleton<HEtcMng>.I.LoadLevelAsync("2_FBLoginScene");
			break;
		}
		
		Dictionary<string, string> tJson = new Dictionary<string, string>();
        tJson.Add("user", HSingleton<HMng>.I.UserTable.user.ToString());
		tJson.Add("id", HSingleton<HMng>.I.sFbId); //페북은 페북 id로 로그 전송
		tJson.Add( "msg", nErrorNum.ToString() );
        HSingleton<HEtcMng>.I.LogRequest.SendLog("4", "register", HSingleton<HMng>.I.UserTable.user.ToString(), HSingleton<HMng>.I.sFbId, JsonWriter.Serialize(tJson));
	}

    void OnRegisterError()
    {
    }

    /// <summary>
    /// Each success handler sets the next fraction and sends the following request, so they must
    /// fire in this order.
    /// </summary>
    void OnInfoAllSuccess()
    {
        fTempLerp = 2.0f / 6.0f;
        HSingleton<HEtcMng>.I.InfoRequest.SendInfoShop(HSingleton<HMng>.I.UserTable.user.ToString());
    }

    void OnInfoAllFail()
    {
    }

    void OnInfoAllError()
    {
    }

    void OnInfoShopSuccess()
    {
        fTempLerp = 3.0f / 6.0f;
        pProgressBarLabel.text = HSingleton<HConfigMng>.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_MESSAGE, 16);
        HSingleton<HEtcMng>.I.UserRequest.SendUserInfo(HSingleton<HMng>.I.UserTable.user.ToString());
    }

    void OnInfoShopFail()
    {
    }

    void OnInfoShopError()
    {
    }

    void OnUserInfoSuccess()
    {
        fTempLerp = 4.0f / 6.0f;
        HSingleton<HEtcMng>.I.UserRequest.WorldRanking(HSingleton<HMng>.I.UserTable.user.ToString());
        pProgressBarLabel.text = HSingleton<HConfigMng>.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_MESSAGE, 20);
    }

    void OnUserInfoFail()
    {
    }

    void OnUserInfoError()
    {
    }

    void OnWorldInfoSuccess()
    {
        fTempLerp = 5.0f / 6.0f;
        HSingleton<HEtcMng>.I.UserRequest.SendFriendInfo(HSingleton<HMng>.I.UserTable.user.ToString());
        pProgressBarLabel.text = HSingleton<HConfigMng>.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_MESSAGE, 21);
    }

    void OnWorldInfoFail()
    {
    }

    /// <summary>
    /// Builds InstalledFriendList with the player's own id first, then each MyFriendsInfo id not
    /// already matched by friendfbid in FriendData. For example, friends A, B and C with B already
    /// stored give [self, A, C].
    /// </summary>
    void OnFriendInfoSuccess()
    {
        HSingleton<YLoginMng>.I.InstalledFriendList.Clear();
        //나 자신의 ID 추가
        HSingleton<YLoginMng>.I.InstalledFriendList.Add(HSingleton<HMng>.I.UserTable.user.ToString());

        bool TempChk = true;
        if (HSingleton<YLoginMng>.I.MyFriendsInfo != null)
        {
            if (HSingleton<YLoginMng>.I.MyFriendsInfo.Length > 0)
            {
                //친구 정보 목록 중, 나에게 기존 정보가 있는지. 있다면 제외
                for (int i = 0; i < HSingleton<YLoginMng>.I.MyFriendsInfo.Length; ++i)
                {
                    //들어와 있는 친구정보를 찾는다
                    for (int IntLoop = 0; IntLoop < HSingleton<HMng>.I.UserTable.FriendData.Count; ++IntLoop)
                    {
                        if (HSingleton<YLoginMng>.I.MyFriendsInfo[i].sId == HSingleton<HMng>.I.UserTable.FriendData[IntLoop].friendfbid)
                        {
                            TempChk = false;
                            break;
                        }
                    }

                    if (TempChk == true)
                    {
                        HSingleton<YLoginMng>.I.InstalledFriendList.Add(HSingleton<YLoginMng>.I.MyFriendsInfo[i].sId);
                    }
                    else
                    {
                        // The flag is reset so the next friend starts unmatched.
                        TempChk = true;
                        continue;
                    }
                }
            }
        }

        // A count above 1 means at least one new friend. Otherwise the server call is skipped and
        // the chain goes straight to the final step.
        if (HSingleton<YLoginMng>.I.InstalledFriendList.Count > 1)
            HSingleton<HEtcMng>.I.UserRequest.SendFriendAdd();
        else
            OnFriendAddSuccess();
    }

    void OnFriendInfoFail()
    {
        Debug.Log("Fail");
    }

    void OnFriendAddSuccess()
    {
        fTempLerp = 6.0f/6.0f;
        pProgressBarLabel.text = HSingleton<HConfigMng>.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_MESSAGE, 15);
        // Waits one second at full bar before TouchScreenToStart sets bOver.
        Invoke( "TouchScreenToStart", 1.0f );
    }

    void OnFriendAddFail()
    {
        Debug.Log( "친구 정보 추가 실패" );
    }
	
	void TouchScreenToStart()
	{
		bOver = true;
	}

    /// <summary>
    /// Called by the touch prompt. It shows a loading prefab, then loads the stage select scene one
    /// second later.
    /// </summary>
    public void SceneChangeInvoke()
    {
        HSingleton<HPrefabMng>.I.CreateLoadingPrefab(true, true, "PopupOffset");
        Invoke("SceneChange", 1.0f);
    }

    void SceneChange()
    {
        HSingleton<HEtcMng>.I.LoadLevelAsync("3_StageSelectScene");
    }
}
