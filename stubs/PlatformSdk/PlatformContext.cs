// Stand-in for the platform SDK (sign-in and billing; the Java class com.tellanor.wormhole.PlatformContext
// that PlatformContext.Awake reaches through AndroidJavaClass): a plain stand-in, not the SDK. It answers
// the calls the game makes by name; sign-in signs in this machine's local account, and every purchase
// answers unpaid. Its answers come back as the SDK sends them: a by-name message to the game's object.
using System;
using UnityEngine;

namespace com.tellanor.wormhole
{
	public class PlatformContext
	{
		/// <summary>The setting for the server list's address: a file or loopback address on this machine.</summary>
		public static string IpAndPortURL = string.Empty;

		static PlatformContext _instance;
		string _gameObjectName;
		string _account;
		string _deliverUrl;
		string _orderUrl;

		public static PlatformContext getInstance()
		{
			if (_instance == null)
				_instance = new PlatformContext();
			return _instance;
		}

		public void setGameObject(string name)
		{
			_gameObjectName = name;
		}

		public string GetIpAndPortURL()
		{
			return IpAndPortURL;
		}

		public bool isDelayLogin()
		{
			return false;
		}

		public bool isLogin()
		{
			return _account != null;
		}

		public bool initContext()
		{
			Answer("InitContextCallback", "{\"Status\":0}");
			return true;
		}

		public bool destroyContext()
		{
			Answer("DestroyContextCallback", "{\"Status\":0}");
			return true;
		}

		public void login(int param)
		{
			_account = "local-" + SystemInfo.deviceUniqueIdentifier;
			Answer("LoginCallback", string.Format("{{\"Status\":{0},\"Session\":\"{1}\",\"Account\":\"{2}\"}}",
				(int)PlatformStatus.Success, Guid.NewGuid().ToString("N"), _account));
		}

		public void logout()
		{
			_account = null;
			Answer("LogoutCallback", string.Format("{{\"Status\":{0}}}", (int)PlatformStatus.LogoutSuccess));
		}

		public void setDevilerUrl(string url)
		{
			_deliverUrl = url;
		}

		public void SetOrderUrl(string url)
		{
			_orderUrl = url;
		}

		public void purchase(string name, string productId, string price, string desc, string gameInfo, int count, bool sync)
		{
			Answer("BuyProductCallback", string.Format("{{\"Status\":{0}}}", (int)PlatformStatus.PurchaseFailure));
		}

		// The rating prompt: the player is not asked here.
		public void Show9sPlayEvaluate(int type)
		{
			Debug.Log("rating prompt " + type);
		}

		// The SDK's answers reach the game on its main thread, by name, on a later frame.
		void Answer(string method, string json)
		{
			string target = _gameObjectName;
			Engine.Schedule(0f, () =>
			{
				GameObject go = GameObject.Find(target);
				if (go != null)
					go.SendMessage(method, json, SendMessageOptions.DontRequireReceiver);
			});
		}
	}
}
