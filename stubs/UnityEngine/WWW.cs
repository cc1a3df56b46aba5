// Stand-in for the Unity engine's WWW and WWWForm: a real form POST to the address as written.
// The standard proxy setting HTTP_PROXY, read at each request, points every host at the game
// server stand-in on this machine. The request completes before the constructor returns, so a
// coroutine that yields the WWW resumes on the next frame; `error` says why a request failed.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;

namespace UnityEngine
{
	public sealed class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value)
		{
			fields.Add(new KeyValuePair<string, string>(fieldName, value ?? string.Empty));
		}

		public void AddField(string fieldName, int value)
		{
			AddField(fieldName, value.ToString());
		}
	}

	public sealed class WWW
	{
		static readonly Dictionary<string, HttpClient> clients = new Dictionary<string, HttpClient>();

		public string text = string.Empty;
		public string error;

		public WWW(string url, WWWForm form)
		{
			try
			{
				using (HttpResponseMessage response = Client().PostAsync(url, new FormUrlEncodedContent(form.fields)).Result)
				{
					text = response.Content.ReadAsStringAsync().Result;
					if (!response.IsSuccessStatusCode)
					{
						error = (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				}
			}
			catch (AggregateException e)
			{
				error = e.GetBaseException().Message;
			}
		}

		public bool isDone
		{
			get { return true; }
		}

		static HttpClient Client()
		{
			string proxy = Environment.GetEnvironmentVariable("HTTP_PROXY") ?? Environment.GetEnvironmentVariable("http_proxy") ?? string.Empty;
			lock (clients)
			{
				if (!clients.TryGetValue(proxy, out HttpClient client))
				{
					var handler = new HttpClientHandler { UseProxy = proxy.Length > 0, Proxy = proxy.Length > 0 ? new WebProxy(proxy) : null };
					client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(10) };
					clients[proxy] = client;
				}
				return client;
			}
		}
	}
}
