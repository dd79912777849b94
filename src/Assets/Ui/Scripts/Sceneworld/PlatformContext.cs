/*
 * Wraps a native Android platform object, reached through Unity's Java bridge, for sign-in,
 * payment, sharing and device queries. Awake makes this component the singleton, fetches the
 * native object and gives it this GameObject's name. Requests go out through calls on m_sdkobj.
 * Results come back as JSON strings to the private Callback methods, which parse them, read a
 * Status field and forward it to the delegates stored by InitContext. Without a native object,
 * queries return fixed fallbacks and requests are skipped.
 */
using System;

using System.Reflection;

using LitJson;
using UnityEngine;

public class PlatformContext : MonoBehaviour
{
	/// <summary>
	/// Set only in Awake, so Instance stays null until this component has awoken.
	/// </summary>
	private static PlatformContext m_instance = null;
	
	// sign-in platforms, as Login takes them
	public static class PlatformType
	{
		public const int kPlatform_QQ = 1;
		public const int KPlatform_WX = 2;
	}

	// define callback
	public delegate void Callback(PlatformStatus code ,JsonData result);
	
	/// <summary>
	/// Handlers receive a status and the parsed JSON payload, which is null when InitContext
	/// reports a failure itself. InitContext fills each slot.
	/// </summary>
	private Callback m_initCallback = null;
	private Callback m_exitCallback = null;
	private Callback m_loginCallback = null;
	private Callback m_logoutCallback = null;
	private Callback m_buyProductCallback = null;
	private Callback m_requestOrderCallback = null;
	private Callback m_switchAccountCallback = null;
	private Callback m_registerGuestAccountCallback = null;
	
	// for hotupdate
	private Callback m_hotUpdateCallback = null;
	
	// platform status
	private AndroidJavaObject m_sdkobj = null;
	
	// config string
	private string m_configStr = null;
	
	// session string
	private string m_session = null;
	private string m_account = null;
	private string m_extraInfo = null;
	/// <summary>
	/// Holds a PlatformStatus value cast to int, written by Login.
	/// </summary>
	private int m_nPlatformSubType = 0;
	
	private PlatformContext()
	{
	}
	
	public static PlatformContext Instance
	{
		get { return m_instance; }
	}
	
	/// <summary>
	/// Looks the name up with Type.GetType, then in this class's assembly, then in the UnityEngine
	/// assembly, and returns null if none has it. The fallbacks matter when the name carries no
	/// assembly qualifier.
	/// </summary>
	public static Type GetType(string name)
    {
        Type t = Type.GetType(name);
        if (t == null)
        {
            //In the deployment environment let it search in current Assembly.
            Assembly asse = typeof(PlatformContext).Assembly;
            t = asse.GetType(name);
            if (t == null)
            {
                asse = typeof(UnityEngine.Object).Assembly;
                t = asse.GetType(name);
            }
        }
        return t;
    }
	
	public static string GetBuildVersion()
	{
		// Packs the version as major*1000000 + minor*1000 + patch, so "1.0.3" gives "1000003".
		// Minor and patch must stay under 1000, or different versions can pack to the same number.
		string strNowVer = "1.0.3";
		string[] value = strNowVer.Split('.');
		int iVer = 0;
		if(value.Length >= 3)
			iVer = Convert.ToInt32(value[2]);
		if(value.Length >= 2)
			iVer += Convert.ToInt32(value[1])*1000;
		if(value.Length >= 1)
			iVer += Convert.ToInt32(value[0])*1000*1000;
		
		string strRst = iVer.ToString();
		return strRst;
	}
	
	// 获取信息的Get方法
	public int platformSubType { get { return m_nPlatformSubType; } }
	
	// login info
	public string Session { get { return m_session; } }
	public string Account { get { return m_account; } }
	public string ExtraInfo { get { return m_extraInfo; } }
	
