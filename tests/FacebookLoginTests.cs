using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using JsonFx.Json;
using TowerCommon;
using UnityEngine;
using Xunit;

// Facebook login through the server stand-in to stage select, and the reply rules it rests on: the P*Response
// handlers' server check, version, overlap and fail counts, and DNetworkMng's errors, resend and retries.
public class FacebookLoginTests : IDisposable
{
	public FacebookLoginTests()
	{
		Facebook.pProfile = new FacebookProfile();
		FacebookAndroid.sLoginError = null;
		FacebookAndroid.logout();
	}

	public void Dispose()
	{
		Facebook.pProfile = new FacebookProfile();
		FacebookAndroid.sLoginError = null;
		FacebookAndroid.logout();
	}

	[Fact]
	public void FacebookLoginRegistersANewPlayerAndLoadsItsDataToStageSelect()
	{
		string sServer = TestGame.StartServer();
		TestGame.BootToLogin(sServer);

		Player.Click("YFacebookLoginBtn");
		Player.Frames(200);
		Player.Click("MTouchScreenToStart");
		Player.Frames(60);

		Assert.Equal("3_StageSelectScene", Application.loadedLevelName);
		HMng pMng = HSingleton<HMng>.I;
		Assert.False(pMng.bIsGuestMode);
		Assert.Equal(LOGIN_METHOD.E_1_FACEBOOK, HSingleton<YLoginMng>.I.LoginMethod);
		Assert.Equal("100000000000001", pMng.sFbId);
		// The server's three players come first: the new one is number 4, with its first character and five hearts.
		Assert.Equal(4, pMng.UserTable.user);
		Assert.Equal(100, pMng.UserTable.character);
		Assert.Equal(5, pMng.UserTable.heart);
		// The profile's two friends play, so friend add made them friends.
		Assert.Equal(new[] { "100000000000002", "100000000000003" }, pMng.UserTable.FriendData.ConvertAll(f => f.friendfbid).ToArray());
		Assert.True(pMng.WorldRankingInfoList.Count >= 3);
	}

	[Fact]
	public void AKnownPlayerLogsInWithoutRegisteringAndAGuestBindsToFacebook()
	{
		string sServer = TestGame.StartServer();
		// The stand-in's profile is one of the server's players: login answers OK.
		Facebook.pProfile.pMe = Facebook.pProfile.pFriends[0];
		Facebook.pProfile.pFriends.RemoveAt(0);
		TestGame.BootToLogin(sServer);
		Player.Click("YFacebookLoginBtn");
		Player.Frames(200);
		Assert.Equal(1, HSingleton<HMng>.I.UserTable.user);
		Assert.Equal(24, HSingleton<HMng>.I.UserTable.stage);

		// A guest binds from stage select; the login scene then logs the bound account in.
		Facebook.pProfile = new FacebookProfile();
		FacebookAndroid.logout();
		TestGame.BootToLogin(sServer);
		Player.Click("YGuestModeLoginBtn");
		Player.Frames(200);
		Player.Click("MTouchScreenToStart");
		Player.Frames(60);
		long nGuest = HSingleton<HMng>.I.UserTable.user;
		Player.Click("RankingBtn");
		Player.Click("YBindBtn");
		Player.Frames(200);
		Assert.Equal("2_FBLoginScene", Application.loadedLevelName);
		Assert.Equal(LOGIN_METHOD.E_1_FACEBOOK, HSingleton<YLoginMng>.I.LoginMethod);
		Assert.Equal(nGuest, HSingleton<HMng>.I.UserTable.user);
		Assert.Equal(2, HSingleton<HMng>.I.UserTable.FriendData.Count);
	}

	[Fact]
	public void AFailedBindShowsItsPopupWhoseButtonMakesThePlayerAGuestAgain()
	{
		string sServer = TestGame.StartServer();
		TestGame.BootToLogin(sServer);
		Player.Click("YGuestModeLoginBtn");
		Player.Frames(200);
		Player.Click("MTouchScreenToStart");
		Player.Frames(60);
		// Another player already has this Facebook id.
		Facebook.pProfile.pMe = Facebook.pProfile.pFriends[0];
		Player.Click("RankingBtn");
		Player.Click("YBindBtn");
		Player.Frames(5);

		Assert.NotNull(GameObject.Find("YBindFailed(Clone)"));
		Player.Click("YBindFailedOkBtn");
		Player.Frames(5);
		Assert.Equal("2_FBLoginScene", Application.loadedLevelName);
		Assert.Equal(LOGIN_METHOD.E_0_NONE, HSingleton<YLoginMng>.I.LoginMethod);
		Assert.Equal((int)E_STATES.E_3_BINDFAILED, PlayerPrefs.GetInt("SmartPhoneProgression"));
	}

