/*
 * Builds and sends one server request per method: each Send method fills a local string map with
 * the caller's user and, for most calls, the device id from HMng.GetDeviceId and the stored sFbId,
 * passes it through AES_encrypt, and hands the result to DNetworkMng.SendData. Each call names a
 * script path, an event name and the matching PUserResponse handler. The methods share no state of
 * their own, and each map is cleared after SendData returns. SendFriendAdd differs by sending a
 * list instead of a map.
 */
using UnityEngine;
using System.Collections.Generic;

public class PUserRequest : MonoBehaviour {

	/// <summary>
	/// Public field, so it can be set in the Unity inspector; none of the methods shown here read
	/// it.
	/// </summary>
	public string url_Path = string.Empty;

	/// <summary>
	/// Posts user, deviceid and fbid to user/user_info.php with ReceiveUserInfo as handler, passing
	/// true as the last SendData argument.
	/// </summary>
	public void SendUserInfo(string user) {
		Dictionary<string, string> dicParam = new Dictionary<string, string>();
		dicParam.Add("user", user);
		dicParam.Add("deviceid", HSingleton<HMng>.I.GetDeviceId());
		dicParam.Add("fbid", HSingleton<HMng>.I.sFbId);

		HSingleton<DNetworkMng>.I.SendData(HSingleton<DSharePrefMng>.I.AES_encrypt(dicParam), "user/user_info.php", "OnUserInfo", PUserResponse.ReceiveUserInfo, true);
		dicParam.Clear();
	}

	/// <summary>
	/// Sends the same three fields as SendUserInfo, but passes false as the last SendData argument.
	/// </summary>
	public void SendHeartUpdate(string user) {
		Dictionary<string, string> dicParam = new Dictionary<string, string>();
		dicParam.Add("user", user);
		dicParam.Add("deviceid", HSingleton<HMng>.I.GetDeviceId());
		dicParam.Add("fbid", HSingleton<HMng>.I.sFbId);

		HSingleton<DNetworkMng>.I.SendData(HSingleton<DSharePrefMng>.I.AES_encrypt(dicParam), "user/heart_update.php", "OnHeartUpdate", PUserResponse.ReceiveHeartUpdate, false);
		dicParam.Clear();
	}

	public void SendHeartInfo(string user) {
		Dictionary<string, string> dicParam = new Dictionary<string, string>();
		dicParam.Add("user", user);
		dicParam.Add("deviceid", HSingleton<HMng>.I.GetDeviceId());
		dicParam.Add("fbid", HSingleton<HMng>.I.sFbId);

		HSingleton<DNetworkMng>.I.SendData(HSingleton<DSharePrefMng>.I.AES_encrypt(dicParam), "user/heart_info.php", "OnHeartInfo", PUserResponse.ReceiveHeartInfo, true);
		dicParam.Clear();
	}

	/// <summary>
	/// Adds a fourth field, stage, to the usual three; the stage string is sent as given, with no
	/// check.
	/// </summary>
	public void SendStageLock(string user, string stage) {
		Dictionary<string, string> dicParam = new Dictionary<string, string>();
		dicParam.Add("user", user);
		dicParam.Add("deviceid", HSingleton<HMng>.I.GetDeviceId());
		dicParam.Add("fbid", HSingleton<HMng>.I.sFbId);
		dicParam.Add("stage", stage);

		HSingleton<DNetworkMng>.I.SendData(HSingleton<DSharePrefMng>.I.AES_encrypt(dicParam), "user/stage_lock_update.php", "OnStageLock", PUserResponse.ReceiveStageLock, true);
		dicParam.Clear();
	}

	public void SendMailImport(string user) {
		Dictionary<string, string> dicParam = new Dictionary<string, string>();
		dicParam.Add("user", user);
		dicParam.Add("deviceid", HSingleton<HMng>.I.GetDeviceId());
		dicParam.Add("fbid", HSingleton<HMng>.I.sFbId);

		HSingleton<DNetworkMng>.I.SendData(HSingleton<DSharePrefMng>.I.AES_encrypt(dicParam), "mailbox/mail_import.php", "OnMailImport", PUserResponse.ReceiveMailImport, true);
		dicParam.Clear();
	}

