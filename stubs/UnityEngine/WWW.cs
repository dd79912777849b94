// Stand-in for the Unity engine (UnityEngine): WWW fetches file:// and http:// addresses for real.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static readonly HttpClient _client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
		readonly Task<byte[]> _task;
		string _error;

		public WWW(string url) : this(url, (WWWForm)null)
		{
		}

		public WWW(string url, WWWForm form)
		{
			this.url = url;
			_task = Fetch(url, form);
		}

		public string url { get; private set; }
		public bool isDone { get { return _task.IsCompleted; } }

		public string error
		{
			get
			{
				if (!_task.IsCompleted)
					return null;
				if (_task.IsFaulted)
					return (_task.Exception.InnerException ?? _task.Exception).Message;
				return _error;
			}
		}

		public byte[] bytes
		{
			get { return _task.IsCompleted && !_task.IsFaulted ? _task.Result : new byte[0]; }
		}

		public string text
		{
			get { return System.Text.Encoding.UTF8.GetString(bytes); }
		}

		async Task<byte[]> Fetch(string address, WWWForm form)
		{
			Uri uri = new Uri(address);
			if (uri.IsFile)
				return await File.ReadAllBytesAsync(uri.LocalPath);
			HttpResponseMessage response = form == null
				? await _client.GetAsync(uri)
				: await _client.PostAsync(uri, new FormUrlEncodedContent(form._fields));
			if (!response.IsSuccessStatusCode)
				_error = string.Format("{0} {1}", (int)response.StatusCode, response.ReasonPhrase);
			return await response.Content.ReadAsByteArrayAsync();
		}

		/// <summary>
		/// Does nothing, and a request still under way keeps running, unlike Unity, where Dispose
		/// aborts it.
		/// </summary>
		public void Dispose()
		{
		}
	}

	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> _fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value)
		{
			_fields.Add(new KeyValuePair<string, string>(fieldName, value));
		}

		public void AddField(string fieldName, int i)
		{
			AddField(fieldName, i.ToString());
		}
	}
}
