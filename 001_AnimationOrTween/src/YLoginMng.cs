using UnityEngine;
using System.Collections.Generic;

using JsonFx.Json;

/// <summary>
/// Login manager on 0_Mngs: the login method and Facebook progression saved in PlayerPrefs, the
/// player's and friends' Facebook info, the login buttons, the Facebook login/bind/share/score
/// calls and cash payments.
/// </summary>
public class YLoginMng : HSingleton<YLoginMng>
{
	public LOGIN_METHOD LoginMethod = LOGIN_METHOD.E_0_NONE;
	public E_STATES SmartPhoneProgression = E_STATES.E_0_NONE;

	// Read permissions first, publish permissions after.
	public string[] sFirstPermissions = { "email", "user_friends" };
	public string[] sSecondPermissions = { "publish_actions" };

	// Bind_facebook: a guest signs in with Facebook, so the guest account is bound to it.
	// BindInGame is 1 while a guest binds from the stage select scene (YCheckingBind).
	public bool Bind_facebook = false;
	public int BindInGame = 0;

	public UISprite FacebookLoginButtonPic = null;
	public BoxCollider FacebookLoginButton = null;

	public YGInformation MyInfo = new YGInformation();
	public List<YGInformation> MyInfoList = new List<YGInformation>();
	public YGInformation[] MyFriendsInfo = new YGInformation[0];
	// The player first, then the friends who play; nInstalledFriendsCount is its count.
	public List<YGInformation> EveryPlayerInfoList = new List<YGInformation>();
	public int nInstalledFriendsCount = 0;
	// Ids sent with the friend add request: the player's user number, then new friends' Facebook ids.
	public List<string> InstalledFriendList = new List<string>();

	public YGInformation[] MyInvitableFriendsInfo = new YGInformation[0];
	public int nInvitableFriendsCount = 0;
	public bool[] InvitableFriendsClick = new bool[0];
	public int nInvitePage = 1;
	public int invitedFriendNumber = 0;

	protected YLoginMng() {}

	void Awake()
	{
		LoginMethod = (LOGIN_METHOD)PlayerPrefs.GetInt("LoginMethod");
		SmartPhoneProgression = (E_STATES)PlayerPrefs.GetInt("SmartPhoneProgression");

		FacebookManager.sessionOpenedEvent += OnSessionOpened;
		FacebookManager.loginFailedEvent += OnFacebookLoginFailed;
		FacebookManager.dialogCompletedEvent += OnDialogCompleted;
	}

	void OnDestroy()
	{
		FacebookManager.sessionOpenedEvent -= OnSessionOpened;
		FacebookManager.loginFailedEvent -= OnFacebookLoginFailed;
		FacebookManager.dialogCompletedEvent -= OnDialogCompleted;
	}

	public bool GetInternetStates()
	{
		return Application.internetReachability != NetworkReachability.NotReachable;
	}

	/// <summary>
	/// Opens the login button group (hidden by HFBLoginSceneMng at start) and enables the Facebook button.
	/// </summary>
	public void Show_Login_Button()
	{
		FacebookLoginButton.transform.parent.gameObject.SetActive(true);
		FacebookLoginButtonPic.enabled = true;
		FacebookLoginButton.enabled = true;
	}

	public void Dont_Show_Login_Button()
	{
		FacebookLoginButtonPic.enabled = false;
		FacebookLoginButton.enabled = false;
	}

	/// <summary>
	/// Each opened session moves one step: read grant -> ask publish, publish grant -> profile request.
	/// </summary>
	void OnSessionOpened()
	{
		switch (SmartPhoneProgression)
		{
			case E_STATES.E_0_NONE:
				SmartPhoneProgression = E_STATES.E_1_GETFIRSTPERMISSION;
				PlayerPrefs.SetInt("SmartPhoneProgression", (int)SmartPhoneProgression);
				FacebookAndroid.reauthorizeWithPublishPermissions(sSecondPermissions, FacebookSessionDefaultAudience.FRIENDS);
				break;
			case E_STATES.E_1_GETFIRSTPERMISSION:
				SmartPhoneProgression = E_STATES.E_2_GETSECONDPERMISSION;
				PlayerPrefs.SetInt("SmartPhoneProgression", (int)SmartPhoneProgression);
				RequestMyInfo();
				break;
			case E_STATES.E_2_GETSECONDPERMISSION:
			case E_STATES.E_3_BINDFAILED:
				RequestMyInfo();
				break;
		}
	}

