/*
 * Handles the encrypted XML replies to the account and heart requests. Each static Receive method
 * decrypts its input with DSharePrefMng and parses it, then walks element groups under the root
 * server in a fixed order. Servercheck and version elements can show a popup and stop early,
 * overlap elements can stop with OnOverlapAccess, and info elements update shared state such as
 * HMng.I.UserTable and the keys held by DSharePrefMng and DValueTableMng. Otherwise the handler
 * compares how many counted elements succeeded with how many were counted and sends one success or
 * fail message through HEtcMng.I.SendResponseMessage.
 */
using UnityEngine;
using System;
using System.Xml;

public class PAccountResponse
{
	public PAccountResponse ()
	{
	}
	
	/// <summary>
	/// Shared by all handlers and written only when a version element reports ret 0. It then holds
	/// that element's ret text and store value, and the store value is also copied to
	/// HMng.I.sStoreUrl.
	/// </summary>
	public static TowerCommon.PVersion ver = new TowerCommon.PVersion();
	/// <summary>
	/// Reply to SendLogin. LoadXml throws on text that is not well-formed XML. A missing ret, token
	/// or token2 child, or a non-numeric ret or token2, also throws, so such a reply ends in an
	/// exception rather than a fail message.
	/// </summary>
	public static void ReceiveOnLogin (string str)
	{
		string _string = HSingleton<DSharePrefMng>.I.AES_decrypt (str);
		XmlDocument _xmlDocument = new XmlDocument ();
		_xmlDocument.LoadXml (_string.Trim ());
		
		int success_count = 0;
		int total_count = 0;
		int failed_reason = 0;
		
		if (_xmlDocument != null) {
			// The server check comes first. Any servercheck with ret 2 shows its retmsg in a popup
			// with the DQuitApplicationBtn button and returns, so no version or info element is
			// read and no result message is sent.
			XmlNodeList _servercheck_nodeList = _xmlDocument.SelectNodes ("server/servercheck");
			foreach (XmlNode serverceck_node in _servercheck_nodeList) {
				if (Convert.ToInt64 (serverceck_node ["ret"].InnerText) == 2) {
					HPrefabMng.I.CreateMessagePopupPrefab ("PopupOffset", "DQuitApplicationBtn", Vector3.zero, serverceck_node ["retmsg"].InnerText,
			                                       "", true, E_H_POPUPWINDOWTYPE.E_OK);
					return;
				}
			}
		
			// A version element with ret 0 stores the store URL, shows the localized NeedVersionUp
			// popup with a store button, removes the loading prefab and returns without a result
			// message. Any other ret is ignored here.
			XmlNodeList _version_nodeList = _xmlDocument.SelectNodes ("server/version");
			foreach (XmlNode version_node in _version_nodeList) {
				if (Convert.ToInt64 (version_node ["ret"].InnerText) == 0) {
					ver.version = version_node ["ret"].InnerText;
					ver.store = version_node ["store"].InnerText;
					HMng.I.sStoreUrl = ver.store;
					HPrefabMng.I.CreateMessagePopupPrefab ("PopupOffset", "DGotoStoreBtn", Vector3.zero, HConfigMng.I.GetMultiLanguageText (E_H_MULTILANGUAGE_KIND.E_MESSAGE , (int)(E_H_MULTILANGUAGE_MESSAGE.NeedVersionUp) ),
                                                        "", true, E_H_POPUPWINDOWTYPE.E_OK);
					HPrefabMng.I.DestroyLoadingPrefab ();
					return;
				}
			}
			
			XmlNodeList _info_nodeList = _xmlDocument.SelectNodes ("server/info");
			// UserTable is created on demand so that the user id below can be written even when no
			// table exists yet.
			if (HMng.I.UserTable == null) {
				HMng.I.UserTable = new TowerCommon.PTypes_User ();
			}
			foreach (XmlNode info_node in _info_nodeList) {
				// A positive ret is the user id. For ret 1234 the user becomes 1234 and the token
				// text goes to KeySetting. Then token2 is parsed as an int for
				// DValueTableMng.I.SetKey, and LoadData runs only after both keys are set.
				if (Convert.ToInt64 (info_node ["ret"].InnerText) > 0) {
					HMng.I.UserTable.user = Convert.ToInt64 (info_node ["ret"].InnerText);
					DSharePrefMng.I.KeySetting (info_node ["token"].InnerText);
					DValueTableMng.I.SetKey (Convert.ToInt32 (info_node ["token2"].InnerText));
					DSharePrefMng.I.LoadData ();
					success_count++;
				} else {
					// A failing ret is kept as the reason; when several info elements fail, the
					// last one wins.
					failed_reason = Convert.ToInt32 (info_node ["ret"].InnerText);
					Debug.Log ("retmsg : " + info_node ["retmsg"].InnerText);
				}
			}
			
			// Only info elements are counted. With one info ret 1234 both counts are 1 and
			// OnLoginOK is sent; with ret -3 they are 1 and 0 and OnLoginFail carries -3. A reply
			// with no info element gives 0 and 0, which also sends OnLoginOK.
			total_count += _info_nodeList.Count;
			if (total_count == success_count) {
				HEtcMng.I.SendResponseMessage (TowerCommon.PGameNetworkingMessage.OnLoginOK);
			} else {
				HEtcMng.I.SendResponseMessage (TowerCommon.PGameNetworkingMessage.OnLoginFail, failed_reason);
			}
		}
	}
	/// <summary>
	/// Reply to SendLogout. There is no servercheck or version step, and retmsg is logged in both
	/// branches. The count only decides between OnLogoutSuccess and OnLogoutFail; no local state
	/// changes.
	/// </summary>
	public static void ReceiveLogout (string str)
	{
		string _string = HSingleton<DSharePrefMng>.I.AES_decrypt (str);
		XmlDocument _xmlDocument = new XmlDocument ();
		_xmlDocument.LoadXml (_string.Trim ());
		
		int success_count = 0;
		int total_count = 0;
		
		if (_xmlDocument != null) {
			XmlNodeList _info_nodeList = _xmlDocument.SelectNodes ("server/info");
			foreach (XmlNode info_node in _info_nodeList) {
				if (Convert.ToInt64 (info_node ["ret"].InnerText) > 0) {
					Debug.Log ("retmsg : " + info_node ["retmsg"].InnerText);
					success_count++;
				} else {
					Debug.Log ("retmsg : " + info_node ["retmsg"].InnerText);
				}
			}
			
			total_count += _info_nodeList.Count;
			if (total_count == success_count) {
				HEtcMng.I.SendResponseMessage (TowerCommon.PGameNetworkingMessage.OnLogoutSuccess);
			} else {
				HEtcMng.I.SendResponseMessage (TowerCommon.PGameNetworkingMessage.OnLogoutFail);
			}
		}
	}
	/// <summary>
	/// Reply to SendRegister. Servercheck and version elements that do not stop the flow are
	/// counted too, each adding one to success_count and one to total_count, so they never cause a
	/// failure. Only info elements with ret 0 or less do.
	/// </summary>
	public static void ReceiveRegister (string str)
	{
		string _string = HSingleton<DSharePrefMng>.I.AES_decrypt (str);
		XmlDocument _xmlDocument = new XmlDocument ();
		_xmlDocument.LoadXml (_string.Trim ());
		
		int success_count = 0;
		int total_count = 0;
		
		if (_xmlDocument != null) {
			
			XmlNodeList _servercheck_nodeList = _xmlDocument.SelectNodes ("server/servercheck");
			foreach (XmlNode serverceck_node in _servercheck_nodeList) {
				if (Convert.ToInt64 (serverceck_node ["ret"].InnerText) == 2) {

					HPrefabMng.I.CreateMessagePopupPrefab ("PopupOffset", "DQuitApplicationBtn", Vector3.zero, serverceck_node ["retmsg"].InnerText,
			                                       "", true, E_H_POPUPWINDOWTYPE.E_OK);
					return;
				} else {
					Debug.Log ("servermsg : " + serverceck_node ["servermsg"].InnerText);
					success_count++;
				}
			}

			total_count += _servercheck_nodeList.Count;
			XmlNodeList _version_nodeList = _xmlDocument.SelectNodes ("server/version");
			foreach (XmlNode version_node in _version_nodeList) {
				if (Convert.ToInt64 (version_node ["ret"].InnerText) == 0) {
					ver.version = version_node ["ret"].InnerText;
					ver.store = version_node ["store"].InnerText;
					HMng.I.sStoreUrl = ver.store;
					HPrefabMng.I.CreateMessagePopupPrefab ("PopupOffset", "DGotoStoreBtn", Vector3.zero, HConfigMng.I.GetMultiLanguageText (E_H_MULTILANGUAGE_KIND.E_MESSAGE , (int)(E_H_MULTILANGUAGE_MESSAGE.NeedVersionUp) ),
			                                       "", true, E_H_POPUPWINDOWTYPE.E_OK);
					HPrefabMng.I.DestroyLoadingPrefab ();
					return;
				} else {
					Debug.Log ("retmsg : " + version_node ["retmsg"].InnerText);
					success_count++;
				}
			}

			total_count += _version_nodeList.Count;
			XmlNodeList _info_nodeList = _xmlDocument.SelectNodes ("server/info");
			int failed_reason = 0;
			foreach (XmlNode info_node in _info_nodeList) {
				if (Convert.ToInt64 (info_node ["ret"].InnerText) > 0) {
					// This writes through HMng.I.UserTable without creating it, so the table must
					// already exist. The key setup then follows the same order as in
					// ReceiveOnLogin.
					HMng.I.UserTable.user = Convert.ToInt64 (info_node ["ret"].InnerText);
					DSharePrefMng.I.KeySetting (info_node ["token"].InnerText);
					DValueTableMng.I.SetKey (Convert.ToInt32 (info_node ["token2"].InnerText));
					DSharePrefMng.I.LoadData ();
					success_count++;
				} else {
					failed_reason = Convert.ToInt32 (info_node ["ret"].InnerText);
					Debug.Log ("retmsg : " + info_node ["retmsg"].InnerText + " ========== ret : " + info_node ["ret"].InnerText);
				}
			}
			
			// Example: one servercheck with ret 1, one version with ret 3 and one info with ret 42
			// give total 3 and success 3, so OnRegisterSuccess is sent. With info ret -1 the
			// counts are 3 and 2, so OnRegisterFail is sent with reason -1.
			total_count += _info_nodeList.Count;
			if (total_count == success_count) {
				HEtcMng.I.SendResponseMessage (TowerCommon.PGameNetworkingMessage.OnRegisterSuccess);
			} else {
				HEtcMng.I.SendResponseMessage (TowerCommon.PGameNetworkingMessage.OnRegisterFail, failed_reason);
			}
		}
	}
	/// <summary>
	/// Reply to SendGameReset. After the servercheck stop, an overlap element with ret -5 sends
	/// OnOverlapAccess and returns. Otherwise info elements only choose between OnGameResetSuccess
	/// and OnGameResetFail, and no local state changes.
	/// </summary>
	public static void ReceiveGameReset (string str)
	{
		string _string = HSingleton<DSharePrefMng>.I.AES_decrypt (str);
		XmlDocument _xmlDocument = new XmlDocument ();
		_xmlDocument.LoadXml (_string.Trim ());
		
		int success_count = 0;
		int total_count = 0;
		
		if (_xmlDocument != null) {
			XmlNodeList _servercheck_nodeList = _xmlDocument.SelectNodes ("server/servercheck");
			foreach (XmlNode serverceck_node in _servercheck_nodeList) {
				if (Convert.ToInt64 (serverceck_node ["ret"].InnerText) == 2) {
					HPrefabMng.I.CreateMessagePopupPrefab ("PopupOffset", "DQuitApplicationBtn", Vector3.zero, serverceck_node ["retmsg"].InnerText,
			                                       "", true, E_H_POPUPWINDOWTYPE.E_OK);
					return;
				}
			}
			
			XmlNodeList _overlap_nodeList = _xmlDocument.SelectNodes ("server/overlap");
			foreach (XmlNode overlap_node in _overlap_nodeList) {
				if (Convert.ToInt64 (overlap_node ["ret"].InnerText) == -5) {
					HEtcMng.I.SendResponseMessage (TowerCommon.PGameNetworkingMessage.OnOverlapAccess);
					return;
				}
			}
			
			XmlNodeList _info_nodeList = _xmlDocument.SelectNodes ("server/info");
			foreach (XmlNode info_node in _info_nodeList) {
				if (Convert.ToInt64 (info_node ["ret"].InnerText) > 0) {
					success_count++;
				} else {
					Debug.Log ("retmsg : " + info_node ["retmsg"].InnerText);
				}
			}
			
			total_count += _info_nodeList.Count;
			if (total_count == success_count) {
				HEtcMng.I.SendResponseMessage (TowerCommon.PGameNetworkingMessage.OnGameResetSuccess);
			} else {
				HEtcMng.I.SendResponseMessage (TowerCommon.PGameNetworkingMessage.OnGameResetFail);
			}
		}
	}
	
