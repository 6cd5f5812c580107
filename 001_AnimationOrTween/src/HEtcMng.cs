using UnityEngine;
using System.Collections.Generic;
using TowerCommon;

/// <summary>
/// Holds the request objects: the P*Request ones post to the game server, the D*Request ones
/// (guest mode) keep the data on this device. They exist once InitWebNetwork has run. Also loads
/// scenes and hands server replies to every live script by method name.
/// </summary>
public class HEtcMng : HSingleton<HEtcMng>
{
	public PAccountRequest AccountRequest;
	public PUserRequest UserRequest;
	public PGameRequest GameRequest;
	public PShopRequest ShopRequest;
	public PInfoRequest InfoRequest;
	public PLogRequest LogRequest;

	public DAccountRequest dAccountRequest;
	public DUserRequest dUserRequest;
	public DGameRequest dGameRequest;
	public DShopRequest dShopRequest;

	/// <summary>
	/// Puts the request objects on this manager's object. Running it again, as a login retry does,
	/// keeps the ones already there.
	/// </summary>
	public void InitWebNetwork()
	{
		if(AccountRequest != null)
			return;

		AccountRequest = gameObject.AddComponent<PAccountRequest>();
		UserRequest = gameObject.AddComponent<PUserRequest>();
		GameRequest = gameObject.AddComponent<PGameRequest>();
		ShopRequest = gameObject.AddComponent<PShopRequest>();
		InfoRequest = gameObject.AddComponent<PInfoRequest>();
		LogRequest = gameObject.AddComponent<PLogRequest>();

		dAccountRequest = gameObject.AddComponent<DAccountRequest>();
		dUserRequest = gameObject.AddComponent<DUserRequest>();
		dGameRequest = gameObject.AddComponent<DGameRequest>();
		dShopRequest = gameObject.AddComponent<DShopRequest>();
	}

	public void LoadLevelAsync(string sSceneName)
	{
		Application.LoadLevelAsync(sSceneName);
	}

	/// <summary>
	/// The member's name is the receiving method's: OnLoginOK calls every OnLoginOK.
	/// </summary>
	public void SendResponseMessage(PGameNetworkingMessage eMessage, params object[] parameters)
	{
		SendResponseMessage(eMessage.ToString(), parameters);
	}

	/// <summary>
	/// Sends the message once to each object that has a live script, as HUserInts does.
	/// </summary>
	public void SendResponseMessage(string methodString, params object[] parameters)
	{
		HashSet<GameObject> setObject = new HashSet<GameObject>();

		Component[] components = (Component[])FindObjectsOfType(typeof(MonoBehaviour));
		for(int i = 0; i < components.Length; i++)
			setObject.Add(((MonoBehaviour)components[i]).gameObject);

		foreach(GameObject obj in setObject)
		{
			// A single argument is passed alone so receivers take it as their own parameter type;
			// otherwise the whole array (or null) is sent.
			if(parameters != null && parameters.Length == 1)
				obj.SendMessage(methodString, parameters[0], SendMessageOptions.DontRequireReceiver);
			else
				obj.SendMessage(methodString, parameters, SendMessageOptions.DontRequireReceiver);
		}
	}
}