	public string GetIpAndPortURL()
	{
		// m_sdkobj is null when the native class returns no instance. In that case each wrapper
		// below returns a fallback such as null, false, -1, 0 or a fixed string instead of calling
		// it.
		if( m_sdkobj != null)
		{
			return m_sdkobj.Call<string>("GetIpAndPortURL");
		}
		else
			return string.Empty;
	}
	
	public string ChannelName
	{ 
		get 
		{
			if (m_sdkobj != null)
			{
				return m_sdkobj.Call<string>("getChannelName");
			}
			return null;
		}
	}
	
	public int ChannelId
	{
		get
		{
			if (m_sdkobj != null)
			{
				return m_sdkobj.Call<int>("getChannelId");
			}
			return -1;
		}
	}
	
	public string ChannelSid
	{
		get
		{
			if (m_sdkobj != null)
			{
				return m_sdkobj.Call<string>("getChannelSid");
			}
			return null;
		}
	}
	
	public string GetstrOsVer()
	{
		return "1.0";
	}
	
	public string GetAdudid()
	{
		return SystemInfo.deviceUniqueIdentifier;
	}

	public string MacAddress
	{
		get
		{	
			if (m_sdkobj != null)
			{	
				return m_sdkobj.Call<string>("getMacAddress");
			}
			
			return null;
		}
	}
	
	public string DeviceId
	{
		get
		{	
			if (m_sdkobj != null)
			{	
				return m_sdkobj.Call<string>("getDeviceId");
			}
			
			return null;
		}
	}
	
	public string IMEI
	{
		get
		{	
			// Falls back to the MAC address when no device id comes back; without a native object
			// both are null.
			string id = DeviceId;
			if (id == null)
				return MacAddress;
			return id;
		}
	}
	
	public bool NetworkConnected
	{
		get
		{
			if (m_sdkobj != null)
			{
				return m_sdkobj.Call<bool>("isNetworkConnected");
			}
			
			return false;	
		}
	}	
	
	public bool WifiConnected
	{
		get
		{
			if (m_sdkobj != null)
			{
				return m_sdkobj.Call<bool>("isWifiConnected");
			}
			
			return false;	
		}
	}	
	
	public bool MobileConnected
	{
		get
		{
			if (m_sdkobj != null)
			{
				return m_sdkobj.Call<bool>("isMobileConnected");
			}
			
			return false;	
		}
	}	
	
	public string OsName
	{
		get 
		{
			if (m_sdkobj != null)
			{
				return m_sdkobj.Call<string>("getOsName");
			}
			return "ANDK";
		}
	}	
	
	public string OsVersion
	{
		get
		{
			if (m_sdkobj != null)
			{
				return m_sdkobj.Call<string>("getOsVersion");
			}
			return "1.0";
		}
	}	
	
	public bool IsLogin
	{
		get
		{
			if (m_sdkobj != null)
			{
				return m_sdkobj.Call<bool>("isLogin");
			}
			
			return false;
		}
	}
	
	public bool IsGuest
	{
		get
		{
			if (m_sdkobj != null)
			{
				return m_sdkobj.Call<bool>("isGuest");
			}
			
			return false;
		}
	}
	
	public bool IsDelayLogin
	{
		get
		{
			if (m_sdkobj != null)
			{
				return m_sdkobj.Call<bool>("isDelayLogin");
			}	
			
			return false;
		}
	}
	
	void Awake()
	{
		// Set first so that Instance is available to code running after this Awake.
		m_instance = this;
		// create instance
		AndroidJavaObject cls = new AndroidJavaClass("com.tellanor.wormhole.PlatformContext");
		// The Java class's static getInstance supplies the native object. This GameObject's name
		// is then handed over so native code can address its replies to the private Callback
		// methods here.
		m_sdkobj = cls.CallStatic<AndroidJavaObject>("getInstance");
		
		if( m_sdkobj != null)
			m_sdkobj.Call("setGameObject", new object[] {this.name});
		
		// Keeps the object, and with it the callback routing, alive across scene loads.
		UnityEngine.Object.DontDestroyOnLoad(this.gameObject);
	}
	
