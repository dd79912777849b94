/*
 * Backs a hero-sell selection panel that shows one card per hero in the inventory and lets the
 * user reorder the cards by level or by grade. Show activates the panel and rebuilds the card
 * slots only when the card count differs from the inventory count. It then calls Setup, which
 * fills the cards and copies the heroes into _info. The sort handlers reorder _info and Refresh
 * writes it back into the cards by index. The selection is read from
 * HeroInven.Instance.SellHeroUidList: OK passes it to HeroTeamUI when it is non-empty, and Cancel
 * clears each card's selection.
 */
using UnityEngine; using System.Collections; using System.Collections.Generic; 

public class HeroSellUI : MonoBehaviour
{

    /// <summary>
    /// Set only by the first instance to run Awake; later instances leave it pointing at the first.
    /// </summary>
    public static HeroSellUI Instance;

    public GameObject Obj_Root;
    public GameObject Obj_Slot;
    public HeroCard Card_Slot;

    public UILabel StaticLbl_Title;
    public UILabel StaticLbl_Choose;

    public UILabel BtnLbl_SortLevel;
    public UILabel BtnLbl_SortGrade;
    public UILabel BtnLbl_Ok;
    public UILabel BtnLbl_Cancle;
    

    public UILabel Lbl_AllCount;
    public UILabel Lbl_ChooseCnt;
    

    /// <summary>
    /// Number of cards CreateSlot builds; Show recomputes it from the inventory count before each
    /// rebuild.
    /// </summary>
    private int _slotCount = 0;
    private int _allCount = 0;
    /// <summary>
    /// Direction flags for the sort buttons; false means the next click sorts ascending (the Down
    /// comparer), and each click flips the flag.
    /// </summary>
    private bool _sortUp_Grade = false;
    private bool _sortUp_Level = false;

    /// <summary>
    /// Cards in creation order; _info holds the heroes in the order currently displayed, so
    /// _info[i] is drawn on _listCard[i].
    /// </summary>
    private List<HeroCard> _listCard = new List<HeroCard>();
    private List<HeroInfo> _info = new List<HeroInfo>();
    private HeroInfo[] info;

    public GameObject obj_sortLevel;
    public GameObject obj_sortGrade;

