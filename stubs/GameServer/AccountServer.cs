// Stand-in for the game server's account web service (not rebuilt): plain HTTP on this machine, keeping its
// accounts for the run. /visitor makes a guest account and answers its id as text; /bind (account, email,
// password), /login (email, password) and /changepassword (email) read the form a WWWForm posts and answer JSON.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Web;

public class AccountServer : IDisposable
{
	class Binding
	{
		public string account;
		public string password;
	}

	readonly HttpListener _listener = new HttpListener();
	readonly Dictionary<string, Binding> _byEmail = new Dictionary<string, Binding>();
	readonly HashSet<string> _boundAccounts = new HashSet<string>();
	readonly Random _random = new Random();

	public AccountServer(string address, int port)
	{
		_listener.Prefixes.Add(string.Format("http://{0}:{1}/", address, port));
		_listener.Start();
		Task.Run(ServeLoop);
	}

	async Task ServeLoop()
	{
		while (true)
		{
			HttpListenerContext context;
			try
			{
				context = await _listener.GetContextAsync();
			}
			catch (Exception)
			{
				return;
			}
			string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
			string answer = Answer(context.Request.Url.AbsolutePath, HttpUtility.ParseQueryString(body));
			if (answer == null)
				context.Response.StatusCode = 404;
			byte[] bytes = Encoding.UTF8.GetBytes(answer ?? string.Empty);
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}
	}

	string Answer(string path, NameValueCollection form)
	{
		string email = form["email"] ?? string.Empty;
		Binding binding;
		_byEmail.TryGetValue(email, out binding);
		switch (path)
		{
			case "/visitor":
				return Guid.NewGuid().ToString("N");
			case "/bind":
				string account = form["account"];
				if (binding != null || !_boundAccounts.Add(account))
					return "{\"result\":1}";
				_byEmail[email] = new Binding { account = account, password = form["password"] };
				return "{\"result\":0}";
			case "/login":
				if (binding == null || binding.password != form["password"])
					return "{\"result\":1}";
				return string.Format("{{\"result\":0,\"account\":\"{0}\"}}", binding.account);
			case "/changepassword":
				if (binding == null)
					return "{\"result\":1}";
				binding.password = _random.Next(1000000).ToString("D6");
				return "{\"result\":0}";
		}
		return null;
	}

	public void Dispose()
	{
		_listener.Close();
	}
}
