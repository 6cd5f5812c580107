// Stand-in for the Unity engine's WWW: an HTTP request sent with HttpClient as a background task that the frame loop polls.
using System;
using System.Collections;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static readonly HttpClient s_client = new HttpClient();
		internal static int s_nPending;		// requests not answered yet

		readonly Task m_task;
		string m_sError;
		byte[] m_bytes;
		Texture2D m_texture;

		public string url { get; private set; }

		// A GET.
		public WWW(string url)
		{
			this.url = url;
			m_task = Send(null, null);
		}

		// A POST of the bytes, with the headers given.
		public WWW(string url, byte[] postData, Hashtable headers)
		{
			this.url = url;
			m_task = Send(postData, headers);
		}

		// A bad url, like a failed request, ends with an error rather than an exception.
		async Task Send(byte[] postData, Hashtable headers)
		{
			Interlocked.Increment(ref s_nPending);
			try
			{
				HttpRequestMessage req = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
				if (postData != null)
				{
					req.Content = new ByteArrayContent(postData);
					req.Content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");
					foreach (DictionaryEntry h in headers)
					{
						string sKey = h.Key.ToString(), sValue = h.Value.ToString();
						if (sKey.Equals("Content-Type", StringComparison.OrdinalIgnoreCase)) req.Content.Headers.ContentType = MediaTypeHeaderValue.Parse(sValue);
						else if (sKey.Equals("Content-Length", StringComparison.OrdinalIgnoreCase)) continue;	// HttpClient counts the bytes itself
						else req.Headers.TryAddWithoutValidation(sKey, sValue);
					}
				}
				using (HttpResponseMessage resp = await s_client.SendAsync(req).ConfigureAwait(false))
				{
					m_bytes = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
					if (!resp.IsSuccessStatusCode) m_sError = (int)resp.StatusCode + " " + resp.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				m_sError = e.Message;
			}
			finally
			{
				Interlocked.Decrement(ref s_nPending);
			}
		}

		public bool isDone { get { return m_task.IsCompleted; } }
		public string error { get { return isDone ? m_sError : null; } }
		public string text { get { return isDone && m_bytes != null ? Encoding.UTF8.GetString(m_bytes) : ""; } }

		// Images are not decoded here: a downloaded picture is a blank texture; a failed download has none.
		public Texture2D texture
		{
			get
			{
				if (!isDone || m_sError != null) return null;
				if (m_texture == null) m_texture = new Texture2D { name = url };
				return m_texture;
			}
		}

		public void Dispose() { }
	}
}