    public UIViewport viewport;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            return;
        }
    }
	
	// Use this for initialization
	void Start ()
    {
        StaticLbl_Title.text = InGameMessageTable.GetPropertyFromLanguage("SellAllStar");
        BtnLbl_Cancle.text = InGameMessageTable.GetPropertyFromLanguage("_valueMessgeBoxCancle");
        BtnLbl_Ok.text = InGameMessageTable.GetPropertyFromLanguage("_valueMessgeBoxOK");
        BtnLbl_SortGrade.text = InGameMessageTable.GetPropertyFromLanguage("OrderByGrade");
        BtnLbl_SortLevel.text = InGameMessageTable.GetPropertyFromLanguage("OrderByLevel");


        // The panel starts hidden; the viewport assignment below still runs because it is in the
        // same Start call.
        Hide();
        // UI Camera안에 있는 스크롤 윈도우가 UIViewport락 UICamera설정하면 뻑난다...
        viewport.sourceCamera = QuestLobbyUI.Instance.GetComponent<UIStretch>().uiCamera;
	}



    public void Show()
    {
        gameObject.SetActive(true);
        transform.FindChild("ScrollWindow").gameObject.SetActive(true);

        // Example: 5 cards and 7 heroes gives 7 and a rebuild; 7 cards and 7 heroes gives 0 and
        // CreateSlot is skipped, so existing cards are reused and Setup refreshes their contents.
        _slotCount = _listCard.Count != HeroInven.Instance.InfoLists.Count ? HeroInven.Instance.InfoLists.Count : 0;
        
        _slotCount = _slotCount > 0 ? _slotCount : -_slotCount;
        if (_listCard.Count != HeroInven.Instance.InfoLists.Count)
            CreateSlot();

        Setup();
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void Setup()
    {
        // The chosen-count label is reset for display only; the sell list itself is not touched
        // here.
        Lbl_AllCount.text = HeroInven.Instance.InfoLists.Count.ToString();
        Lbl_ChooseCnt.text = "0";

        int idx = 0;
        foreach (KeyValuePair<int, HeroInfo> pair in HeroInven.Instance.InfoLists)
        {
            // Indexes cards by inventory position, so it needs at least as many cards as heroes;
            // Show guarantees equal counts before calling this.
            _listCard[idx].UpdateCard(pair.Value);
            ++idx;
        }

        // 정렬을 위한 초기 셋팅
        info = new HeroInfo[HeroInven.Instance.InfoLists.Count];
        // Heroes go into a separate list so sorting reorders only the displayed order, not the
        // inventory collection.
        HeroInven.Instance.InfoLists.Values.CopyTo(info,0);

        _info.Clear();
        foreach (HeroInfo iInfo in info)
            _info.Add(iInfo);
    }

    private void Refresh()
    {
        // Walks the cards and assumes _info has the same length, which Setup establishes.
        for(int i = 0; i < _listCard.Count; ++i)
            _listCard[i].UpdateCard(_info[i]);
    }

    public void UpdateChooseCount()
    {
        Lbl_ChooseCnt.text = HeroInven.Instance.SellHeroUidList.Count.ToString();
    }


    private void CreateSlot()
    {
        // Every old card is destroyed before new ones are added, so a rebuild never keeps stale
        // slots.
        foreach (HeroCard card in _listCard)
            Destroy(card.gameObject);

        _listCard.Clear( );

        for (int i = 0; i < _slotCount; i++)
        {
            GameObject card = NGUITools.AddChild(Obj_Root, Obj_Slot);
            card.name = i.ToString();
            if(card != null)
                _listCard.Add(card.GetComponent<HeroCard>());
        }

        // Asks the NGUI table to lay out the newly added children again.
        Obj_Root.GetComponent<UITable>().repositionNow = true;
    }

    public void OnClickOk()
    {
        // With heroes selected, control passes to HeroTeamUI; with none, OK behaves like the back
        // button.
        if (0 < HeroInven.Instance.SellHeroUidList.Count)
        {
            HeroTeamUI.Instance.DevideHeroChoose();
            Hide();
        }
        else if (0 == HeroInven.Instance.SellHeroUidList.Count)
        {
            TopInfoUI.Instance.OnBackButtonClick();
            Hide();
        }
    }

    public void OnClickCancle()
    {
        TopInfoUI.Instance.OnBackButtonClick();
        // Clears the selection mark on every card so a cancelled choice is not left showing.
        for (int idx = 0; idx < _listCard.Count; ++idx)
            _listCard[idx].CancelSellSelect();

        Hide();
    }

    /// <summary>
    /// 정렬관련
    /// </summary>
    public void OnClickSortLevel()
    {
        // The first click sorts ascending (flag false); for example, levels 3, 9, 5 show as 3, 5,
        // 9, and the next click shows 9, 5, 3.
        if (_sortUp_Level)
        {
            _info.Sort((HeroInfo x,HeroInfo y) => { return SortLevelUp(x, y); });
            // The arrow's rotation shows the current direction: 90 degrees for descending and -90
            // for ascending.
            Vector3 vec = new Vector3(0, 0, 90);
            obj_sortLevel.transform.rotation = Quaternion.Euler(vec);
        }
        else
        {
            _info.Sort((HeroInfo x, HeroInfo y) => { return SortLevelDown(x, y); });
            Vector3 vec = new Vector3(0, 0, -90);
            obj_sortLevel.transform.rotation = Quaternion.Euler(vec);
        }

        // Highlights the active sort button and resets the other to white.
        BtnLbl_SortLevel.color = new Color32(255, 214, 115, 255);
        BtnLbl_SortGrade.color = new Color32(255, 255, 255, 255);
        
        _sortUp_Level = !_sortUp_Level;
        Refresh();
    }

    public void OnClickSortStar()
    {
        if (_sortUp_Grade)
        {
            _info.Sort((HeroInfo x, HeroInfo y) => { return SortGradeUp(x, y); });

            Vector3 vec = new Vector3(0, 0, 90);
            obj_sortGrade.transform.rotation = Quaternion.Euler(vec);
        }
        else
        {
            _info.Sort((HeroInfo x, HeroInfo y) => { return SortGradeDown(x, y); });
            Vector3 vec = new Vector3(0, 0, -90);
            obj_sortGrade.transform.rotation = Quaternion.Euler(vec);
        }

        BtnLbl_SortLevel.color = new Color32(255, 255, 255, 255);
        BtnLbl_SortGrade.color = new Color32(255, 214, 115, 255);

        _sortUp_Grade = !_sortUp_Grade;
        Refresh();
    }

    /// <summary>
    /// Descending comparer: higher level first, then higher enchant, grade and hero_table_id, and 0
    /// only when all four are equal. Example: levels 10 and 7 return -1, so level 10 sorts first.
    /// </summary>
    private int SortLevelUp(HeroInfo src, HeroInfo dest)
    {
        if (src != null && src.tableData != null && dest != null && dest.tableData != null)
        {
            if (src.level > dest.level)
                return -1;
            else if (src.level == dest.level)
            {
                if (src.enchant > dest.enchant)
                    return -1;
                else if (src.enchant == dest.enchant)
                {
                    if (src.tableData.Grade > dest.tableData.Grade)
                        return -1;
                    else if (src.tableData.Grade == dest.tableData.Grade)
                    {
                        if (src.hero_table_id > dest.hero_table_id)
                            return -1;
                        else if(src.hero_table_id == dest.hero_table_id)
                        {
                            return 0; 
                        }
                    }
                }
            }

        }
        // Reached when src is smaller at the first differing key, or when either hero or its
        // tableData is null.
        return 1;
    }

    /// <summary>
    /// Same chain as SortLevelUp but with grade compared first, so heroes of higher grade come
    /// first.
    /// </summary>
    private int SortGradeUp(HeroInfo src, HeroInfo dest)
    {
        if (src != null && src.tableData != null && dest != null && dest.tableData != null)
        {
            if (src.tableData.Grade > dest.tableData.Grade)
                return -1;
            else if (src.tableData.Grade == dest.tableData.Grade)
            {
                if (src.enchant > dest.enchant)
                    return -1;
                else if (src.enchant == dest.enchant)
                {
                    if (src.level > dest.level)
                        return -1;
                    else if (src.level == dest.level)
                    {
                        if (src.hero_table_id > dest.hero_table_id)
                            return -1;
                        else if(src.hero_table_id == dest.hero_table_id)
                        {
                            return 0;
                        }
                    }
                }
            }
        }

        // Reached when src is smaller at the first differing key, or when a hero or its tableData
        // is null.
        return 1;
    }

    /// <summary>
    /// Mirror of SortGradeUp that returns 1 when src is larger, so lower grades come first.
    /// </summary>
    private int SortGradeDown(HeroInfo src, HeroInfo dest)
    {
        if (src != null && src.tableData != null && dest != null && dest.tableData != null)
        {
            if (src.tableData.Grade > dest.tableData.Grade)
                return 1;
            else if (src.tableData.Grade == dest.tableData.Grade)
            {
                if (src.enchant > dest.enchant)
                    return 1;
                else if (src.enchant == dest.enchant)
                {
                    if (src.level > dest.level)
                        return 1;
                    else if (src.level == dest.level)
                    {
                        if (src.hero_table_id > dest.hero_table_id)
                            return 1;
                        else if (src.hero_table_id == dest.hero_table_id)
                        {
                            return 0;
                        }
                    }
                }
            }
        }

        // Reached when src is smaller at the first differing key, or when data is null; it returns
        // -1 instead of 1.
        return -1;
    }

    /// <summary>
    /// Ascending level order, with ties broken by enchant, grade and hero_table_id, each ascending.
    /// </summary>
    private int SortLevelDown(HeroInfo src, HeroInfo dest)
    {
        if (src != null && src.tableData != null && dest != null && dest.tableData != null)
        {
            if (src.level > dest.level)
                return 1;
            else if (src.level == dest.level)
            {
                if (src.enchant > dest.enchant)
                    return 1;
                else if (src.enchant == dest.enchant)
                {
                    if (src.tableData.Grade > dest.tableData.Grade)
                        return 1;
                    else if (src.tableData.Grade == dest.tableData.Grade)
                    {
                        if (src.hero_table_id > dest.hero_table_id)
                            return 1;
                        else if (src.hero_table_id == dest.hero_table_id)
                        {
                            return 0;
                        }
                    }
                }
            }

        }
        // Reached when src is smaller at the first differing key, or when data is null; it returns
        // -1 instead of 1.
        return -1;
        
    }
}
