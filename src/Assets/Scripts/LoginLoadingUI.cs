/*
 * Shows a progress screen while leaving the login scene. LoadScene activates the object and starts
 * LoadStart, which clears resources and the login UI layers, waits a frame and starts loading
 * _loadSceneName asynchronously. Update copies the load progress into the bar and label. On
 * completion it starts WaitStart once, which shows 100 percent, waits a frame, logs the time
 * elapsed since LoadScene, hides _root and loads LobbyBridge.
 */
using UnityEngine;
using System.Collections;

public class LoginLoadingUI : MonoBehaviour 
{
	private static LoginLoadingUI _instance;
    public static LoginLoadingUI Instance
    {
        get
        {
            return _instance;
        }
    }

    public GameObject _progressPanel;
    public UISprite _progressBar;
    public UILabel _loadingLabel;
    public static string UI_SCENE = "UIScene";

    private AsyncOperation _asyncOperation = null;
    public string _loadSceneName;
    private bool _bLoading;

    public UIRoot _root;

    #region UI 메모리 clear를 위한 부분

    public UIRoot _loginNGUILayer;
    public UIRoot _loginMssageBoxLayer;
    public Font _loginFont;

    #endregion

    #region UI LoadTime 체크를 위한 부분
    private float _startTime;
    #endregion
	void OnDestroy() 
	{
		if (_instance == this)
			_instance = null;
	}

    private void Awake()
    {
        // A second copy destroys itself; the first keeps _root across scene loads and stays
        // inactive until LoadScene.
        if (_instance != null)
        {
            Destroy(gameObject);
            return;
        }

        _instance = this;

        DontDestroyOnLoad(_root.gameObject);

        gameObject.SetActive(false);
    }

    public void LoadScene(string sceneName)
    {
        gameObject.SetActive(true);
        _progressPanel.SetActive(true);
        _startTime = Time.realtimeSinceStartup;
        _loadSceneName = sceneName;
        _bLoading = true;

        StartCoroutine("LoadStart");
    }
    
    private void Start ()
    {
    }
	
	private void Update()
    {
        // _bLoading gates the progress polling; it is cleared right after WaitStart starts, so
        // that coroutine starts only once.
        if (_bLoading == false)
            return;

        if (_asyncOperation != null)
        {
            if (!_asyncOperation.isDone)
            {
                // Once the bar reads exactly 1, it is not updated again until isDone. Example:
                // progress 0.45 gives fillAmount 0.45 and a label value of 45.
                if (_progressBar.fillAmount != 1.0f)
                {
                    _progressBar.fillAmount = _asyncOperation.progress;
                    _loadingLabel.text = string.Format(InGameSystemMessage.GetPropertyFromLanguage("_loginLoadinLabel"), ((int)(_asyncOperation.progress * 100.0f)).ToString());
                }
            }
            else
            {
                _progressBar.fillAmount = 1.0f;
                _loadingLabel.text = string.Format(InGameSystemMessage.GetPropertyFromLanguage("_loginLoadinLabel"), 100);

                StartCoroutine("WaitStart");

                _bLoading = false;
            }
        }
    }

    private void LoginSceneClear()
    {
        // DestroyImmediate removes both layers before the asset unload and garbage collection
        // below run.
        DestroyImmediate(_loginNGUILayer.gameObject);
        DestroyImmediate(_loginMssageBoxLayer.gameObject);

        _loginNGUILayer = null;
        _loginMssageBoxLayer = null;

        UILabel.ClearFont();
        _loginFont = null;

        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    private IEnumerator LoadStart()
    {
        _progressBar.fillAmount = 0.0f;

        // 리소스들을 모두 메모리에서 언로드
        // ResourceCollectionTable에 있는 리소스만 로드해놓음
        ResourceManager.Instance.ClearRes();

        LoginSceneClear();

        yield return new WaitForEndOfFrame();
        
        // Additive로 하니 해당씬에서 원하는 오브젝트들이 리소스 언로드 하는 간에 날아가 있어서 로드별로 다시 등록해줘야 한다. 
        // 그래서 그냥 씬 바꾸는 것으로 하는 방법으로 함.
        _asyncOperation = Application.LoadLevelAsync(_loadSceneName);
        _bLoading = true;
    }
    
    private IEnumerator WaitStart()
    {
        _loadingLabel.text = string.Format(InGameSystemMessage.GetPropertyFromLanguage("_loginLoadinLabel"), 100);
        _progressBar.fillAmount = 1.0f;

        // 진행률 100프로 보이도록 한프레임 양보
        yield return new WaitForEndOfFrame();

        Resources.UnloadUnusedAssets();

        // Elapsed time is measured with realtimeSinceStartup from the moment LoadScene was called.
        NativeDebug.LogError("UIScene loadtime = " + (Time.realtimeSinceStartup - _startTime));
        _asyncOperation = null;

        // _root is hidden before the synchronous LobbyBridge load, since DontDestroyOnLoad keeps
        // it alive across scene changes.
        NGUITools.SetActive(_root.gameObject, false);
        Application.LoadLevel("LobbyBridge");
    }

    private void Hide()
    {
        gameObject.SetActive(false);
    }
}
