/*
 * Reports game progress to the server. Each method fills a new dictionary with the caller's string
 * values plus the device id and HMng.I.sFbId. It encrypts the dictionary with
 * DSharePrefMng.I.AES_encrypt and passes it to DNetworkMng.I.SendData with a game script path and
 * a PGameResponse handler. Results come back only through those handlers, not to the caller.
 */
using UnityEngine;
using System.Collections.Generic;

public class PGameRequest : MonoBehaviour
{
	public string url_Path = string.Empty;
	
	/// <summary>
	/// Starts a stage. The stage value is sent as given, and the reply goes to
	/// PGameResponse.ReceiveGameStart.
	/// </summary>
	public void SendGameStart (string user, string stage)
	{
		Dictionary <string, string> _mainDictionary = new Dictionary <string, string> ();
		_mainDictionary.Add ("user", user);
		_mainDictionary.Add ("fbid", HMng.I.sFbId);
		_mainDictionary.Add ("deviceid", HMng.I.GetDeviceId ());
		_mainDictionary.Add ("stage", stage);
		DNetworkMng.I.SendData (DSharePrefMng.I.AES_encrypt (_mainDictionary), "game/game_start.php", "OnGameStart", PGameResponse.ReceiveGameStart, true);
		_mainDictionary.Clear ();
	}
	
	/// <summary>
	/// Every value is already a string and is sent unchanged. In the parameter list objectdestroy
	/// comes before objectcount, so positional callers must pass them in that order, even though
	/// objectcount is added to the dictionary first.
	/// </summary>
	public void SendGameResultSuccess (string user, string stage, string rank, string mission1, string mission2, string mission3, string objectdestroy, string objectcount, string gold, string gem, string kill)
	{
		Dictionary <string, string> _mainDictionary = new Dictionary <string, string> ();
		_mainDictionary.Add ("user", user);
		_mainDictionary.Add ("stage", stage);
		_mainDictionary.Add ("rank", rank);
		_mainDictionary.Add ("mission1", mission1);
		_mainDictionary.Add ("mission2", mission2);
		_mainDictionary.Add ("mission3", mission3);
		_mainDictionary.Add ("objectcount", objectcount);
		_mainDictionary.Add ("objectdestroy", objectdestroy);
		_mainDictionary.Add ("gold", gold);
		_mainDictionary.Add ("gem", gem);
		_mainDictionary.Add ("kill", kill);
		_mainDictionary.Add ("deviceid", HMng.I.GetDeviceId ());
		_mainDictionary.Add ("fbid", HMng.I.sFbId);
		DNetworkMng.I.SendData (DSharePrefMng.I.AES_encrypt (_mainDictionary), "game/game_result_success.php", "OnGameResultSuccess", PGameResponse.ReceiveGameResultSuccess, true);
		_mainDictionary.Clear ();
	}
	
	/// <summary>
	/// A failed stage sends only the user, the stage and the two ids; none of the result fields of
	/// SendGameResultSuccess are included.
	/// </summary>
	public void SendGameResultFail (string user, string stage)
	{
		Dictionary <string, string> _mainDictionary = new Dictionary <string, string> ();
		_mainDictionary.Add ("user", user);
		_mainDictionary.Add ("stage", stage);
		_mainDictionary.Add ("deviceid", HMng.I.GetDeviceId ());
		_mainDictionary.Add ("fbid", HMng.I.sFbId);
		DNetworkMng.I.SendData (DSharePrefMng.I.AES_encrypt (_mainDictionary), "game/game_result_fail.php", "OnGameResultFail", PGameResponse.ReceiveGameResultFail, true);
		_mainDictionary.Clear ();
	}
	
	public void SendGameSkill (string user, string num)
	{
		Dictionary <string, string> _mainDictionary = new Dictionary <string, string> ();
		_mainDictionary.Add ("user", user);
		// The skill number is stored in DCurStageMng's sLastUseSkill before SendData is called, so
		// it is set whether or not a reply arrives.
		HSingleton<DCurStageMng>.I.sLastUseSkill = num;
		_mainDictionary.Add ("num", num);		
		_mainDictionary.Add ("deviceid", HMng.I.GetDeviceId ());
		_mainDictionary.Add ("fbid", HMng.I.sFbId);
		DNetworkMng.I.SendData (DSharePrefMng.I.AES_encrypt (_mainDictionary), "game/game_skill.php", "OnGameSkill", PGameResponse.ReceiveGameSkill, true);
		_mainDictionary.Clear ();
	}
}