	/// <summary>
	/// Reply to GuestSendLogin. It follows the same steps, UserTable creation and key order as
	/// ReceiveOnLogin, but OnGuestLoginFail is sent without a reason argument.
	/// </summary>
	public static void ReceiveOnGeustLogin (string str)
	{
		string _string = HSingleton<DSharePrefMng>.I.AES_decrypt (str);
		XmlDocument _xmlDocument = new XmlDocument ();
		_xmlDocument.LoadXml (_string.Trim ());
		
		int success_count = 0;
		int total_count = 0;
		int failed_reason = 0;
		
		if (_xmlDocument != null) {
			XmlNodeList _servercheck_nodeList = _xmlDocument.SelectNodes ("server/servercheck");
			foreach (XmlNode serverceck_node in _servercheck_nodeList) {
				if (Convert.ToInt64 (serverceck_node ["ret"].InnerText) == 2) {

					HPrefabMng.I.CreateMessagePopupPrefab ("PopupOffset", "DQuitApplicationBtn", Vector3.zero, serverceck_node ["retmsg"].InnerText,
			                                       "", true, E_H_POPUPWINDOWTYPE.E_OK);
					return;
				}
			}
			
			XmlNodeList _version_nodeList = _xmlDocument.SelectNodes ("server/version");
			foreach (XmlNode version_node in _version_nodeList) {
				if (Convert.ToInt64 (version_node ["ret"].InnerText) == 0) {
					ver.version = version_node ["ret"].InnerText;
					ver.store = version_node ["store"].InnerText;
					HMng.I.sStoreUrl = ver.store;
					HPrefabMng.I.CreateMessagePopupPrefab ("PopupOffset", "DGotoStoreBtn", Vector3.zero, HConfigMng.I.GetMultiLanguageText (E_H_MULTILANGUAGE_KIND.E_MESSAGE , (int)(E_H_MULTILANGUAGE_MESSAGE.NeedVersionUp) ),
			                                       "", true, E_H_POPUPWINDOWTYPE.E_OK);
					HPrefabMng.I.DestroyLoadingPrefab ();
					return;
				}
			}
			
			XmlNodeList _info_nodeList = _xmlDocument.SelectNodes ("server/info");
			if (HMng.I.UserTable == null) {
				HMng.I.UserTable = new TowerCommon.PTypes_User ();
			}
			foreach (XmlNode info_node in _info_nodeList) {
				if (Convert.ToInt64 (info_node ["ret"].InnerText) > 0) {
					HMng.I.UserTable.user = Convert.ToInt64 (info_node ["ret"].InnerText);
					DSharePrefMng.I.KeySetting (info_node ["token"].InnerText);
					DValueTableMng.I.SetKey (Convert.ToInt32 (info_node ["token2"].InnerText));
					DSharePrefMng.I.LoadData ();
					success_count++;
				} else {
					failed_reason = Convert.ToInt32 (info_node ["ret"].InnerText);
					Debug.Log ("retmsg : " + info_node ["retmsg"].InnerText);
				}
			}
			
			total_count += _info_nodeList.Count;
			if (total_count == success_count) {
				HEtcMng.I.SendResponseMessage (TowerCommon.PGameNetworkingMessage.OnGuestLoginOK);
			} else {
				HEtcMng.I.SendResponseMessage (TowerCommon.PGameNetworkingMessage.OnGuestLoginFail);
			}
		}
	}
	
