/*
 * Keeps one UIManager across scene loads, holding references to the main scene's NGUI panels and
 * UI roots. The first instance registers itself as Instance and keeps itself and its three UIRoots
 * alive; later copies destroy themselves. On Start it hides the feature panels, leaving daily
 * reward and loading as placed.
 */
using UnityEngine;

public class UIManager : MonoBehaviour {
    public static UIManager Instance;

    // 排行榜面板
    public UIPanel _questLobbyUI;

    // 商店面板
    public UIPanel _shopUI;
    
    // 邮箱面板
    public  UIPanel _mailUI;
    
    // 图鉴面板
    public UIPanel _pictureBookUI;

    // 英雄面板
    public UIPanel _heroUI;
    
    // 每日奖励面板
    public UIPanel _dailyRewardUI;

	// 主场景公共UI面板
	public UIPanel _commonUI;
    
 
    // 界面UIRoot
    public UIRoot _nguiLayerUIRoot;

    // 主界面公告、Toast和滚动条信息控制面板
	public UIRoot _popupLayerUIRoot;

    // 存放MessageBox的UIRoot
    public UIRoot _messageBoxLayerUIRoot;


    // 加载面板
    public UIPanel _loadingUI;


	// Use this for initialization
	void Awake () 
	{
		if (Instance)
		{
			// A second manager, such as one from a reloaded main scene, is removed so Instance
			// keeps the original.
			Destroy(gameObject);
			return;
		}

		Instance = this;
		DontDestroyOnLoad(gameObject);
        // The UIRoots are kept alive alongside the manager so the panel references stay valid
        // after a scene change.
        DontDestroyOnLoad(_nguiLayerUIRoot.gameObject);
        DontDestroyOnLoad(_popupLayerUIRoot.gameObject);
        DontDestroyOnLoad(_messageBoxLayerUIRoot.gameObject);
	}
	
	void Start () {
        // Start runs after every Awake, so the panels open only on request.
        NGUITools.SetActive(_questLobbyUI.gameObject, false);
        NGUITools.SetActive(_shopUI.gameObject, false);
        NGUITools.SetActive(_mailUI.gameObject, false);
        NGUITools.SetActive(_pictureBookUI.gameObject, false);
        NGUITools.SetActive(_heroUI.gameObject, false);
		NGUITools.SetActive(_commonUI.gameObject, false);
    }
    void Update()
    {
    }


    void LateUpdate()
    {
    }
}