	/// <summary>
	/// Reads a text asset from a Resources folder; a missing asset logs an error and yields null.
	/// </summary>
	string LoadConfig(string path)
	{
		TextAsset textAsset = Resources.Load<TextAsset>(path);
		if (textAsset == null)
		{
			Debug.LogError (string.Format("Platform Config file {0} not exist!", path));
			return null;
		}
		
		return textAsset.text;
	}
	
	// method
	public void SetUserInfo(String id, String nickname, String channelUserInfo)
	{
		if( m_sdkobj != null)
			m_sdkobj.Call("setUserInfo", new object[] {id, nickname, channelUserInfo});
	}
	
	public void SetDevilerUrl(String url)
	{
		if( m_sdkobj != null)
			m_sdkobj.Call("setDevilerUrl", new object[] {url});
	}
	
	public void SetOrderUrl(String url)
	{
		if( m_sdkobj != null)
			m_sdkobj.Call("SetOrderUrl", new object[] {url});
	}
	
	public void Set185ServerId(String serverId)
	{
		if (m_sdkobj != null)
			m_sdkobj.Call("Set185ServerId", new object[] { serverId });
	}
	
	public void SetServerInfo(String id, String name)
	{
		if( m_sdkobj != null)
			m_sdkobj.Call("setServerInfo", new object[] {id, name});
	}
	
	public void SetGameInfo(string data)
	{
		// Null or empty data is sent as an empty JSON object, so the native call never receives an
		// empty string.
		if( m_sdkobj != null)
			m_sdkobj.Call("setGameInfo", new object[] { string.IsNullOrEmpty(data) ? "{}" : data });
	}
	
	public void CheckTokenResult(bool bSucces)
	{
	}

	public string GetIPv6(string mHost, string mPort)
	{
		// No lookup happens; the result is simply the host with "&&ipv4" appended.
		return mHost + "&&ipv4";
	}
	
	//******************************************** new full sdk ********************************************//
	// interface method
	public void InitContext(Callback initCB, Callback destroyCB, Callback loginCB, Callback logoutCB, Callback buyCB, Callback requestOrderCB, Callback switchAccountCB, Callback registerGuestAccountCB)
	{
		// Callbacks are stored before initContext is called, so the later reply through
		// InitContextCallback finds them in place.
		m_initCallback = initCB;
		m_exitCallback = destroyCB;
		m_loginCallback = loginCB;
		m_logoutCallback = logoutCB;
		m_buyProductCallback = buyCB;
		m_requestOrderCallback = requestOrderCB;
		m_switchAccountCallback = switchAccountCB;
		m_registerGuestAccountCallback = registerGuestAccountCB;
		try
		{
			// With no native object nothing is called and no init callback fires at all.
			bool bIsValidCtx = m_sdkobj != null;
			if(bIsValidCtx)
			{
				m_sdkobj.Call<bool>("initContext");
			}
        }
        catch(Exception)
        {
			// Only a Java call that throws is reported here, as InitFail with null data; success
			// arrives through InitContextCallback.
			if(m_initCallback != null)
				m_initCallback(PlatformStatus.InitFail, null);
        }
	}
	
	public void ExitContext()
	{
		if( m_sdkobj != null)
			m_sdkobj.Call<bool>("destroyContext");
	}
	
//================================================
// login sdk
//================================================
	public void Login(int nParam)
	{
		if (m_sdkobj != null)
		{
			// 0 records Login as the sub type and any other value records RecLogin. The parameter
			// is passed unchanged to the native login, and nothing is stored without a native
			// object.
			if (nParam == 0)
			{
				m_nPlatformSubType = (int)PlatformStatus.Login;
			}
			else
			{
				m_nPlatformSubType = (int)PlatformStatus.RecLogin;
			}
			
			m_sdkobj.Call("login", nParam);
		}
	}
	
