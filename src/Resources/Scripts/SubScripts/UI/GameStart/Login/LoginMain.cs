/*
 * Runs the login scene as a state machine that Update polls every frame. Start plays an intro
 * movie, restores sound and sleep settings, sets the state to kLoginPlatform, and registers the
 * LoginNotice handler once PacketManager exists. From there, callbacks and coroutines move _state
 * forward: fetch the server list, download bundles, load data tables, show the announcement, then
 * connect to the selected server. The server-list XML fills ClientSocket.Instance.clientLoginInfo
 * and decides whether bundles must come from the server. After login, OnRecvLoginInfo chains four
 * replies and sends a single LoginNotice, whose answer either loads UIScene or shows a notice
 * image.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Net.Sockets;

using HELLO_HERO;
using LitJson;

public class LoginMain : MonoBehaviour {
	/// <summary>
	/// Set in Awake and cleared in OnDestroy, so it points at the live login screen only while this
	/// object exists.
	/// </summary>
	public static LoginMain	Instance;
	/// <summary>
	/// Update acts on just five values (kLoginPlatform, kCDNInfoServerConnect, kBundleDownload,
	/// kWaitLoadingTable, kShowServerManager); all others are wait states that Update skips until a
	/// callback or coroutine changes _state.
	/// </summary>
	public enum LoginState
	{
		kStateNone = 0,
		kPlayPrologue,
		kCDNInfoServerConnect,				
		kCDNInfoWait,				
		kHSPLoginWait,
		kBundleTableDownload,
		kBundleDownload,
		kWaitLoadingTable,

		kWaitLoginServerConnect,
	
		kLogin,

		kLoginWait,
		kWaitServerIp,
		kWaitWhile,

		kLoginPlatform,
		kWaitforLoginPlatform,

		kShowServerManager,
	}
	LoginState State = LoginState.kStateNone;
	/// <summary>
	/// Plain pass-through with no side effects, so ChangeState and direct assignment behave the
	/// same.
	/// </summary>
	public LoginState _state { get { return State; } set { State = value; } }
		
	public UIRoot			_loginUIRoot;
	public GameObject		_loadPanelObj;
	public UIButton			_WXLoginButton;
	public UIButton			_QQLoginButton;
	public UILabel			_label_TotalProgress;
	public UILabel			_label_CurFileProgress;
	public UISprite			_sprite_CurProgress;

	public UILabel			_staticLabel_DownloadTip;			// "wait while loading... // wait while downloading..
	public GameObject		_blackPanel;

	/// <summary>
	/// Only read in ShowServerManager, which stores it in PlayerPrefs under the key held in
	/// CLIENT_VERSION.
	/// </summary>
	public int newVersion;
	/// <summary>
	/// Set by LoadServerIpAndPort: true when the server list Version differs from
	/// ResourceManager._buildVersion. When the notice is "test", a true value shows the
	/// version-too-old box instead of starting bundle loading.
	/// </summary>
	public bool loadBundleFromServer = false;

	public GameObject ServerSelectObj;
	public GameObject AccountLogingObj;

	public string CLIENT_VERSION = "CLIENT_VERSION";

	/// <summary>
	/// Each flag is set once its reply reaches OnRecvLoginInfo. None is ever reset here, so
	/// _isSendLoginNotice is what keeps the final requests from being sent twice.
	/// </summary>
	bool					_recvUserInfo = false;
	bool					_recvHeroInven = false;
	bool					_recvGuardian = false;
	bool					_recvAchieveInfo = false;
	/// <summary>
	/// One value per flag above. Each value selects the follow-up request sent when that reply
	/// arrives.
	/// </summary>
	public enum LoginRecvInfoType
	{
		kUserInfo = 0,
		kHeroInven,
		kGuardianInfo,
		kAchieve,
	}

	/// <summary>
	/// False while Start sets up sound, screen and tables. Becomes true before Start waits for
	/// PacketManager.
	/// </summary>
	public bool			_bStarted = false;
	public UILabel 		_versionLabel;
    /// <summary>
    /// Shows or hides both platform buttons together. Showing them also logs out of
    /// PlatformContext, so a button press begins a fresh platform login.
    /// </summary>
    public void ShowLoginPanel(bool bShow)
    {
		_WXLoginButton.gameObject.SetActive(bShow);
		_QQLoginButton.gameObject.SetActive(bShow);

		if (bShow)
		{
			PlatformContext.Instance.Logout();
		}
    }
	public void ChangeState( LoginState state )
	{
		_state = state;
	}

	/// <summary>
	/// Sets Instance and loads the InGameSystemMessage table before Start runs, since Start's
	/// localized text lookups follow.
	/// </summary>
	void Awake()
	{
		Instance = this;

		_state = LoginState.kStateNone;
		
		_loadPanelObj.SetActive(false);
		LoginMain.Instance.ShowLoginPanel(false);

		TextAsset inGameSystemMessage = ResourceManager.Instance.RetrieveObject<TextAsset> (string.Format ("Resources/XMLInPackage/InGameSystemMessageTable"));
		HELLO_HERO.DataTable.InitializeTable (inGameSystemMessage.ToString (), "InGameSystemMessage");
	}

	// Use this for initialization
	IEnumerator Start () 
	{

		_versionLabel.text = ResourceManager.Instance.GetVersionString();
		
		_bStarted = false;

        // When the movie call returns true, one end-of-frame is awaited before the black cover
        // panel is hidden.
        if (Handheld.PlayFullScreenMovie("Heroes_Kingdom_ingame1280.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput))
        {
            yield return new WaitForEndOfFrame();
        }
        
        _blackPanel.SetActive(false);
		_staticLabel_DownloadTip.text = InGameSystemMessage.GetPropertyFromLanguage("loadGameResource");

		LoginLoadingUI.Instance._loadingLabel.text = InGameSystemMessage.GetPropertyFromLanguage("versionCheck");
		LoginLoadingUI.Instance.gameObject.SetActive(true);

		// On the next Update this state either starts the server-list download (delayed login) or
		// calls PreLogin and waits.
		_state = LoginState.kLoginPlatform;

		// Both keys default to 1. The global listener is muted only when music and sound are both
		// stored as 0.
		SoundManager.Instance.m_musicOnOff =PlayerPrefs.GetInt("MusicOnOff",1);
		SoundManager.Instance.m_soundOnOff =PlayerPrefs.GetInt("SoundOnOff",1);

		if(SoundManager.Instance.m_musicOnOff == 0 &&
		   SoundManager.Instance.m_soundOnOff == 0){
			AudioListener.volume = 0;
		}
		SoundManager.Instance.PlayMusic("BGM_Title");
		
		// Only a stored -2 keeps Unity's system sleep setting. Any other value, including the
		// default 0, becomes -1, which keeps the screen from sleeping.
		int _playerScreenSleep = PlayerPrefs.GetInt("ScreenSleep",0);
		if(_playerScreenSleep == -2){
			Screen.sleepTimeout = -2;
		}else{
			Screen.sleepTimeout = -1;
		}

		_loadPanelObj.SetActive(false);
		
		TextAsset systemMessageTable = ResourceManager.Instance.RetrieveObject<TextAsset>(string.Format("Resources/XMLInPackage/InGameSystemMessageTable"));
		HELLO_HERO.DataTable.InitializeTable(systemMessageTable.ToString(), "InGameSystemMessage");

		_bStarted = true;

		// Checks every 0.1 s until PacketManager exists, because the handler must be registered
		// before the LoginNotice reply from OnRecvLoginInfo can be handled.
		while (PacketManager.Instance == null)
		{
			yield return new WaitForSeconds(0.1f);
		}
		PacketManager.Instance.AddPacket(PacketType.LoginNotice, Recv_LoginNotice);

		PlatformAction.GetInstance().InitExitCB();
	}
	/// <summary>
	/// Moves to kCDNInfoServerConnect so the next Update starts LoadServerIpAndPort.
	/// </summary>
	public void OnHSPLogin()
	{
		_state = LoginState.kCDNInfoServerConnect;
	}
	void OnDestroy()
	{
		Instance = null;
	}

	/// <summary>
	/// Each reply triggers the request for the next stage: user info requests PVP data and the hero
	/// inventory; the hero inventory requests the guardian list and item inventory; guardian info
	/// requests the achievement list when LoadData returns false. If a manager's Instance is null,
	/// its request is simply skipped.
	/// </summary>
	public void OnRecvLoginInfo(LoginRecvInfoType infoType)
	{
        switch (infoType)
        {
			case LoginRecvInfoType.kUserInfo 	:
				PvpArenaManager.Instance.Send_C2S_Pvp_Arena_Info();
				PvpTeamManager.Instance.Send_C2S_PvpInfo();

				if (HeroInven.Instance != null)
				{
					HeroInven.Instance.Send_C2S_Hero_Inven(false);
				}
				
				_recvUserInfo = true;
				break;
			case LoginRecvInfoType.kHeroInven:
				if (TownInfo.Instance != null)
				{
					TownInfo.Instance.Send_C2S_Guardian_List(ClientSocket.Instance._loginResult.userID);
				}
				if (ItemInven.Instance != null)
				{
					ItemInven.Instance.Send_C2S_Item_Inven(false);
				}
				_recvHeroInven = true;
				break;
			case LoginRecvInfoType.kGuardianInfo :
				if (AchieveStorage.Instance != null)
				{
					AchieveStorage.Instance.SetUserAchieve();
				
					if (!AchieveStorage.Instance.LoadData())
					{
						AchieveStorage.Instance.Send_C2S_Achieve_List(AchieveStorage.UpdateType.kBegin);
					}
				}
				_recvGuardian = true;
				break;
			case LoginRecvInfoType.kAchieve :
				_recvAchieveInfo = true;
				break;
        }

		// Runs only when all four flags are true and no notice has been sent yet. It sends the
		// event and town battle requests, then the LoginNotice, whose reply comes back to
		// Recv_LoginNotice.
		if ((_recvUserInfo && _recvHeroInven && _recvGuardian && _recvAchieveInfo) && (!_isSendLoginNotice))
		{
			_isSendLoginNotice = true;
			
			// event list
			UserInfo.Instance.Send_C2S_Event_List();
			UserInfo.Instance.Send_Event_Gather_List();
			UserInfo.Instance.Send_C2S_Event_Gather_RankRewardList();
			
			// battle town info
			TownInfo.Instance.Send_C2S_Town_Battle_Info();
			TownInfo.Instance.Send_C2S_Town_Battle_History(false);

			CPacket request = new CPacket();
			C2S_LoginNotice sendData = new C2S_LoginNotice();
			
			request.AddBsonPacket(sendData, PacketType.LoginNotice);
			ClientSocket.Instance.SendPacketWaitRequest(request);
		}
	}

	bool _isSendLoginNotice = false;

	/// <summary>
	/// An inactive notice goes straight to UIScene. An active one shows the image picked from
	/// img_url by the country key at 1280x720; Escape in Update, or LoadUIScene, closes it.
	/// </summary>
	void Recv_LoginNotice(CPacket packet)
	{
		S2C_LoginNotice recvPacket = packet.GetBsonPacket<S2C_LoginNotice>();
		
		if (recvPacket.isActive == false)
		{
			LoadUIScene();
		}
		else
		{
			_loginNoticeObj.SetActive(true);
			_loginNoticeSprite.SetTexture(recvPacket.img_url[CountryManager.GetCountry()], new Vector2(1280, 720));
		}
	}

	public DownloadSprite	_loginNoticeSprite;
	public GameObject		_loginNoticeObj;
	
	/// <summary>
	/// Hides the notice and the load panel before LoginLoadingUI switches to the scene named
	/// "UIScene".
	/// </summary>
	public void LoadUIScene()
	{
		_loginNoticeObj.SetActive(false);
		_loadPanelObj.SetActive(false);

		LoginLoadingUI.Instance.LoadScene("UIScene");
	}

	// cdn 쪽 파일 다운로드 받는 체크..
	public void SetCdnDownloadCheck()
	{
		StartCoroutine("CdnDownloadCheck");
	}

	float		_cdnWaitTimer;

	/// <summary>
	/// Checks once a second for the CDN config. Past 30 s of real time it shows a failure box whose
	/// action is "Application.Quit" and stops; for example, a config loaded at 12 s passes. It then
	/// polls every 0.1 s for the ACCEPT_TERMS key before moving to kBundleDownload.
	/// </summary>
	IEnumerator CdnDownloadCheck()
	{
		ConnectUI.Instance.Show();
		// realtimeSinceStartup is used so the 30-second limit ignores Time.timeScale.
		_cdnWaitTimer = Time.realtimeSinceStartup;

		while (!LoadCDNConfigJSON.Instance.IsLoaded)
		{
			if ((Time.realtimeSinceStartup - _cdnWaitTimer) > 30)
			{
				MessageBoxUI.Instance.PushMessageBox(InGameSystemMessage.GetPropertyFromLanguage("CDNDownloadFailed"), gameObject, "Application.Quit");
				yield break;
			}
			
			yield return new WaitForSeconds(1);
		}

		while (!PlayerPrefs.HasKey("ACCEPT_TERMS"))
		{
			yield return new WaitForSeconds(0.1f);
		}

		_state = LoginState.kBundleDownload;
	}

	/// <summary>
	/// Latch that keeps the prologue and loaded-bundle paths from starting table loading again,
	/// since BundleDownload runs every frame while in kBundleDownload.
	/// </summary>
	bool _bDownloadOK = false;	
	/// <summary>
	/// Without bundles it loads the tables at once. With bundles it waits for _bAgree. When a patch
	/// is needed, the prologue download UI stays up until the bundle is loaded; table loading then
	/// starts once the prologue reports LoopPlay, otherwise the start panel is shown. Each path
	/// that loads tables switches to kWaitLoadingTable, which stops these per-frame calls.
	/// </summary>
	void BundleDownload()
	{
		if (ResourceManager.Instance._bUseBundle == true)
		{
			if (ResourceManager.Instance._bAgree == false)
				return;

			if (ResourceManager.Instance._bNeedPatch)
			{
				if (!ResourceManager.Instance._bBundleLoaded)
				{
					if (!PrologueUI.Instance.gameObject.activeInHierarchy)
					{
						ConnectUI.Instance.Hide ();
						PrologueUI.Instance.Show();
						PrologueUI.Instance.ShowDownloadUI();
					}
					return;
				}
				else
				{
					if (!_bDownloadOK)
					{
						if (PrologueUI.Instance.LoopPlay)
						{
							_bDownloadOK = true;
							PrologueUI.Instance.Hide();
							
							if (!_loadPanelObj.activeInHierarchy)
							{
								_loadPanelObj.SetActive(true);
							}
							
							_staticLabel_DownloadTip.text = InGameSystemMessage.GetPropertyFromLanguage("loadGameDatatable");
							HELLO_HERO.DataTable.Instance.LoadTableFromPCIenumerator();
							_state = LoginState.kWaitLoadingTable;
						}
						else
						{
							PrologueUI.Instance.ShowStartPanel();
						}
					}
				}
			}
			else
			{
				if (!ResourceManager.Instance._bBundleLoaded)
				{
					if (!_loadPanelObj.activeInHierarchy)
					{
						_loadPanelObj.SetActive(true);
					}
					
					if (ResourceManager.Instance._bNeedPatch)
					{
						_loadPanelObj.SetActive(true);
						_label_CurFileProgress.text = string.Format(InGameSystemMessage.GetPropertyFromLanguage("Label_DownloadCurrentFileProgress"), (int)(ResourceManager.Instance._downloadProgress*100));
						_label_TotalProgress.text = string.Format(InGameSystemMessage.GetPropertyFromLanguage("Label_DownloadTotalProgress"), ResourceManager.Instance._downloadCount+1, ResourceManager.Instance._downloadEndCount);
						
						_sprite_CurProgress.fillAmount = ResourceManager.Instance._downloadProgress;
					}
					else
					{
						_loadPanelObj.SetActive(false);
					
						// Table loading begins only when these download counters reach 1 and 2.
						// Until then this branch repeats each frame with the load panel hidden.
						if (ResourceManager.Instance._nTXTDownloadedNum == 1 && ResourceManager.Instance._nXMLDownloadedNum == 2)
						{
							_staticLabel_DownloadTip.text = InGameSystemMessage.GetPropertyFromLanguage("loadGameDatatable");
							HELLO_HERO.DataTable.Instance.LoadTableFromPCIenumerator();
							_state = LoginState.kWaitLoadingTable;
						}
					}
					
					return;
				}
				else
				{
					if (!_bDownloadOK)
					{
						_bDownloadOK = true;
						
						_staticLabel_DownloadTip.text = InGameSystemMessage.GetPropertyFromLanguage("loadGameDatatable");
						if (_state == LoginState.kBundleDownload)
						{
							HELLO_HERO.DataTable.Instance.LoadTableFromPCIenumerator();
							_state = LoginState.kWaitLoadingTable;
						}
					}
				}

			}
		}
		else
		{
			if (!_loadPanelObj.activeInHierarchy)
			{
				_loadPanelObj.SetActive(true);
			}
			
			_staticLabel_DownloadTip.text = InGameSystemMessage.GetPropertyFromLanguage("loadGameDatatable");
			HELLO_HERO.DataTable.Instance.LoadTableFromPCIenumerator();
			_state = LoginState.kWaitLoadingTable;
		}
	}

    /// <summary>
    /// Waits for Caching.ready, then adds "?" plus the current tick count to the URL so each
    /// request URL differs. A network error or empty body shows a retry box wired to
    /// reloadIpAndPort.
    /// </summary>
    IEnumerator LoadServerIpAndPort()
    {
		while (!Caching.ready)
		{
			yield return null;
        }
        WWW www = null;

        string serverIpAndPortURL = PlatformContext.Instance.GetIpAndPortURL();
		string str_url = "?";
		DateTime time = System.DateTime.Now;
		string url = serverIpAndPortURL + str_url + time.Ticks;
		www = new WWW (url);

		ConnectUI.Instance.ShowConnectUI(true);
		
		yield return www;

		ConnectUI.Instance.ShowConnectUI(false);

		if (!string.IsNullOrEmpty(www.error)) 
		{
			MessageBoxUI.Instance.PushMessageBox(InGameSystemMessage.GetPropertyFromLanguage("CanNotDownServerListTip"), gameObject, "reloadIpAndPort", InGameSystemMessage.GetPropertyFromLanguage("TryAgain"));
			yield break;
		} 
		
		if (string.IsNullOrEmpty(www.text)) 
		{
			MessageBoxUI.Instance.PushMessageBox(InGameSystemMessage.GetPropertyFromLanguage("ServerListFileErrorTip"), gameObject, "reloadIpAndPort", InGameSystemMessage.GetPropertyFromLanguage("TryAgain"));
			yield break;
		}
						
		XmlDocument		xmlDoc = new XmlDocument();
						// With a null resolver, LoadXml does not fetch external resources that the
						// document references.
						xmlDoc.XmlResolver = null;
						xmlDoc.LoadXml( www.text );
						
		XmlNodeList	nodeList = xmlDoc.SelectNodes("IpAndPortTable/TableInfo/GameMessage");
        string localIp = string.Empty;
        int localPort=0;
        int version = 0;
        string notice = string.Empty;

		// A fresh ClientLogin per attempt keeps a retry from reusing values from an earlier
		// response.
		ClientSocket.Instance.clientLoginInfo = new ClientLogin();

        // Every GameMessage node overwrites the same fields, so with several nodes the last one
        // decides the result.
        foreach (XmlNode node in nodeList)
        {
			XmlElement element = (XmlElement)node;

			localIp = element.GetAttribute("Address");
			// A missing or non-numeric Port or Version makes int.Parse throw, which ends this
			// coroutine without a message box.
			localPort = int.Parse(element.GetAttribute("Port"));
			version = int.Parse (element.GetAttribute("Version"));

			ClientSocket.Instance.clientLoginInfo.address = localIp;
			ClientSocket.Instance.clientLoginInfo.port = localPort;
			ClientSocket.Instance.clientLoginInfo.downloadURL = element.GetAttribute("DownloadURL");
			ClientSocket.Instance.clientLoginInfo.devilerUrl = element.GetAttribute("devilerUrl");
			ClientSocket.Instance.clientLoginInfo.orderUrl = element.GetAttribute("orderUrl");
			ClientSocket.Instance.clientLoginInfo.stringAnnounceUrl = element.GetAttribute("stringAnnounceUrl");
			ClientSocket.Instance.clientLoginInfo.stringFAQUrl = element.GetAttribute("stringFAQUrl");
			ClientSocket.Instance.clientLoginInfo.stringHelpUrl = element.GetAttribute("stringHelpUrl");
            ClientSocket.Instance.clientLoginInfo.bannerUrl = element.GetAttribute("BannerURL");
            if (ClientSocket.Instance.clientLoginInfo.stringFAQUrl == null)
				ClientSocket.Instance.clientLoginInfo.stringFAQUrl = string.Empty;
			
			if (ClientSocket.Instance.clientLoginInfo.stringHelpUrl == null)
				ClientSocket.Instance.clientLoginInfo.stringHelpUrl = string.Empty;
			
			if (ClientSocket.Instance.clientLoginInfo.stringAnnounceUrl == null)
				ClientSocket.Instance.clientLoginInfo.stringAnnounceUrl = string.Empty;
			
			ClientSocket.Instance.clientLoginInfo.login_server = element.GetAttribute("LoginServer");
			
			// When LoginServer is empty, the game server Address is used as the login server.
			if (string.IsNullOrEmpty(ClientSocket.Instance.clientLoginInfo.login_server))
			{
				ClientSocket.Instance.clientLoginInfo.login_server = localIp;
			}
        	
			// Empty delivery and order URLs fall back to fixed endpoints.
			if (string.IsNullOrEmpty(ClientSocket.Instance.clientLoginInfo.devilerUrl))
			{
				ClientSocket.Instance.clientLoginInfo.devilerUrl = "http://billing.example:8080/pay/deliver";
			}
        
			if (string.IsNullOrEmpty(ClientSocket.Instance.clientLoginInfo.orderUrl))
			{
				ClientSocket.Instance.clientLoginInfo.orderUrl = "http://pay.example/pay/order";
			}
			NativeDebug.LogError(ClientSocket.Instance.clientLoginInfo.devilerUrl);
			
			
			notice = element.GetAttribute("Present");
			
			string server185Url = element.GetAttribute("serverId185");
			
			// Stopping by name first means only the latest serverId185 URL download keeps running.
			if (!string.IsNullOrEmpty(server185Url))
			{
				StopCoroutine("getServerId185Json");
				StartCoroutine("getServerId185Json", server185Url);	
			}
        }

        // Example: build version 12 with list version 12 gives false; list version 13 gives true.
        if (ResourceManager.Instance._buildVersion == version)
        {
            loadBundleFromServer = false;
        }
        else
        {
            loadBundleFromServer = true;
        }

		// Only the Present value "test" lets login go on, and only when no server bundle is
		// needed. Any other text is shown as is, with quit as the only choice.
		if (notice.Equals("test"))
		{
			if (loadBundleFromServer == false)
			{
				LoginMain.Instance.OnBundleTableLoad();
			}
			else
			{
				MessageBoxUI.Instance.PushMessageBox(InGameSystemMessage.GetPropertyFromLanguage("gameVersionTooOld"),
					Main.Instance.gameObject, "OnExitGame", InGameSystemMessage.GetPropertyFromLanguage("QuitGame"),
					Main.Instance.gameObject, "OnExitGame", null);
			}
		}else{
			MessageBoxUI.Instance.PushMessageBox(notice, 
				Main.Instance.gameObject, "OnExitGame", InGameSystemMessage.GetPropertyFromLanguage("QuitGame"),
				Main.Instance.gameObject, "OnExitGame", null);
		}
    }
	/// <summary>
	/// Stores the response only when error is null. A failure leaves serverId185Json as it was.
	/// </summary>
	IEnumerator getServerId185Json(string url)
	{
		WWW www = null;
		www = new WWW(url);
		yield return www;
		
		if (www.error == null)
			ClientSocket.Instance.clientLoginInfo.serverId185Json = www.text;
	}
	/// <summary>
	/// Retry callback named in the server-list message boxes. It restarts the download and returns
	/// to kCDNInfoWait.
	/// </summary>
	void reloadIpAndPort()
    {
		StopCoroutine(LoadServerIpAndPort());
		StartCoroutine(LoadServerIpAndPort());
		_state = LoginState.kCDNInfoWait;
    }

    public void LoadLoginProgressUI()
    {
		LoginLoadingUI.Instance.gameObject.SetActive(true);
		LoginLoadingUI.Instance._progressBar.fillAmount = 100.00f;
    }

	/// <summary>
	/// Plays the BGM named by the LoginBGM global table entry and waits in kLoginWait. When
	/// IsChangeLoginState is set it enables JapanLoginUI's buttons; otherwise it shows LoginUI.
	/// </summary>
	public void Login()
	{
		SoundManager.Instance.PlayMusic(Table<GlobalTableData>.GetProperty("LoginBGM").StringNote);
		_loadPanelObj.SetActive(false);
		_state = LoginState.kLoginWait;
		
		if (ClientSocket.Instance.IsChangeLoginState)
		{
			JapanLoginUI.Instance.SetBtnActive(true);
		}
		else
		{
			LoginUI.Instance.Show();
		}
	}

	public void QQLogin()
	{
		PlatformContext.Instance.Login(PlatformContext.PlatformType.kPlatform_QQ);
	}

	public void WXLogin()
	{
		PlatformContext.Instance.Login(PlatformContext.PlatformType.KPlatform_WX);
	}

	void Update()
	{
		// Escape is handled in priority order: an open notice goes to UIScene, then the exit box
		// is closed, then a closable announcement, and only otherwise is the platform exit called.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if (_loginNoticeObj.activeInHierarchy)
			{
				LoadUIScene();
			}
			else if (ExitMessageBoxUI.Instance.gameObject.activeInHierarchy)
			{
				ExitMessageBoxUI.Instance.Hide();
			}
			else if ((AnnouncementUI.Instance != null) && AnnouncementUI.Instance.gameObject.activeSelf && AnnouncementUI.Instance.btn_exit.activeSelf)
			{
				AnnouncementUI.Instance.OnCloseButtonClick();
			}
			else
			{
				PlatformContext.Instance.ExitContext();
			}
		}
		
		switch (_state)
		{
			case LoginState.kLoginPlatform:
				// Delayed login fetches the server list at once. Otherwise PreLogin runs and the
				// state parks in kWaitforLoginPlatform.
				if (PlatformContext.Instance.IsDelayLogin)
				{
					StartCoroutine(LoadServerIpAndPort());
					_state = LoginState.kCDNInfoWait;
				}
				else
				{
					PreLogin.GetInstance().Login();
					_state = LoginState.kWaitforLoginPlatform;
				}
				
				break;
			case LoginState.kCDNInfoServerConnect:
				StartCoroutine(LoadServerIpAndPort());
				_state = LoginState.kCDNInfoWait;
				break;
			case LoginState.kBundleDownload:
				BundleDownload();
				break;
			case LoginState.kWaitLoadingTable:

                // Dropping to kStateNone makes this branch run once. If AnnouncementUI is null the
                // state stays, and the check repeats every frame.
                if (HELLO_HERO.DataTable.Instance.IsLoadingComplete() && ResourceManager.Instance._bBundleLoaded)
                {
					if (AnnouncementUI.Instance != null)
					{
						ChangeState(LoginState.kStateNone);
						StartCoroutine(WaitForAnnounceURL());
					}
                }
				else
				{
                    _loadPanelObj.SetActive(true);
                    _label_CurFileProgress.text = "";
					// Example: 37 of 120 tables gives 100f*37/120 = 30.8, shown as 30, with a fill
					// of 0.308. Math.Min caps the label at 100.
					_label_TotalProgress.text = string.Format(InGameSystemMessage.GetPropertyFromLanguage("Label_DownloadCurrentFileProgress"), Math.Min((int)(100f * HELLO_HERO.DataTable.Instance.tableCount / HELLO_HERO.DataTable.Instance.tableTotalCount),100));
					_sprite_CurProgress.fillAmount = (float)HELLO_HERO.DataTable.Instance.tableCount / (float)HELLO_HERO.DataTable.Instance.tableTotalCount;
				}

				break;
			case LoginState.kShowServerManager:
				ShowServerManager();
				break;
		}
	}

	/// <summary>
	/// Polls each frame until stringAnnounceUrl is non-null, which LoadServerIpAndPort guarantees
	/// once it parses a node. It then points HTMLView at the URL and shows the announcement.
	/// </summary>
	IEnumerator WaitForAnnounceURL()
	{
		while (ClientSocket.Instance.clientLoginInfo.stringAnnounceUrl == null)
		{
			yield return new WaitForEndOfFrame();
		}

		if (HTMLView.Instance != null)
		{
			HTMLView.Instance.Setup(ClientSocket.Instance.clientLoginInfo.stringAnnounceUrl);
		}
		AnnouncementUI.Instance.Show(AnnouncementType.kAnnouncement, true);
	}

	/// <summary>
	/// Switches to kWaitServerIp first, so the per-frame call in Update runs this only once per
	/// entry into kShowServerManager. It connects to the server list address and port, saves
	/// newVersion, and shows server selection.
	/// </summary>
	public void ShowServerManager()
	{
		_loadPanelObj.SetActive(false);
		
		ChangeState(LoginState.kWaitServerIp);
		ClientSocket.Instance.ConnectToServer( ClientSocket.Instance.clientLoginInfo.address, ClientSocket.Instance.clientLoginInfo.port);
		ClientSocket.Instance.SwitchClientSocketState( ClientSocket.ClientState.ConnectSelectServer );

		// update client version..
		PlayerPrefs.SetInt(CLIENT_VERSION, newVersion);

		ServerSelectObj.SetActive(true);
		LoginLoadingUI.Instance.gameObject.SetActive(false);
	}

    /// <summary>
    /// With IsChangeLoginState set, bundle loading starts on a repeat login (IsFirstLogin 1); on a
    /// first login it starts only when JapanLoginUI exists and IsJapen is false, and IsJapen shows
    /// the treaty panel instead. If JapanLoginUI is null on a first login, nothing starts.
    /// </summary>
    public void OnBundleTableLoad()
    {
		ChangeState(LoginState.kBundleTableDownload);
		if (ClientSocket.Instance.IsChangeLoginState)
		{
			if (PlayerPrefs.GetInt("IsFirstLogin", 0) == 1)
			{
				ResourceManager.Instance.StartBundleLoad();
			}
			else if (JapanLoginUI.Instance != null)
			{
				if (ClientSocket.Instance.IsJapen)
				{
					JapanLoginUI.Instance.SetObjTreatyActive(true);
				}
				else
				{
					ResourceManager.Instance.StartBundleLoad();
				}
			}
		}
		else
		{
			ResourceManager.Instance.StartBundleLoad();
		}
    }

	/// <summary>
	/// Entering kBundleDownload makes Update call BundleDownload every frame.
	/// </summary>
	public void OnBundleTableDownload()
	{
		ChangeState(LoginState.kBundleDownload);
	}

	public void OnLoginNoticeClick()
	{

	}
}