	/// <summary>
	/// The mail index goes under the key index, not mailindex, and is logged just before sending.
	/// </summary>
	public void SendMailReceive(string user, string mailindex) {
		Dictionary<string, string> dicParam = new Dictionary<string, string>();
		dicParam.Add("user", user);
		dicParam.Add("deviceid", HSingleton<HMng>.I.GetDeviceId());
		dicParam.Add("fbid", HSingleton<HMng>.I.sFbId);
		dicParam.Add("index", mailindex);
		Debug.Log(dicParam["index"]);
		HSingleton<DNetworkMng>.I.SendData(HSingleton<DSharePrefMng>.I.AES_encrypt(dicParam), "mailbox/mail_receive.php", "OnMailReceive", PUserResponse.ReceiveMailReceive, false);
		dicParam.Clear();
	}

	/// <summary>
	/// Here the id comes from the FbId argument under the key friendfbid, and the stored sFbId is
	/// not sent at all.
	/// </summary>
	public void SendFriendInvite(string user, string FbId) {
		Dictionary<string, string> dicParam = new Dictionary<string, string>();
		dicParam.Add("user", user);
		dicParam.Add("deviceid", HSingleton<HMng>.I.GetDeviceId());
		dicParam.Add("friendfbid", FbId);
		
		Debug.Log("으응???" + FbId);

		HSingleton<DNetworkMng>.I.SendData(HSingleton<DSharePrefMng>.I.AES_encrypt(dicParam), "user/friend_invite.php", "OnFriendInvite", PUserResponse.ReceiveFriendInvite, false);
		dicParam.Clear();
	}

	/// <summary>
	/// Sends only user and deviceid, with no fbid. It lacks the Send prefix but works like the
	/// other methods, and its reply goes to ReceiveWorldInfo under the event name OnInfoRanking.
	/// </summary>
	public void WorldRanking(string user) {
		Dictionary<string, string> dicParam = new Dictionary<string, string>();
		dicParam.Add("user", user);
		dicParam.Add("deviceid", HSingleton<HMng>.I.GetDeviceId());

		HSingleton<DNetworkMng>.I.SendData(HSingleton<DSharePrefMng>.I.AES_encrypt(dicParam), "info/info_ranking.php", "OnInfoRanking", PUserResponse.ReceiveWorldInfo, false);
		dicParam.Clear();
	}

	public void SendFriendInfo(string user) {
        Dictionary<string, string> dicParam = new Dictionary<string, string>();
        dicParam.Add("user", user);
        dicParam.Add("deviceid", HSingleton<HMng>.I.GetDeviceId());
        dicParam.Add("fbid", HSingleton<HMng>.I.sFbId);

        HSingleton<DNetworkMng>.I.SendData(HSingleton<DSharePrefMng>.I.AES_encrypt(dicParam), "user/friend_info.php", "OnFriendInfo", PUserResponse.ReceiveFriendInfo, true);
        dicParam.Clear();
	}

	/// <summary>
	/// Sends the installed-friend list as it is, not wrapped in a map, so the server
	/// receives no user, deviceid or fbid fields with it.
	/// </summary>
	public void SendFriendAdd() {
		// Takes the list from YLoginMng as it stands, so an empty list is still sent because
		// nothing checks its count. Unlike the maps in the other methods, this code does not clear
		// the list afterward.
		List<string> friendList = HSingleton<YLoginMng>.I.InstalledFriendList;
		
		HSingleton<DNetworkMng>.I.SendData(HSingleton<DSharePrefMng>.I.AES_encrypt(friendList), "user/friend_add.php", "OnFriendAdd", PUserResponse.ReceiveFriendAdd, true);
	}


}