	public void Logout()
	{
		if (m_sdkobj != null)
		{
			m_sdkobj.Call("logout");
		}
	}
	
	public void SwitchAccount()
	{
		if (m_sdkobj != null)
		{
			m_sdkobj.Call("switchAccount");
		}
	}
	
	public void RegisterGuestAccount()
	{	
		if (m_sdkobj != null)
		{
			m_sdkobj.Call("registerGuestAccount");
		}
	}
	
	public void ShowToolbar()
	{
		if (m_sdkobj != null)
		{
			m_sdkobj.Call("showToolbar");
		}
	}
	
	public void HideToolbar()
	{
		if (m_sdkobj != null)
		{
			m_sdkobj.Call("hideToolbar");
		}
	}
	
	//
	// callback for sdk message
	//
	private void InitContextCallback(string values)
	{
		// The init reply is reported as Success whatever the JSON contains.
		JsonData jsonObject = JsonMapper.ToObject(values);
		if(m_initCallback != null)
		{
			m_initCallback(PlatformStatus.Success, jsonObject);
		}
	}
	
	private void DestroyContextCallback(string values)
	{
		// JSON is parsed only when a handler is set; a missing Status counts as QuitSuccess.
		if(m_exitCallback != null)
		{
			JsonData jsonObject = JsonMapper.ToObject(values);
			int statusCode = JSONUtil.GetIntValue(jsonObject, "Status", (int)PlatformStatus.QuitSuccess);
			m_exitCallback((PlatformStatus)statusCode, jsonObject);
		}
	}
	
	private void LoginCallback(string values)
	{
		JsonData jsonObject = JsonMapper.ToObject(values);
		// A missing Status counts as Failure. Only a Success reply replaces the session, account
		// and extra info, using empty strings for absent keys. Other statuses leave the previous
		// values in place.
		int statusCode = JSONUtil.GetIntValue(jsonObject, "Status", (int)PlatformStatus.Failure);
		if (statusCode == (int)PlatformStatus.Success)
		{
			m_session = JSONUtil.GetStringValue(jsonObject, "Session", string.Empty);
			m_account = JSONUtil.GetStringValue(jsonObject, "Account", string.Empty);
			m_extraInfo = JSONUtil.GetStringValue(jsonObject, "ExtraInfo", string.Empty);
		}
			
		if(m_loginCallback != null)
		{
			m_loginCallback((PlatformStatus)statusCode, jsonObject);
		}
	}		
	
	private void LogoutCallback(string values)
	{
		JsonData jsonObject = JsonMapper.ToObject(values);
		// A missing Status counts as LogoutSuccess. The stored session and account are not cleared
		// here.
		int statusCode = JSONUtil.GetIntValue(jsonObject, "Status", (int)PlatformStatus.LogoutSuccess);
		if(m_logoutCallback != null)
		{
			m_logoutCallback((PlatformStatus)statusCode, jsonObject);
		}
	}
	
	public void BuyProduct(string name, string productId, string price, string desc, string gameInfo, int count = 0, bool sync = true)
	{
		if (m_sdkobj != null)
		{
			// Arguments go in this fixed order, with count defaulting to 0 and sync to true. The
			// outcome arrives later as JSON through the purchase callbacks.
			m_sdkobj.Call("purchase", new object[] {name, productId, price, desc, gameInfo, count, sync});
		}
	}
	
	private void RequestOrderCallback(string values)
	{
		if(m_requestOrderCallback != null)
		{
			JsonData jsonObject = JsonMapper.ToObject(values);
			// A missing Status counts as Cancel.
			int statusCode = JSONUtil.GetIntValue(jsonObject, "Status", (int)PlatformStatus.Cancel);
			m_requestOrderCallback((PlatformStatus)statusCode, jsonObject);
		}
	}
	