	[Fact]
	public void ServerCheckAndVersionRepliesStopTheLoginWithTheirPopups()
	{
		Receiver pReceiver = BootWithReceiver();

		PAccountResponse.ReceiveOnLogin(Reply("<servercheck><ret>2</ret><retmsg>closed for repairs</retmsg></servercheck>" + InfoNode(7)));
		Assert.Empty(pReceiver.MessageList);
		Assert.Equal("closed for repairs", Popup().Warning1Label.text);
		Player.Click("DQuitApplicationBtn");
		Assert.True(EngineLoop.QuitRequested);

		pReceiver = BootWithReceiver();
		PAccountResponse.ReceiveOnLogin(Reply("<version><ret>0</ret><store>market://details?id=game</store></version>" + InfoNode(7)));
		Assert.Empty(pReceiver.MessageList);
		Assert.Equal("market://details?id=game", HSingleton<HMng>.I.sStoreUrl);
		Assert.NotNull(Popup().OkBtnGame.GetComponent<DGotoStoreBtn>());
	}

	[Fact]
	public void AnOverlapReachesHMngWhosePopupGoesBackToLogin()
	{
		Receiver pReceiver = BootWithReceiver();

		PUserResponse.ReceiveFriendInfo(Reply("<overlap><ret>-5</ret></overlap><friend><ret>1</ret><fbid>1</fbid><goldstage>0</goldstage><mission>0</mission><object>0</object><stage>0</stage></friend>"));

		Assert.Equal(new[] { "OnOverlapAccess" }, pReceiver.MessageList.ToArray());
		Assert.NotNull(Popup().OkBtnGame.GetComponent<DGotoLoginSceneBtn>());
		Assert.False(Popup().CancelBtnGame.activeSelf);
	}

	[Fact]
	public void EveryCountedNodeMustSucceedOrTheFailReceiverGetsTheLastReason()
	{
		Receiver pReceiver = BootWithReceiver();

		PAccountResponse.ReceiveOnLogin(Reply(InfoNode(7)));
		Assert.Equal(7, HSingleton<HMng>.I.UserTable.user);
		PAccountResponse.ReceiveOnLogin(Reply(InfoNode(7) + "<info><ret>-3</ret><retmsg>banned</retmsg></info>"));
		// Register counts the passing servercheck too; friend add counts a friend who doesn't play (-2) as done.
		PAccountResponse.ReceiveRegister(Reply("<servercheck><ret>1</ret><servermsg>ok</servermsg></servercheck><info><ret>-1</ret><retmsg>taken</retmsg></info>"));
		PUserResponse.ReceiveFriendAdd(Reply("<friend><ret>-2</ret><retmsg>not a player</retmsg></friend>"));
		PUserResponse.ReceiveFriendAdd(Reply("<friend><ret>-1</ret><retmsg>no such user</retmsg></friend>"));

		Assert.Equal(new[] { "OnLoginOK", "OnLoginFail -3", "OnRegisterFail -1", "OnFriendAddSuccess", "OnFriendAddFail" }, pReceiver.MessageList.ToArray());
	}

	[Fact]
	public void ANetworkErrorOffersResendOrLoginAndLogsGetNoAnswer()
	{
		// Nothing listens at this port: every post ends in a network error.
		TestGame.BootToLogin("http://127.0.0.1:" + FreePort() + "/game/");
		HSingleton<HEtcMng>.I.InitWebNetwork();
		HSingleton<HEtcMng>.I.LogRequest.SendLog("1", "login", "1", "1", "{}");
		Player.Frames(5);
		Assert.Null(GameObject.Find("DMessagePopupPrefab(Clone)"));

		Player.Click("YGuestModeLoginBtn");
		Player.Frames(5);
		Assert.NotNull(Popup().OkBtnGame.GetComponent<DResendBtn>());
		// Resend posts again, fails again and asks again.
		Player.Click("DResendBtn");
		Player.Frames(5);
		Assert.NotNull(Popup().CancelBtnGame.GetComponent<DGotoLoginSceneBtn>());
		Player.Click("DGotoLoginSceneBtn");
		Player.Frames(5);
		Assert.Equal("2_FBLoginScene", Application.loadedLevelName);
		Assert.Null(GameObject.Find("DMessagePopupPrefab(Clone)"));
	}