	void RequestMyInfo()
	{
		// A login resumed from the title (YFacebookLoginBtn.SelectLogin) has no progress bar yet.
		if (BindInGame == 0)
		{
			Dont_Show_Login_Button();
			HSingletonScene<HFBLoginSceneMng>.I.pProgressBarGame.SetActive(true);
			HSingletonScene<HFBLoginSceneMng>.I.pProgressBarLabel.text = HSingleton<HConfigMng>.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_MESSAGE, 13);
		}
		Facebook.instance.graphRequest("me?fields=email,id,name,picture,scores", GetMyInfoInFacebook);
	}

	void OnFacebookLoginFailed(string error)
	{
		Debug.Log("Facebook login failed : " + error);
		if (BindInGame == 1)
		{
			BindInGame = 0;
			return;
		}
		Show_Login_Button();
		HSingletonScene<HFBLoginSceneMng>.I.pProgressBarGame.SetActive(false);
	}

	static YGInformation ToInformation(DFaceBookData pData)
	{
		YGInformation tInfo = new YGInformation();
		tInfo.sId = pData.id;
		tInfo.sName = pData.name;
		tInfo.e_mail = pData.email;
		if (pData.picture != null && pData.picture.data != null)
			tInfo.sUrl = pData.picture.data.url;
		if (pData.scores != null && pData.scores.data != null && pData.scores.data.Length > 0)
			tInfo.nScore = pData.scores.data[0].score;
		return tInfo;
	}

	/// <summary>
	/// Profile callback: fills MyInfo, then binds (in game) or asks for the friends and logs in.
	/// </summary>
	public void GetMyInfoInFacebook(string error, object result)
	{
		if (error != null)
		{
			OnFacebookLoginFailed(error);
			return;
		}

		MyInfo = ToInformation(JsonReader.Deserialize<DFaceBookData>((string)result));
		MyInfoList.Clear();
		MyInfoList.Add(MyInfo);
		HSingleton<HMng>.I.sFbId = MyInfo.sId;

		if (BindInGame == 1)
		{
			Bind_facebook = true;
			BindFacebookAccount();
			return;
		}

		LoginMethod = LOGIN_METHOD.E_1_FACEBOOK;
		PlayerPrefs.SetInt("LoginMethod", (int)LoginMethod);
		Facebook.instance.graphRequest("me/friends?fields=id,name,picture,scores", GetFriendsInfo);
	}

	void GetFriendsInfo(string error, object result)
	{
		if (error == null)
		{
			DFaceBookFriendData pFriends = JsonReader.Deserialize<DFaceBookFriendData>((string)result);
			MyFriendsInfo = new YGInformation[pFriends.data.Length];
			for (int i = 0; i < pFriends.data.Length; i++)
				MyFriendsInfo[i] = ToInformation(pFriends.data[i]);
		}
		else
			Debug.Log("Facebook friends failed : " + error);

		// The same objects are in both lists, so scores set on MyInfo/MyFriendsInfo show in the ranking.
		EveryPlayerInfoList.Clear();
		EveryPlayerInfoList.Add(MyInfo);
		EveryPlayerInfoList.AddRange(MyFriendsInfo);
		nInstalledFriendsCount = EveryPlayerInfoList.Count;
		// With the world ranking's flag, opens the ranking popup on the first stage select.
		HSingleton<HMng>.I.bTempAskRankingFirstTimeFromFB = false;

		Facebook.instance.graphRequest("me/invitable_friends", GetInvitable_friends);
		AfterGettingFriendsInfo();
	}

	/// <summary>
	/// Invitable friends callback; on failure the list stays empty and the invite button offers a retry.
	/// </summary>
	public void GetInvitable_friends(string error, object result)
	{
		if (error != null)
		{
			Debug.Log("Facebook invitable friends failed : " + error);
			return;
		}

		DFaceBookFriendData pFriends = JsonReader.Deserialize<DFaceBookFriendData>((string)result);
		MyInvitableFriendsInfo = new YGInformation[pFriends.data.Length];
		for (int i = 0; i < pFriends.data.Length; i++)
			MyInvitableFriendsInfo[i] = ToInformation(pFriends.data[i]);
		nInvitableFriendsCount = MyInvitableFriendsInfo.Length;
		InvitableFriendsClick = new bool[nInvitableFriendsCount];
		nInvitePage = 1;
	}

	/// <summary>
	/// Logs in to the game server with the chosen method; the device id is the guest id.
	/// </summary>
	public void AfterGettingFriendsInfo()
	{
		HSingleton<HMng>.I.sMbId = HSingleton<HMng>.I.GetDeviceId();
		HSingleton<HEtcMng>.I.InitWebNetwork();

		switch (LoginMethod)
		{
			case LOGIN_METHOD.E_1_FACEBOOK:
				HSingleton<HEtcMng>.I.AccountRequest.SendLogin(HSingleton<HMng>.I.sFbId);
				break;
			case LOGIN_METHOD.E_2_GUEST:
				HSingleton<HEtcMng>.I.AccountRequest.GuestSendLogin(HSingleton<HMng>.I.sMbId);
				break;
		}
	}

	// A guest login or registration goes on with the same loading chain as a Facebook login.
	void OnGuestLoginOK()
	{
		HSingletonScene<HFBLoginSceneMng>.I.SendMessage("OnLoginOK");
	}

	void OnGuestLoginFail()
	{
		HSingleton<HEtcMng>.I.AccountRequest.GuestSendRegister(HSingleton<HMng>.I.sMbId);
	}

	void OnGuestRegisterSuccess()
	{
		HSingletonScene<HFBLoginSceneMng>.I.SendMessage("OnLoginOK");
	}

	void OnGuestRegisterFail(int nErrorNum)
	{
		Debug.Log("Guest register failed : " + nErrorNum);
		Show_Login_Button();
		HSingletonScene<HFBLoginSceneMng>.I.pProgressBarGame.SetActive(false);
	}

	/// <summary>
	/// Binds the device's guest account to the Facebook account, when a guest signed in with Facebook.
	/// </summary>
	public void BindFacebookAccount()
	{
		if (Bind_facebook == false)
			return;

		HSingleton<HEtcMng>.I.AccountRequest.GuestBindFacebook(HSingleton<HMng>.I.sMbId, MyInfo.sId, MyInfo.sName, MyInfo.e_mail);
	}

	/// <summary>
	/// A bind from the stage select scene makes the player a Facebook player and logs in again from
	/// the login scene, which loads the friends.
	/// </summary>
	void OnFacebookBindSuccess()
	{
		Bind_facebook = false;
		if (BindInGame == 1)
		{
			BindInGame = 0;
			LoginMethod = LOGIN_METHOD.E_1_FACEBOOK;
			PlayerPrefs.SetInt("LoginMethod", (int)LoginMethod);
			HSingleton<HEtcMng>.I.LoadLevelAsync("2_FBLoginScene");
		}
	}

	void OnFacebookBindFail()
	{
		E_H_RESOURCELOAD eLoad = (BindInGame == 1) ? E_H_RESOURCELOAD.E_3_StageSelectScene : E_H_RESOURCELOAD.E_2_FBLoginScene;
		BindInGame = 0;
		HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset", eLoad, "YBindFailed", string.Empty, string.Empty);
	}

	/// <summary>
	/// A sent app request is reported to the game server, which counts the player's invites.
	/// </summary>
	void OnDialogCompleted(Dictionary<string, string> dicResult)
	{
		if (dicResult.ContainsKey("to"))
			HSingleton<HEtcMng>.I.UserRequest.SendFriendInvite(HSingleton<HMng>.I.UserTable.user.ToString(), dicResult["to"]);
	}

	public void SaveScore(int nScore)
	{
		Dictionary<string, object> dicParam = new Dictionary<string, object>();
		dicParam.Add("score", nScore);
		Facebook.instance.graphRequest("me/scores", "POST", dicParam, OnFacebookPosted);
	}

	public void Share(byte[] SharePicBytes)
	{
		Dictionary<string, object> dicParam = new Dictionary<string, object>();
		dicParam.Add("picture", SharePicBytes);
		dicParam.Add("message", MyInfo.sName);
		Facebook.instance.graphRequest("me/photos", "POST", dicParam, OnFacebookPosted);
	}

	void OnFacebookPosted(string error, object result)
	{
		Debug.Log("Facebook post : " + (error ?? result));
	}

	/// <summary>
	/// Cash purchase through the phone's billing plugin. Only a paid answer sends the cash buy
	/// request matching the product's intention; off the phone the plugin answers unpaid.
	/// </summary>
	public void SetMoney(int nProductNum, int nCurrency)
	{
		HSingleton<HMng>.I.sLastBuyCurrency = nCurrency.ToString();

		bool bPaid = HMng.Pandaria.CallStatic<bool>("Payment", HMng.AJObject, nProductNum, nCurrency);
		if (bPaid == false)
		{
			Debug.Log("Payment not made : " + nProductNum);
			return;
		}

		string sUser = HSingleton<HMng>.I.UserTable.user.ToString();
		int nKey = HSingleton<HMng>.I.GetIntentionKeyCalc(nProductNum);
		if (nKey == HSingleton<DValueTableMng>.I.GetIntentionInfo(E_D_INTENTION_INFO.E_D_INTENTION_CHARACTER))
			HSingleton<HEtcMng>.I.ShopRequest.SendCharacterBuyCash(sUser);
		else if (nKey == HSingleton<DValueTableMng>.I.GetIntentionInfo(E_D_INTENTION_INFO.E_D_INTENTION_DIAMOND))
			HSingleton<HEtcMng>.I.ShopRequest.SendGemBuy(sUser);
		else if (nKey == HSingleton<DValueTableMng>.I.GetIntentionInfo(E_D_INTENTION_INFO.E_D_INTENTION_HEART))
			HSingleton<HEtcMng>.I.ShopRequest.SendHeartBuyCash(sUser);
		else if (nKey == HSingleton<DValueTableMng>.I.GetIntentionInfo(E_D_INTENTION_INFO.E_D_INTENTION_PROMOTION))
			HSingleton<HEtcMng>.I.ShopRequest.SendPromotion(sUser);
		else if (nKey == HSingleton<DValueTableMng>.I.GetIntentionInfo(E_D_INTENTION_INFO.E_D_INTENTION_STAGELOCK))
			HSingleton<HEtcMng>.I.ShopRequest.SendStageLockBuyCash(sUser);
	}
}