	private void BuyProductCallback(string values)
	{
		JsonData jsonObject = JsonMapper.ToObject(values);
		// A missing Status counts as PurchaseFailure.
		int statusCode = JSONUtil.GetIntValue(jsonObject, "Status", (int)PlatformStatus.PurchaseFailure);
		if(m_buyProductCallback != null)
		{
			m_buyProductCallback((PlatformStatus)statusCode, jsonObject);
		}
	}
	
	// 切换账号回调
	private void SwitchAccountCallback(string values)
	{
		Debug.Log("SwitchAccountCallback");
		if (m_switchAccountCallback != null)
		{
			JsonData jsonObject = JsonMapper.ToObject(values);
			// A missing Status counts as SwitchAccountCancel; nothing is parsed or forwarded
			// without a handler.
			int statusCode = JSONUtil.GetIntValue(jsonObject, "Status", (int)PlatformStatus.SwitchAccountCancel);
			m_switchAccountCallback((PlatformStatus)statusCode, jsonObject);
		}
	}
	
	// 游客注册回调
	private void RegisterGuestAccountCallback (string values)
	{
		Debug.Log("RegisterGuestAccount");
		if (m_registerGuestAccountCallback != null)
		{
			JsonData jsonObject = JsonMapper.ToObject(values);
			// A missing Status counts as RegisterGuestAccountCancel.
			int statusCode = JSONUtil.GetIntValue(jsonObject, "Status", (int)PlatformStatus.RegisterGuestAccountCancel);
			m_registerGuestAccountCallback((PlatformStatus)statusCode, jsonObject);
		}
	}
	
	public void ExitCallBack(Callback callback)
	{
		// Replaces the exit handler that InitContext stored; a later InitContext overwrites it
		// again.
		this.m_exitCallback = callback;
	}
	
	public void ShareGame(String type, String title, String desc, String link, String image)
	{
		if(m_sdkobj != null)
		{
			m_sdkobj.Call("ShareGame", new object[] { type, title, desc, link, image});
		}
	}
	public int PurchaseType
	{
		get
		{
			if (m_sdkobj != null)
			{
				return m_sdkobj.Call<int>("getPurchaseType");
			}
			return 0;
		}
	}
	
	public void Buy9sPlaySmall()
	{
		if (m_sdkobj != null)
		{
			m_sdkobj.Call("Buy9sPlaySmall");
		}
	}
	public void Buy9sPlayCard()
	{
		if (m_sdkobj != null)
		{
			m_sdkobj.Call("Buy9sPlayCard");
		}
	}
	public void Get9sPlayWebAcount()
	{
		if (m_sdkobj != null)
		{
			m_sdkobj.Call("Get9sPlayWebAcount");
		}
	}
	public void CopyText(string text)
	{
		if (m_sdkobj != null)
		{
			m_sdkobj.Call("CopyText", new object[] {text});
		}
	}
	public void Show9sPlayEvaluate(int id)
	{
		if (m_sdkobj != null)
		{
			m_sdkobj.Call("Show9sPlayEvaluate", new object[] { id });
		}
	}
	public void Binding9sPlayAcount()
	{
		if (m_sdkobj != null)
		{
			m_sdkobj.Call("Binding9sPlayAcount");
		}
	}

	public void Transfer9sPlayAcount()
	{
		if (m_sdkobj != null)
		{
			m_sdkobj.Call("Transfer9sPlayAcount");
		}
	}
	private void GetWebAcountCallback(string values)
	{
		JsonData jsonObject = JsonMapper.ToObject(values);
		// Absent Account or Password keys become empty strings before both are passed to the
		// options UI.
		string webAccount = JSONUtil.GetStringValue(jsonObject, "Account", string.Empty);
		string webPassword = JSONUtil.GetStringValue(jsonObject, "Password", string.Empty);
		GameOptionsUI.Instance.ShowMycardAcccount(webAccount, webPassword);
	}
}