	public static void ReceiveOnGuestLogout (string str)
	{

	}
	
	/// <summary>
	/// Reply to GuestSendRegister. It counts servercheck, version and info elements exactly as
	/// ReceiveRegister does and also writes to HMng.I.UserTable without creating it; only the
	/// success and fail messages differ.
	/// </summary>
	public static void ReceiveOnGuestRegister (string str)
	{
		string _string = HSingleton<DSharePrefMng>.I.AES_decrypt (str);
		XmlDocument _xmlDocument = new XmlDocument ();
		_xmlDocument.LoadXml (_string.Trim ());
		
		int success_count = 0;
		int total_count = 0;
		
		if (_xmlDocument != null) {

			XmlNodeList _servercheck_nodeList = _xmlDocument.SelectNodes ("server/servercheck");
			foreach (XmlNode serverceck_node in _servercheck_nodeList) {
				if (Convert.ToInt64 (serverceck_node ["ret"].InnerText) == 2) {

					HPrefabMng.I.CreateMessagePopupPrefab ("PopupOffset", "DQuitApplicationBtn", Vector3.zero, serverceck_node ["retmsg"].InnerText,
			                                       "", true, E_H_POPUPWINDOWTYPE.E_OK);
					return;
				} else {
					Debug.Log ("servermsg : " + serverceck_node ["servermsg"].InnerText);
					success_count++;
				}
			}
			
			total_count += _servercheck_nodeList.Count;
			XmlNodeList _version_nodeList = _xmlDocument.SelectNodes ("server/version");
			foreach (XmlNode version_node in _version_nodeList) {
				if (Convert.ToInt64 (version_node ["ret"].InnerText) == 0) {
					ver.version = version_node ["ret"].InnerText;
					ver.store = version_node ["store"].InnerText;
					HMng.I.sStoreUrl = ver.store;
					HPrefabMng.I.CreateMessagePopupPrefab ("PopupOffset", "DGotoStoreBtn", Vector3.zero, HConfigMng.I.GetMultiLanguageText (E_H_MULTILANGUAGE_KIND.E_MESSAGE , (int)(E_H_MULTILANGUAGE_MESSAGE.NeedVersionUp) ),
			                                       "", true, E_H_POPUPWINDOWTYPE.E_OK);
					HPrefabMng.I.DestroyLoadingPrefab ();
					return;
				} else {
					Debug.Log ("retmsg : " + version_node ["retmsg"].InnerText);
					success_count++;
				}
			}
			
			total_count += _version_nodeList.Count;
			XmlNodeList _info_nodeList = _xmlDocument.SelectNodes ("server/info");
			int failed_reason = 0;
			foreach (XmlNode info_node in _info_nodeList) {
				if (Convert.ToInt64 (info_node ["ret"].InnerText) > 0) {
					HMng.I.UserTable.user = Convert.ToInt64 (info_node ["ret"].InnerText);
					DSharePrefMng.I.KeySetting (info_node ["token"].InnerText);
					DValueTableMng.I.SetKey (Convert.ToInt32 (info_node ["token2"].InnerText));
					DSharePrefMng.I.LoadData ();
					success_count++;
				} else {
					failed_reason = Convert.ToInt32 (info_node ["ret"].InnerText);
					Debug.Log ("retmsg : " + info_node ["retmsg"].InnerText + " ========== ret : " + info_node ["ret"].InnerText);
				}
			}
			
			total_count += _info_nodeList.Count;
			if (total_count == success_count) {
				HEtcMng.I.SendResponseMessage (TowerCommon.PGameNetworkingMessage.OnGuestRegisterSuccess);
			} else {
				HEtcMng.I.SendResponseMessage (TowerCommon.PGameNetworkingMessage.OnGuestRegisterFail,failed_reason);
			}
		}
	}
	
