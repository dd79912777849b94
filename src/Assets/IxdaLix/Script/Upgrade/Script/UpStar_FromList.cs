using UnityEngine;
using GameRecord.NetWork.Response;

public class UpStar_FromList : MonoBehaviour
{
    public SceneType state ;
    public static UpStar_FromList Instance;
    public bool isFromUpstar;
    /// <summary>
    /// 是否是从商店界面跳转过来
    /// </summary>
    public bool isDynamicStore;

    private void Awake()
    {
        if (Instance == null)
            Instance = this;
        Hide();
    }

    /// <summary>
    /// 显示来源界面
    /// </summary>
    public void Show()
    {
    }

    public void Hide(){
        if(Get_Information.Instance != null){
            Get_Information.Instance.Hide();
        }
    }


    public void OnClickItemFrom(GameObject obj)
    {
        if(obj.name == "From_1")
        {
            OnClickItemFromInfo(HeroUIStateEvolution.Instance.MaterialId, 0);
        }
        else if (obj.name == "From_2")
        {
            OnClickItemFromInfo(HeroUIStateEvolution.Instance.MaterialId, 1);
        }
        else if (obj.name == "From_3")
        {
            OnClickItemFromInfo(HeroUIStateEvolution.Instance.MaterialId, 2);
        }
        else if (obj.name == "From_4")
        {
            OnClickItemFromInfo(HeroUIStateEvolution.Instance.MaterialId, 3);
        }
    }

    /// <summary>
    /// 点击任一一个来源的响应事件
    /// </summary>
    /// <param name="itemId">进阶素材Id</param>
    /// <param name="index">来源对应的下标</param>
    public void OnClickItemFromInfo(int itemId,int index)
    {
        ItemTableData itemData = ItemTable.GetProperty(itemId);
            state = (SceneType)itemData.GetWay [index];
            isDynamicStore = true;
            switch (state) {
            case SceneType.kAttributeBattle:
                if (UserInfo.Instance.UserInfoData.accountInfo.level <= 12) {
                    MessageBoxUI.Instance.PushMessageBox (string.Format (InGameMessageTable.GetPropertyFromLanguage ("TranscriptLevelLimit_Tip")));
                    break;
                }
                PvpModeUI.Instance.Show ();
                PvpModeUI.Instance.OnClickAttributeBattle ();
                HeroUIStateEvolution.Instance.Hide ();
                Instance.isFromUpstar = true;
                break;
            case SceneType.kShop:
                TownLobbyUI.Instance.On_DynamicStore ();
                Instance.isFromUpstar = true;
                HeroListUI.Instance.Hide ();
                break;
            case SceneType.kHeroUI:
                HeroUIManager.Instance.Show ();
                isFromUpstar = false;
                break;
            case SceneType.kShard:
                TownLobbyUI.Instance.OnAdventureLobbyClick ();
                ShardUI.Instance.OnClickShardPanel ();
                HeroListUI.Instance.Hide ();
                Instance.isFromUpstar = true;
                break;
            default:
                break;
            }
    }

    void Start()
    {

    }

    void Update()
    {

    }
}
