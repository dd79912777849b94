using System.Collections;
using UnityEngine;
using GameRecord.NetWork.Response;

public class VipUI : MonoBehaviour 
{
	public static VipUI Instance;

	public UILabel _staticLabel_Title;
	public UILabel _staticLabel_Enabled;
	public UILabel _label_VipName;
	public UILabel _label_VipTime;
	public UILabel _label_DetailInfo;
	public UILabel _staticLabel_VipPoint;
	public UILabel _label_VipPoint;
	public UILabel _label_NextVipName;
	public UILabel _label_VipPrice;
	public UILabel _staticLabel_Buy;
	public UILabel _label_NextVipDetailInfo;
	public UIButton _button_Buy;
	public UIButton _button_Next;
	public UIButton _button_Prev;

    public UILabel labelEnable;

    public UILabel labelVipPoint;

    public UILabel lableBuy;

    public GameObject _detail_Info;

    public GameObject _next_Info;

    public UIViewport _next_Info_Viewport;

    public UILabel _currentVipLabel;

    public UILabel _nextVipTip;

    public UILabel _labelVipProgress;

    public UISprite _spriteVipProgress;

    public GameObject _normalObj;

    public GameObject _seaObj;

    public UILabel _sea_staticLabel_Title;

    public UILabel _sea_label_DetailInfo;

    public UILabel _sea_label_NextVipName;

    public UILabel _sea_Label_Buy;

    public UILabel _sea_labelEnable;

    public UIViewport _sea_next_Info_Viewport;

    public UILabel _sea_currentVipLabel;

    public UILabel _sea_nextVipTip;

    public UILabel _sea_labelVipProgress;

    public UISprite _sea_spriteVipProgress;

    public UISprite _sea_current_vip;

    public UIButton _sea_button_Next;
    
    public UIButton _sea_button_Prev;


    private int _currentMoney;

    private int _curGrade;
    private int _nextGrade;

	public bool _isGotoShop;