	[Fact]
	public void AStalledRequestIsPostedAgainThreeTimesWithItsOwnPathAndData()
	{
		// A server that takes each request and never answers.
		TcpListener pListener = new TcpListener(IPAddress.Loopback, 0);
		pListener.Start();
		List<Socket> SocketList = new List<Socket>();
		List<string> RequestList = new List<string>();
		try
		{
			TestGame.BootToLogin("http://127.0.0.1:" + ((IPEndPoint)pListener.LocalEndpoint).Port + "/game/");
			// The click as the player gives it, without its frame, which would wait for the answer.
			GameObject.Find("YGuestModeLoginBtn").SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
			// Four timeouts of 50 waits of 0.1 s each, with a second between them; frames don't wait here.
			for (int i = 0; i < 1000; i++)
			{
				EngineLoop.RunFrame();
				while (pListener.Pending())
					SocketList.Add(pListener.AcceptSocket());
			}
			System.Threading.Thread.Sleep(200);
			while (pListener.Pending())
				SocketList.Add(pListener.AcceptSocket());
			foreach (Socket pSocket in SocketList)
				RequestList.Add(ReadRequest(pSocket));
		}
		finally
		{
			foreach (Socket pSocket in SocketList)
				pSocket.Close();
			pListener.Stop();
		}

		Assert.Equal(4, RequestList.Count);
		foreach (string sRequest in RequestList)
		{
			Assert.StartsWith("POST /game/account/account_guest_login.php?temRand=", sRequest);
			Assert.Equal(Body(RequestList[0]), Body(sRequest));
		}
		Assert.NotEqual(string.Empty, Body(RequestList[0]));
		// After the last retry the request gives up with its error.
		Assert.NotNull(Popup().OkBtnGame.GetComponent<DErrorOkBtn>());
	}

	[Fact]
	public void ARetryPostsTheLatestDataOfItsPathAndItsAnswerIsTheOneTheRequestGets()
	{
		string sServer = TestGame.StartServer();
		// Posts 2 and 4 are taken and never answered; the others are handed on to the server.
		TcpListener pListener = new TcpListener(IPAddress.Loopback, 0);
		pListener.Start();
		List<Socket> StalledList = new List<Socket>();
		List<string> RequestList = new List<string>();
		Action<int> Serve = nFrames =>
		{
			for (int i = 0; i < nFrames; i++)
			{
				EngineLoop.RunFrame();
				System.Threading.Thread.Sleep(1);
				while (pListener.Pending())
				{
					Socket pSocket = pListener.AcceptSocket();
					RequestList.Add(ReadRequest(pSocket));
					if (RequestList.Count == 2 || RequestList.Count == 4)
						StalledList.Add(pSocket);
					else
						Forward(pSocket, RequestList[RequestList.Count - 1], sServer);
				}
			}
		};
		try
		{
			TestGame.BootToLogin("http://127.0.0.1:" + ((IPEndPoint)pListener.LocalEndpoint).Port + "/game/");
			HSingleton<HEtcMng>.I.InitWebNetwork();
			// A log answered, then one to the same path that stalls: its retry posts its own data.
			HSingleton<HEtcMng>.I.LogRequest.SendLog("1", "first", "1", "1", "{}");
			Serve(10);
			HSingleton<HEtcMng>.I.LogRequest.SendLog("1", "second", "1", "1", "{}");
			Serve(300);
			Assert.Equal(3, RequestList.Count);
			Assert.Equal(Body(RequestList[1]), Body(RequestList[2]));
			Assert.NotEqual(Body(RequestList[0]), Body(RequestList[2]));

			// A guest login whose post stalls.
			GameObject.Find("YGuestModeLoginBtn").SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
			Serve(500);
			Assert.StartsWith("POST /game/account/account_guest_login.php?temRand=", RequestList[4]);
			// The new guest's login answer, from the retry, goes on to its register.
			Assert.Contains(RequestList, sRequest => sRequest.StartsWith("POST /game/account/account_guest_register.php?temRand="));
		}
		finally
		{
			foreach (Socket pSocket in StalledList)
				pSocket.Close();
			pListener.Stop();
		}
	}

	//=============================================
	//                 helpers
	//=============================================

	// Keeps every message a reply handler sends, with its argument.
	class Receiver : MonoBehaviour
	{
		public List<string> MessageList = new List<string>();