	/// <summary>
	/// Reply to GuestBindFacebook, which reads only info elements. A positive ret becomes the user
	/// id, but unlike the login handlers no token or key is set and LoadData is not called.
	/// </summary>
	public static void ReceiveOnGuestBindFacebook (string str)
	{
		string _string = HSingleton<DSharePrefMng>.I.AES_decrypt (str);
		XmlDocument _xmlDocument = new XmlDocument ();
		_xmlDocument.LoadXml (_string.Trim ());
		
		int success_count = 0;
		int total_count = 0;
		
		if (_xmlDocument != null) {			
			XmlNodeList _info_nodeList = _xmlDocument.SelectNodes ("server/info");
			int failed_reason = 0;
			foreach (XmlNode info_node in _info_nodeList) {
				if (Convert.ToInt64 (info_node ["ret"].InnerText) > 0) {
					// The table is created only inside the success branch, so a reply with no
					// positive ret leaves UserTable as it was.
					if (HMng.I.UserTable == null) {
						HMng.I.UserTable = new TowerCommon.PTypes_User ();
					}
					HMng.I.UserTable.user = Convert.ToInt64 (info_node ["ret"].InnerText);
					success_count++;
				} else {
					failed_reason = Convert.ToInt32 (info_node ["ret"].InnerText);
					Debug.Log ("retmsg : " + info_node ["retmsg"].InnerText + " ========== ret : " + info_node ["ret"].InnerText);
				}
			}
			
			total_count += _info_nodeList.Count;
			if (total_count == success_count) {
				HEtcMng.I.SendResponseMessage (TowerCommon.PGameNetworkingMessage.OnFacebookBindSuccess);
			} else {
				HEtcMng.I.SendResponseMessage (TowerCommon.PGameNetworkingMessage.OnFacebookBindFail);
			}
		}
	}
	
