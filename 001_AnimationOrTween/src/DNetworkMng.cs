using UnityEngine;
using System.Collections;

/// <summary>
/// Singleton that posts game data to the server, retries stalled requests and shows a loading
/// indicator and error popups.
/// </summary>
public class DNetworkMng : HSingleton<DNetworkMng> {

	/// <summary>
	/// Seconds a request may run before CheckProgress starts a retry.
	/// </summary>
	static float fTimeout = 5;

	float connectionTimeOut = fTimeout;
	float duration;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The last request's arguments are kept so ResendData can repeat it from the error popup's
	/// resend button.
	/// </summary>
	public string sSaveData;
	public string sSaveGamePropertiesCode;
	public string sSaveObjectValue;
	public ReceiveData SaveReceiveScript;
	public bool bIsLoaingSplash;
	/// <summary>
	/// Stores the request for a later resend, then starts the send; the reply text goes to
	/// ReceiveScript on success.
	/// </summary>
	public void SendData(string sData, string sGamePropertiesCode, string sObjectValue, ReceiveData ReceiveScript, bool _bIsLoaingSplash = true)
	{
		sSaveData = sData;
		sSaveGamePropertiesCode = sGamePropertiesCode;
		sSaveObjectValue = sObjectValue;
		SaveReceiveScript = ReceiveScript;
		bIsLoaingSplash = _bIsLoaingSplash;
		StartCoroutine(SendPacketData(sData, sGamePropertiesCode, sObjectValue, ReceiveScript));
	}

	public void ResendData()
	{
		StartCoroutine(SendPacketData(sSaveData, sSaveGamePropertiesCode, sSaveObjectValue, SaveReceiveScript));
	}
	
	/// <summary>
	/// Waits for the response; requests whose sObjectValue contains "OnLogs" get no callback and no
	/// popup, whatever the outcome.
	/// </summary>
	IEnumerator SendPacketData(string sData, string sGamePropertiesCode, string sObjectValue, ReceiveData ReceiveScript)
	{
		WWW[] pRequest = { CreatePostRequest(sData, sGamePropertiesCode) };

		// CheckProgress puts each retry in pRequest, and null once it gives up, so the wait and the
		// reply are the latest post's.
		StartCoroutine(CheckProgress(pRequest, sObjectValue));
		while (pRequest[0] != null && pRequest[0].isDone == false)
			yield return null;
		WWW www = pRequest[0];
			
		// A network error offers resend or return to login; any other failure shows an OK or
		// cancel popup titled with sObjectValue plus "Error".
		if (sObjectValue.Contains("OnLogs") == false)
		{
			// onconnect
			if ((www != null) && (www.isDone == true) && (www.error == null))
			{
				ReceiveScript(www.text);
			}
			else if ((www != null) && (www.error != null))
			{
				HSingleton<HPrefabMng>.I.CreateMessagePopupPrefab("PopupOffset",
																  Vector3.zero,
				                                                  @HSingleton<HConfigMng>.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_MESSAGE, 5),
				                                                  "", true, E_H_POPUPWINDOWTYPE.E_OK_CALCEL, "DResendBtn", "DGotoLoginSceneBtn");
			}
			else
			{
				HSingleton<HPrefabMng>.I.CreateMessagePopupPrefab("PopupOffset",
																  Vector3.zero,
				                                                  sObjectValue + "Error",
				                                                  "", true, E_H_POPUPWINDOWTYPE.E_OK_CALCEL, "DErrorOkBtn", "DCancelBtn");
			}
		}
	}
				
	/// <summary>
	/// Builds a POST to the host plus url; the payload is kept in dicLastPayload under the url, so
	/// a retry posts the data of the latest request to it.
	/// </summary>
	WWW CreatePostRequest(string data, string url)
	{
		// temp save
		dicLastPayload[url] = data;

		System.Text.Encoding encoding = new System.Text.UTF8Encoding();
		Hashtable hashTable = new Hashtable();

		hashTable.Add("Content-Type", "text/json");
		// This is the character count, which differs from the UTF-8 byte count when data holds
		// non-ASCII text.
		hashTable.Add("Content-Length", data.Length);
		
		// A random query value from 0 to 99998 is appended, so repeated posts get distinct urls.
		url_Path = sHost + url + "?temRand=" + Random.Range(0,99999);
		
		WWW www = new WWW(url_Path, encoding.GetBytes(data), hashTable);
		
		return www;		
	}

	public string sHost = "http://203.0.113.10:26259/game/";
	public string url_Path = string.Empty;

	System.Collections.Generic.Dictionary<string, string> dicLastPayload = new System.Collections.Generic.Dictionary<string, string>();

	/// <summary>
	/// Polls every 0.1 s; after each timeout it rebuilds the request, up to 3 times, then gives up.
	/// </summary>
	IEnumerator CheckProgress(WWW[] pRequest, string msg)
	{
		WWW www = pRequest[0];
		int nRetry = 0;
		
		duration = 0;
		
		// The loading indicator is never shown or removed on the login scene, and only when
		// bIsLoaingSplash is set.
		if(Application.loadedLevelName != "2_FBLoginScene")		
		{
			if(bIsLoaingSplash)
				HSingleton<HPrefabMng>.I.CreateLoadingPrefab(true, true, "PopupOffset");
		}

		while (!www.isDone)
		{
			yield return new WaitForSeconds(0.1f);

			duration += 0.1f;
			
			if (duration >= connectionTimeOut)
			{
				if(nRetry < 3)
				{
					string url = string.Empty;
					string data = string.Empty;
					
					if(www != null)
					{
						// dicLastPayload is keyed by the path CreatePostRequest was given, without the host
						// and the random query.
						if(dicLastPayload.ContainsKey(www.url.Substring(sHost.Length).Split('?')[0]))
						{
							url = www.url.Substring(sHost.Length).Split('?')[0];
							data = dicLastPayload[url];
						}
					}

					if(Application.loadedLevelName != "2_FBLoginScene")		
					{
						if(bIsLoaingSplash)
							HSingleton<HPrefabMng>.I.CreateLoadingPrefab(true, true, "PopupOffset");
					}

					www = null;					
					yield return new WaitForSeconds(1.0f);
					
					www = CreatePostRequest(data, url);
					pRequest[0] = www;
					
					duration = 0;
					
					nRetry++; 
				}
				else
				{
					// erase
					if(dicLastPayload.ContainsKey(www.url.Substring(sHost.Length).Split('?')[0]))
						dicLastPayload.Remove(www.url.Substring(sHost.Length).Split('?')[0]);

					www.Dispose();
					www = null;
					pRequest[0] = null;
					
					// After the third retry the request is disposed, SendPacketData shows its error,
					// and the loop exits so the indicator is removed.
					nRetry = 0;
					break;				
				}
			}
		}

		if(Application.loadedLevelName != "2_FBLoginScene")		
		{
			if(bIsLoaingSplash)
				HSingleton<HPrefabMng>.I.DestroyLoadingPrefab();
		}
	}
}