		void OnLoginOK() { MessageList.Add("OnLoginOK"); }
		void OnLoginFail(int n) { MessageList.Add("OnLoginFail " + n); }
		void OnRegisterSuccess() { MessageList.Add("OnRegisterSuccess"); }
		void OnRegisterFail(int n) { MessageList.Add("OnRegisterFail " + n); }
		void OnFriendAddSuccess() { MessageList.Add("OnFriendAddSuccess"); }
		void OnFriendAddFail() { MessageList.Add("OnFriendAddFail"); }
		void OnOverlapAccess() { MessageList.Add("OnOverlapAccess"); }
	}

	// The login scene with a server for the logs, the requests ready, and a receiver of the replies' messages.
	static Receiver BootWithReceiver()
	{
		TestGame.BootToLogin(TestGame.StartServer());
		HSingleton<HEtcMng>.I.InitWebNetwork();
		if (HSingleton<HMng>.I.UserTable == null)
			HSingleton<HMng>.I.UserTable = new PTypes_User();
		return new GameObject("Receiver").AddComponent<Receiver>();
	}

	static DMessagePopupPrefab Popup()
	{
		return GameObject.Find("DMessagePopupPrefab(Clone)").GetComponent<DMessagePopupPrefab>();
	}

	static string InfoNode(int nUser)
	{
		return "<info><ret>" + nUser + "</ret><retmsg>ok</retmsg><token>tk" + nUser.ToString("D6") + "</token><token2>" + (4096 + nUser) + "</token2></info>";
	}

	// A reply as the server sends it: the JSON string of the AES-encrypted XML, space padded to the block.
	static string Reply(string sNodes)
	{
		string sXml = "<server>" + sNodes + "</server>";
		sXml += new string(' ', (16 - Encoding.UTF8.GetByteCount(sXml) % 16) % 16);
		return JsonWriter.Serialize(HSingleton<DSharePrefMng>.I.AES_encrypt(new RawXml { sXml = sXml }));
	}

	// Written as it stands, so AES_encrypt's JSON step leaves the XML as it is.
	[JsonConverter(typeof(RawXmlConverter))]
	class RawXml
	{
		public string sXml;
	}

	class RawXmlConverter : JsonConverter<RawXml>
	{
		public override RawXml Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options) { throw new NotSupportedException(); }
		public override void Write(Utf8JsonWriter writer, RawXml value, JsonSerializerOptions options) { writer.WriteRawValue(value.sXml, true); }
	}

	static int FreePort()
	{
		TcpListener pProbe = new TcpListener(IPAddress.Loopback, 0);
		pProbe.Start();
		int nPort = ((IPEndPoint)pProbe.LocalEndpoint).Port;
		pProbe.Stop();
		return nPort;
	}

	// The request line and headers, then the body as far as Content-Length says.
	static string ReadRequest(Socket pSocket)
	{
		pSocket.ReceiveTimeout = 2000;
		StringBuilder sBuilder = new StringBuilder();
		byte[] arrBuffer = new byte[8192];
		while (true)
		{
			string sText = sBuilder.ToString();
			int nHead = sText.IndexOf("\r\n\r\n");
			if (nHead >= 0)
			{
				int nLengthAt = sText.IndexOf("Content-Length: ", StringComparison.OrdinalIgnoreCase);
				int nLength = nLengthAt < 0 ? 0 : int.Parse(sText.Substring(nLengthAt + 16, sText.IndexOf("\r\n", nLengthAt) - nLengthAt - 16));
				if (sText.Length - nHead - 4 >= nLength)
					return sText;
			}
			int nRead = pSocket.Receive(arrBuffer);
			if (nRead == 0)
				return sText;
			sBuilder.Append(Encoding.UTF8.GetString(arrBuffer, 0, nRead));
		}
	}

	// Posts the request to the server and writes its answer back.
	static void Forward(Socket pSocket, string sRequest, string sServer)
	{
		using (HttpClient pClient = new HttpClient())
		{
			string sPath = sRequest.Split(' ')[1].Substring("/game/".Length);
			byte[] arrAnswer = pClient.PostAsync(sServer + sPath, new StringContent(Body(sRequest))).Result.Content.ReadAsByteArrayAsync().Result;
			pSocket.Send(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + arrAnswer.Length + "\r\nConnection: close\r\n\r\n"));
			pSocket.Send(arrAnswer);
		}
		pSocket.Close();
	}

	static string Body(string sRequest)
	{
		return sRequest.Substring(sRequest.IndexOf("\r\n\r\n") + 4);
	}
}