	/// <summary>
	/// Reply to HeartSend; the decrypted text is logged before it is parsed.
	/// </summary>
	public static void ReceiveSendHeart (string str)
	{
		string _string = HSingleton<DSharePrefMng>.I.AES_decrypt (str);
		Debug.Log (_string);
		XmlDocument _xmlDocument = new XmlDocument ();
		_xmlDocument.LoadXml (_string.Trim ());
		
		int success_count = 0;
		int total_count = 0;
		
		if (_xmlDocument != null) {

			// An overlap element with ret -5 sends OnOverlapAccess and returns, as in
			// ReceiveGameReset.
			XmlNodeList _overlap_nodeList = _xmlDocument.SelectNodes ("server/overlap");
			foreach (XmlNode overlap_node in _overlap_nodeList) {
				if (Convert.ToInt64 (overlap_node ["ret"].InnerText) == -5) {
					HEtcMng.I.SendResponseMessage (TowerCommon.PGameNetworkingMessage.OnOverlapAccess);
					return;
				}
			}

			// This handler counts no element, so both counters stay 0 and OnHeartSendSuccess is
			// sent whenever no overlap element stopped the flow.
			if (total_count == success_count) {
				HEtcMng.I.SendResponseMessage (TowerCommon.PGameNetworkingMessage.OnHeartSendSuccess);
			} else {
				HEtcMng.I.SendResponseMessage (TowerCommon.PGameNetworkingMessage.OnHeartSendFail);
			}
		}
	}
}
