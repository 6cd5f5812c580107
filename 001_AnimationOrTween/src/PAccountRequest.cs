/*
 * Builds account and heart requests for the game server. Each public method fills a new string
 * dictionary with the caller's arguments plus values read from HMng.I, such as the device id,
 * version name, push id or stored ids. It encrypts the whole dictionary with
 * DSharePrefMng.I.AES_encrypt and hands it to DNetworkMng.I.SendData, together with a server
 * script path, a name string and the matching static handler in PAccountResponse. The methods
 * return nothing, so callers learn the outcome only through the messages those handlers send.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;

public class PAccountRequest : MonoBehaviour
{	
	public string url_Path = string.Empty;
	
	/// <summary>
	/// Logs in with the id sent under key fbid, alongside the version name, device id and push id;
	/// the reply goes to PAccountResponse.ReceiveOnLogin.
	/// </summary>
	public void SendLogin (string id)
	{
		Dictionary <string, string> _mainDictionary = new Dictionary <string, string> ();
		_mainDictionary.Add ("fbid", id);
		_mainDictionary.Add ("version", HMng.I.sVersionName);
		_mainDictionary.Add ("deviceid", HMng.I.GetDeviceId ());
		_mainDictionary.Add ("push", HMng.I.GetPushID ());
		DNetworkMng.I.SendData (DSharePrefMng.I.AES_encrypt (_mainDictionary), "account/account_login.php", "OnLogin", PAccountResponse.ReceiveOnLogin, true);
		_mainDictionary.Clear ();
	}
	
	/// <summary>
	/// Sends the user and device id, but takes the social id from HMng.I.sFbId rather than from an
	/// argument, so whatever that field holds at call time is sent.
	/// </summary>
	public void SendLogout (string user)
	{
		Dictionary <string, string> _mainDictionary = new Dictionary <string, string> ();
		_mainDictionary.Add ("user", user);
		_mainDictionary.Add ("deviceid", HMng.I.GetDeviceId ());
		_mainDictionary.Add ("fbid", HMng.I.sFbId);
		DNetworkMng.I.SendData (DSharePrefMng.I.AES_encrypt (_mainDictionary), "account/account_logout.php", "OnLogout", PAccountResponse.ReceiveLogout, true);
		_mainDictionary.Clear ();
	}
	
	public void SendRegister (string id, string name, string email)
	{
		Dictionary <string, string> _mainDictionary = new Dictionary <string, string> ();
		
		// Name and email are sent as Base64 of their UTF-8 bytes, so any text becomes plain ASCII
		// characters: "Ann" gives bytes 41 6E 6E and then "QW5u". A null name or email makes
		// GetBytes throw before any request is built.
		byte[] str_name_toBytes = System.Text.Encoding.UTF8.GetBytes (name);
		string name_base64 = System.Convert.ToBase64String (str_name_toBytes);
		
		byte[] str_email_toBytes = System.Text.Encoding.UTF8.GetBytes (email);
		string email_base64 = System.Convert.ToBase64String (str_email_toBytes);
		
		_mainDictionary.Add ("fbid", id);
		// The current guest id from HMng.I.sMbId goes out next to the social id, so the register
		// request carries both identities.
		_mainDictionary.Add ("guestid", HMng.I.sMbId);
		_mainDictionary.Add ("fbname", name_base64);
		_mainDictionary.Add ("fbemail", email_base64);
		_mainDictionary.Add ("push", HMng.I.GetPushID ());
		_mainDictionary.Add ("version", HMng.I.sVersionName);
		_mainDictionary.Add ("deviceid", HMng.I.GetDeviceId ());
		DNetworkMng.I.SendData (DSharePrefMng.I.AES_encrypt (_mainDictionary), "account/account_register.php", "OnRegister", PAccountResponse.ReceiveRegister, true);
		_mainDictionary.Clear ();
	}
	
	/// <summary>
	/// Sends the same fields as SendLogin, but the id goes under guestid and the reply goes to
	/// ReceiveOnGeustLogin.
	/// </summary>
	public void GuestSendLogin (string id)
	{
		Dictionary <string, string> _mainDictionary = new Dictionary <string, string> ();
		
		_mainDictionary.Add ("guestid", id);
		_mainDictionary.Add ("version", HMng.I.sVersionName);
		_mainDictionary.Add ("deviceid", HMng.I.GetDeviceId ());
		_mainDictionary.Add ("push", HMng.I.GetPushID ());
		DNetworkMng.I.SendData (DSharePrefMng.I.AES_encrypt (_mainDictionary), "account/account_guest_login.php", "OnGuestLogin", PAccountResponse.ReceiveOnGeustLogin, true);
		_mainDictionary.Clear ();
	}
	
	/// <summary>
	/// Sends exactly the same four fields as GuestSendLogin; only the script path, the name string
	/// and the handler differ.
	/// </summary>
	public void GuestSendRegister (string id)
	{
		Dictionary <string, string> _mainDictionary = new Dictionary <string, string> ();
		
		_mainDictionary.Add ("guestid", id);
		_mainDictionary.Add ("version", HMng.I.sVersionName);
		_mainDictionary.Add ("deviceid", HMng.I.GetDeviceId ());
		_mainDictionary.Add ("push", HMng.I.GetPushID ());
		DNetworkMng.I.SendData (DSharePrefMng.I.AES_encrypt (_mainDictionary), "account/account_guest_register.php", "OnGuestRegister", PAccountResponse.ReceiveOnGuestRegister, true);
		_mainDictionary.Clear ();
	}
	
	/// <summary>
	/// Both ids come from the caller here, not from HMng.I. Name and email are Base64-encoded as in
	/// SendRegister, and no version, push id or device id is added.
	/// </summary>
	public void GuestBindFacebook (string G_id, string F_id, string name, string email)
	{
		Dictionary <string, string> _mainDictionary = new Dictionary <string, string> ();
		
		byte[] str_name_toBytes = System.Text.Encoding.UTF8.GetBytes (name);
		string name_base64 = System.Convert.ToBase64String (str_name_toBytes);
		
		byte[] str_email_toBytes = System.Text.Encoding.UTF8.GetBytes (email);
		string email_base64 = System.Convert.ToBase64String (str_email_toBytes);
		
		_mainDictionary.Add ("guestid", G_id);
		_mainDictionary.Add ("fbid", F_id);
		_mainDictionary.Add ("fbname", name_base64);
		_mainDictionary.Add ("fbemail", email_base64);
		DNetworkMng.I.SendData (DSharePrefMng.I.AES_encrypt (_mainDictionary), "account/account_facebook_bind.php", "OnGuestBindFacebook", PAccountResponse.ReceiveOnGuestBindFacebook, true);
		_mainDictionary.Clear ();
	}
	
	/// <summary>
	/// Carries the same three fields as SendLogout and is answered by ReceiveGameReset, which can
	/// also report overlapping access.
	/// </summary>
	public void SendGameReset (string user)
	{
		Dictionary <string, string> _mainDictionary = new Dictionary <string, string> ();
		_mainDictionary.Add ("user", user);
		_mainDictionary.Add ("deviceid", HMng.I.GetDeviceId ());
		_mainDictionary.Add ("fbid", HMng.I.sFbId);
		DNetworkMng.I.SendData (DSharePrefMng.I.AES_encrypt (_mainDictionary), "account/account_reset.php", "OnGameReset", PAccountResponse.ReceiveGameReset, true);
		_mainDictionary.Clear ();
	}

	public void HeartSend (string user, string friendfbid)
	{
		Dictionary <string, string> _mainDictionary = new Dictionary <string, string> ();
		_mainDictionary.Add ("user", user);
		_mainDictionary.Add ("deviceid", HMng.I.GetDeviceId ());
		// The friend's id is stored in HMng.I.sFriendId before SendData is called, so it is set
		// whether or not a reply arrives.
		HMng.I.sFriendId = friendfbid;
		_mainDictionary.Add ("friendfbid", friendfbid);
		DNetworkMng.I.SendData (DSharePrefMng.I.AES_encrypt (_mainDictionary), "user/heart_send.php", "OnHeartSend", PAccountResponse.ReceiveSendHeart, true);
	}
}
