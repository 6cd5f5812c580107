// Stand-in for the game server: a console program on 127.0.0.1 that answers each path the request classes post to (account/, user/, game/, shop/, info/, log/, mailbox/) from a small in-memory store.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using JsonFx.Json;

/// <summary>
/// Usage: GameServer [PORT] (8099 when no port is given). Each request path is printed on standard
/// output. Only the last two parts of the path count ("account/account_login.php"), so the game's
/// host may end in "/game/" or not.
/// </summary>
public class Program
{
	static void Main(string[] args)
	{
		Start(args.Length > 0 ? int.Parse(args[0]) : 8099);
		System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
	}

	/// <summary>
	/// Listens on 127.0.0.1 at nPort with a new store, answering on a background thread (a test starts
	/// it this way, beside the game).
	/// </summary>
	public static void Start(int nPort)
	{
		DServerHandlers pHandlers = new DServerHandlers(new DServerStore());
		DServerCrypt pCrypt = new DServerCrypt();

		HttpListener pListener = new HttpListener();
		pListener.Prefixes.Add("http://127.0.0.1:" + nPort + "/");
		pListener.Start();
		Console.WriteLine("GameServer listening on http://127.0.0.1:" + nPort + "/");
		new System.Threading.Thread(() => Serve(pListener, pHandlers, pCrypt)) { IsBackground = true }.Start();
	}

	static void Serve(HttpListener pListener, DServerHandlers pHandlers, DServerCrypt pCrypt)
	{
		// One request at a time, so the store needs no locks.
		while (true)
		{
			HttpListenerContext pContext = pListener.GetContext();
			string[] arrPart = pContext.Request.Url.AbsolutePath.Trim('/').Split('/');
			string sPath = arrPart.Length >= 2 ? arrPart[arrPart.Length - 2] + "/" + arrPart[arrPart.Length - 1] : string.Empty;
			Console.WriteLine(pContext.Request.HttpMethod + " " + sPath);

			try
			{
				if (pHandlers.HasPath(sPath) == false)
				{
					pContext.Response.StatusCode = 404;
				}
				else
				{
					string sBody = new StreamReader(pContext.Request.InputStream, Encoding.UTF8).ReadToEnd();
					string sXml = "<server>" + DServerHandlers.ServerCheckNode + pHandlers.Handle(sPath, pCrypt.ReadRequest(sBody)) + "</server>";
					byte[] arrReply = Encoding.UTF8.GetBytes(pCrypt.WriteReply(sXml));
					pContext.Response.ContentType = "text/json";
					pContext.Response.OutputStream.Write(arrReply, 0, arrReply.Length);
				}
			}
			catch (Exception e)
			{
				Console.WriteLine("  error: " + e.Message);
				pContext.Response.StatusCode = 500;
			}
			pContext.Response.Close();
		}
	}
}

/// <summary>
/// The request's values: a JSON object's fields, or a JSON array's items (friend_add sends a bare
/// list).
/// </summary>
class DRequest
{
	public Dictionary<string, object> dicParam = new Dictionary<string, object>();
	public object[] arrList = new object[0];

	public string GetString(string sKey)
	{
		object pValue;
		return dicParam.TryGetValue(sKey, out pValue) && pValue != null ? pValue.ToString() : string.Empty;
	}

	public int GetInt(string sKey)
	{
		int n;
		int.TryParse(GetString(sKey), out n);
		return n;
	}
}

/// <summary>
/// The wire encoding through the game's own DSharePrefMng (its constructor is protected, hence the
/// subclass). A request is AES_encrypt of a JSON value; a reply is the JSON string of the base64
/// of the AES-encrypted XML, which AES_decrypt turns back into the XML.
/// </summary>
class DServerCrypt : DSharePrefMng
{
	public DRequest ReadRequest(string sBody)
	{
		// AES_decrypt takes a JSON string; the zero padding of the last block stays on its result.
		string sJson = AES_decrypt(JsonWriter.Serialize(sBody)).TrimEnd('\0');
		object pValue = JsonReader.Deserialize(sJson);
		DRequest pRequest = new DRequest();
		if (pValue is Dictionary<string, object>)
			pRequest.dicParam = (Dictionary<string, object>)pValue;
		else if (pValue is object[])
			pRequest.arrList = (object[])pValue;
		return pRequest;
	}

	public string WriteReply(string sXml)
	{
		// Spaces fill the last AES block: the zero padding would stay on the game's decrypted text,
		// where Trim removes spaces but not zeros.
		int nPad = (16 - Encoding.UTF8.GetByteCount(sXml) % 16) % 16;
		return JsonWriter.Serialize(AES_encrypt(new DRawText(sXml + new string(' ', nPad))));
	}
}

/// <summary>
/// AES_encrypt writes its argument as JSON before encrypting; this text's JSON form is the text
/// itself, so the XML is encrypted as it stands, as the game's reply handlers read it.
/// </summary>
[JsonConverter(typeof(DRawTextConverter))]
class DRawText
{
	public string sText;

	public DRawText(string _sText)
	{
		sText = _sText;
	}
}

class DRawTextConverter : JsonConverter<DRawText>
{
	public override DRawText Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
	{
		throw new NotSupportedException();
	}

	public override void Write(Utf8JsonWriter writer, DRawText value, JsonSerializerOptions options)
	{
		writer.WriteRawValue(value.sText, true);
	}
}