	void Awake()
	{
		Instance = this;

		gameObject.SetActive(false);

        labelEnable.text = InGameMessageTable.GetPropertyFromLanguage("Vip_NowText");//当前

        _sea_labelEnable.text = InGameMessageTable.GetPropertyFromLanguage("Vip_NowText");

        labelVipPoint.text = InGameMessageTable.GetPropertyFromLanguage("Vip_PointText");//V点

        lableBuy.text = InGameMessageTable.GetPropertyFromLanguage("Vip_ConsumptionButton");//购物达到

        _sea_Label_Buy.text = lableBuy.text;


        _staticLabel_Title.text = InGameMessageTable.GetPropertyFromLanguage("Vip_Title");//尊贵的vip特权
        _sea_staticLabel_Title.text = InGameMessageTable.GetPropertyFromLanguage("Vip_Title");
	}
	
	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			Hide();
			return;
		}

        Debug.LogWarning("curGrade : " + _curGrade);
        Debug.LogWarning("nextVip : " + _nextGrade);
	}

    /// <summary>
    /// Toturn the nnext vip onclick.
    /// </summary>
    public void OnNextButtonClick()
    {
        SetNextVipInfo(_nextGrade + 1);
    }
    /// <summary>
    /// OnPrev the button click.
    /// </summary>
    public void OnPrevButtonClick()
    {
        SetNextVipInfo(_nextGrade - 1);
    }
    /// <summary>
    /// Raises the buy button click event.
    /// </summary>
    public void OnBuyButtonClick()
    {
        BuyGem();
    }

    /// <summary>
    /// Buies the gem.
    /// </summary>
    public void BuyGem()
    {
        Hide();

        if(ShopUI.Instance != null)
        {
            _isGotoShop = !ShopUI.Instance.gameObject.activeSelf;
            ShopUI.Instance.OnClickTopJewelButton();
        }
    }

    private IEnumerator UpdateWait()
    {
        while (PacketManager.Instance._recvWaitPacketSeq.Count > 0)
        {
            yield return new WaitForSeconds(0.5f);
        }

        SetVipInfo();
    }

	public void OnClose()
	{
		Hide();
	}

	public void Show()
	{
        _isGotoShop = false;

		if (ShopUI.Instance.gameObject.activeSelf)
        {
            ShopUI.Instance._draggableCamera.gameObject.SetActive(false);
        }
        TopInfoUI.Instance.Hide();

        gameObject.SetActive(true);

        SetVipInfo();
	}

    /// <summary>
    /// Sets the vip info.
    /// </summary>
    private void SetVipInfo()
    {

        if (ClientSocket.Instance.IsSEA)
        {
            _normalObj.SetActive(false);
            _seaObj.SetActive(true);
        }else
        {
            _normalObj.SetActive(true);
            _seaObj.SetActive(false);
        }
        _currentMoney = ClientSocket.Instance._loginResult.rmb;
        // 当前Vip等级
        int curvipInfo = UserInfo.Instance.GetVipGrade();
        _curGrade = curvipInfo;
        // 下一个Vip等级

        int nextvipInfo = curvipInfo + 1;
        VipTableData vipTableData = VipTable.GetPropertyFromGrade(curvipInfo);

        VipTableData nextVipTableData = VipTable.GetPropertyFromGrade(nextvipInfo);

        if (vipTableData != null)
        {
            _label_VipName.text = vipTableData.Name;

            _currentVipLabel.text = vipTableData.Name;

            _sea_currentVipLabel.text = vipTableData.Name;

            if (curvipInfo < Table<GlobalTableData>.GetProperty("VipMaxLevel").Note)
            {
                //SEA 的钱要除100

                float tipCount;
                if (ClientSocket.Instance.IsSEA)
                {
                    tipCount = float.Parse(((nextVipTableData.OpenPoint - _currentMoney) / 100f).ToString("#0.00"));
                }
                else
                {
                    tipCount = nextVipTableData.OpenPoint - _currentMoney;
                }
                _nextVipTip.text = string.Format(InGameMessageTable.GetPropertyFromLanguage("Vip_NextVipTip"),tipCount, nextVipTableData.Name);

                _sea_nextVipTip.text = string.Format(InGameMessageTable.GetPropertyFromLanguage("Vip_NextVipTip"), tipCount, nextVipTableData.Name);
            }
            else
            {
                _nextVipTip.text = InGameMessageTable.GetPropertyFromLanguage("Vip_MaxVipTip");

                _sea_nextVipTip.text = InGameMessageTable.GetPropertyFromLanguage("Vip_MaxVipTip");
            }

            _label_DetailInfo.text = vipTableData.ToolTip;
        }

        if(VipTable.GetPropertyFromGrade(curvipInfo + 1) != null)
        {
            SetNextVipInfo(curvipInfo + 1);
           
        }else
        {
            SetNextVipInfo(curvipInfo);
        }

        float currentRight;

        float maxRight = _curGrade >= GlobalTable.GetNote("VipMaxLevel") ? vipTableData.OpenPoint : nextVipTableData.OpenPoint;

        //SEA 服 需要除以100
        if (ClientSocket.Instance.IsSEA)
        {
            currentRight = float.Parse((_currentMoney / 100f).ToString("#0.00"));
            maxRight = float.Parse((maxRight / 100f).ToString("#0.00"));
        }else
        {
            currentRight = _currentMoney;
        }
        _labelVipProgress.text = string.Format(currentRight.ToString() + "/" + maxRight.ToString());
        _spriteVipProgress.fillAmount = currentRight / maxRight;

        if (ClientSocket.Instance.IsSEA)
        {
            _sea_labelVipProgress.text = string.Format(currentRight.ToString() + "/" + maxRight.ToString());
            _sea_spriteVipProgress.fillAmount = currentRight / maxRight;
        }
        
    }

    private void SetNextVipInfo(int grade)
    {
        _nextGrade = grade;
        if ((_nextGrade - 1) != (UserInfo.Instance.GetVipGrade()))
        {
            _sea_current_vip.gameObject.SetActive(false);
        }else
        {
            _sea_current_vip.gameObject.SetActive(true);
        }

        VipTableData nextVipTableData = new VipTableData();

        if (ClientSocket.Instance.IsSEA)
        {
            nextVipTableData = VipTable.GetPropertyFromGrade(grade - 1);
        }
        else
        {
            nextVipTableData = VipTable.GetPropertyFromGrade(grade);
        }
        
        if (nextVipTableData != null)
        {
            _label_NextVipName.text = nextVipTableData.Name;

            _sea_label_NextVipName.text = _label_NextVipName.text;

            _label_NextVipDetailInfo.text = nextVipTableData.ToolTip;

            _sea_label_DetailInfo.text = _label_NextVipDetailInfo.text;

        }

        if ( (Table<GlobalTableData>.GetProperty("DisplayHighVip").Note > ClientSocket.Instance._loginResult.vip) && (grade == Table<GlobalTableData>.GetProperty("DisplayHighVip").Note))
        {
            _button_Next.gameObject.SetActive(false);
        }
        else
        {
            _button_Next.gameObject.SetActive(VipTable.GetPropertyFromGrade(grade + 1) == null ? false : true);

            _button_Prev.gameObject.SetActive(VipTable.GetPropertyFromGrade(grade - 2) == null ? false : true);
        }

        if (ClientSocket.Instance.IsSEA)
        {

            _sea_button_Next.gameObject.SetActive(VipTable.GetPropertyFromGrade(grade + 1) == null ? false : true);

            _sea_button_Prev.gameObject.SetActive(VipTable.GetPropertyFromGrade(grade - 2) == null ? false : true);

        }
        

        if(_next_Info_Viewport != null)
        {
            _next_Info_Viewport.GetComponent<Transform>().localPosition = new Vector3(10474.56f, 55f, 0);
        }

        if(ClientSocket.Instance.IsSEA && _sea_next_Info_Viewport != null)
        {
            _sea_next_Info_Viewport.sourceCamera = _next_Info_Viewport.sourceCamera;
            _sea_next_Info_Viewport.GetComponent<Transform>().localPosition = new Vector3(20167.95f, -7.94731f, 0);
        }
    }

	public void Hide()
	{
        if(ShopUI.Instance.gameObject.activeSelf)
        {
            ShopUI.Instance._draggableCamera.gameObject.SetActive(true);
        }
        TopInfoUI.Instance.Show();
		gameObject.SetActive(false);
	}
}
