using System.Collections.Generic;
using UnityEngine;

using System;
using System.IO;
using JsonFx.Json;

/// <summary>
/// Request From Player Log Post Scripts
/// Manager Network Controller.
/// </summary>
public class PLogRequest : MonoBehaviour
{
	//Post Url Path get, PHP 파일이 있는 url path.
	public string url_Path = string.Empty;

	/// <summary>
	/// Sends the log.
	/// </summary>
	/// <param name="section">Section.</param>
	/// <param name="action">Action.</param>
	/// <param name="user">User.</param>
	/// <param name="fbid">Fbid.</param>
	/// <param name="log">Log.</param>
    public void SendLog(string section, string action, string user, string fbid, string log)
    {
		Dictionary<string, string> values = new Dictionary<string, string> ();
		values.Add("section", section);
		values.Add("action", action);
		values.Add("user", user);
		values.Add("fbid", fbid);
		values.Add("log", log);

		// Values are encrypted before sending, and no reply handler is passed, so the server's
		// answer to a log post is not processed here.
		HSingleton<DNetworkMng>.I.SendData(HSingleton<DSharePrefMng>.I.AES_encrypt(values), "log/log.php", "OnLogs", null, true);
		// Clearing is safe only if AES_encrypt has already built its own output from the
		// dictionary before this point.
		values.Clear ();
    }

	/// <summary>
	/// Each payment callback field is sent unchanged as a string, and the sign value is passed
	/// through without being checked here.
	/// </summary>
	public void SendLogMface(string amount, string extraparam1, string time, string sign, string roleID, string gold, string merchantref, string zoneID, string paytype)
	{
		Dictionary<string, string> values = new Dictionary<string, string> ();
		values.Add("amount", amount);
		values.Add("extraparam1", extraparam1);
		values.Add("time", time);
		values.Add("sign", sign);
		values.Add("roleID", roleID);
		values.Add("gold", gold);
		values.Add("merchantref", merchantref);
		values.Add("zoneID", zoneID);
		values.Add("paytype", paytype);

		HSingleton<DNetworkMng>.I.SendData(HSingleton<DSharePrefMng>.I.AES_encrypt(values), "log/log_mface.php", "OnLogsMFace", null, true);
		values.Clear ();
	}
}
