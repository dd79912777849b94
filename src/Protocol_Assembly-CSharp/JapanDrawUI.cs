using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The draw screen: the server's draws as banners; the chosen draw's buttons and its box; the draw, whose
/// cards show one by one (the skip goes to the end) before the results.
/// </summary>
public class JapanDrawUI : MonoBehaviour
{
	public static JapanDrawUI Instance;

	// A hero of this grade or more shows with stars.
	const int kStarGrade = 4;
	// How long each card of a draw shows before the next.
	const float kCardSeconds = 1f;

	public GameObject _drawPanel;
	public GameObject _helpObj;
	public UIGrid _slotGrid;
	public GameObject _slotPrefab;
	public UIDraggableCamera _draggableCamera;
	public DrawBtn _drawOneBtn;
	public DrawBtn _drawManyBtn;
	public JapanDrawBoxSlot[] _boxSlots;
	public GameObject _resetBtn;

	public DrawInfo CurDrawInfo { get; set; }
	public long serverTime;
	// The chosen draw's box, and what the last draw gave.
	public List<BoxInfo> boxInfoList = new List<BoxInfo>();
	public BoxInfo[] boxInfo;

	// The card that shows: its grade, its place in boxInfo, and the hero's model.
	public int CurGrade;
	public int CurDrawIdx;
	public bool isFirstSkip;
	public GameObject _modelObject;
	public List<GameObject> allEffectsObjList = new List<GameObject>();

	List<JapanDrawSlot> _slots = new List<JapanDrawSlot>();

	void Awake()
	{
		Instance = this;
		gameObject.SetActive(false);
	}

	void Start()
	{
		PacketManager.Instance.AddPacket(PacketType.draw_list, new EventHandler(Recv_Draw_List));
		PacketManager.Instance.AddPacket(PacketType.draw_draw, new EventHandler(Recv_Draw_Draw));
		PacketManager.Instance.AddPacket(PacketType.draw_reset, new EventHandler(Recv_Draw_Reset));
	}

	public void Show()
	{
		gameObject.SetActive(true);
		_drawPanel.SetActive(true);
		Send_Draw_List();
	}

	void Send_Draw_List()
	{
		CPacket packet = new CPacket();
		packet.AddBsonPacket(new C2S_Draw_List(), PacketType.draw_list);
		ClientSocket.Instance.SendPacketWaitRequest(packet);
	}

	void Recv_Draw_List(CPacket packet)
	{
		S2C_Draw_List drawList = packet.GetBsonPacket<S2C_Draw_List>();
		serverTime = drawList.serverTime;

		foreach (JapanDrawSlot slot in _slots)
			Destroy(slot.gameObject);
		_slots.Clear();
		foreach (DrawInfo info in drawList.drawInfo)
		{
			JapanDrawSlot slot = NGUITools.AddChild(_slotGrid.gameObject, _slotPrefab).GetComponent<JapanDrawSlot>();
			slot.Setup(info.name, info.btnIcon, info, _draggableCamera);
			_slots.Add(slot);
		}
		_slotGrid.Reposition();

		// The chosen draw stays chosen, with its box as it is now.
		int curId = CurDrawInfo != null ? CurDrawInfo.id : drawList.drawInfo[0].id;
		CurDrawInfo = System.Array.Find(drawList.drawInfo, info => info.id == curId) ?? drawList.drawInfo[0];
		ShowCurDrawInfo();
	}

	public void OncloseHelp()
	{
		_helpObj.SetActive(false);
	}

	public void ShowCurDrawInfo()
	{
		_drawOneBtn.Setup(1, CurDrawInfo.consumeId, CurDrawInfo.consumeNum, false);
		_drawManyBtn.Setup(CurDrawInfo.manyCount, CurDrawInfo.consumeId, CurDrawInfo.manyConsumeNum, true);

		boxInfoList = new List<BoxInfo>(CurDrawInfo.boxInfo);
		int left = 0;
		for (int i = 0; i < _boxSlots.Length; i++)
		{
			_boxSlots[i].gameObject.SetActive(i < boxInfoList.Count);
			if (i >= boxInfoList.Count)
				continue;
			BoxInfo box = boxInfoList[i];
			left += box.itemCount;
			if (box.type == 0)
				_boxSlots[i].SetupHero(box.itemId, box.itemNum, box.itemCount);
			else
				_boxSlots[i].SetupItem(box.itemId, box.itemNum, box.itemCount);
		}

		// A stage's box that is empty: the draw steps over to the next stage by a reset.
		bool stepOver = CurDrawInfo.dropType == 4 && boxInfoList.Count > 0 && left == 0;
		if (stepOver)
		{
			_drawOneBtn.SetupStepOver();
			_drawManyBtn.SetupStepOver();
		}
		_resetBtn.SetActive(stepOver);
	}

	public void Send_Draw_Draw(bool bMany)
	{
		C2S_Draw_Draw draw = new C2S_Draw_Draw();
		draw.id = CurDrawInfo.id;
		draw.isMany = bMany;
		CPacket packet = new CPacket();
		packet.AddBsonPacket(draw, PacketType.draw_draw);
		ClientSocket.Instance.SendPacketWaitRequest(packet);
	}

	void Recv_Draw_Draw(CPacket packet)
	{
		S2C_Draw_Draw draw = packet.GetBsonPacket<S2C_Draw_Draw>();
		if (draw.result != 0)
		{
			MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("Japan_Draw_Fail"));
			return;
		}

		// The server took the price and gave the cards.
		UserInfo.Instance.SendUserInfo(false);
		boxInfo = draw.boxInfo;
		CurDrawIdx = 0;
		TopInfoUI.Instance.Hide();
		_drawPanel.SetActive(false);
		JapanDrawStars.Instance.ShowSkipBtn();
		GotoShowDraw();
	}

	// The next card of the draw, or the results once every card has shown.
	public void GotoShowDraw()
	{
		CancelInvoke("GotoShowDraw");
		JapanDrawStars.Instance.HideName();
		JapanDrawStars.Instance.starAnimation.gameObject.SetActive(false);
		JapanDrawItemCardUI.Instance.Hide();
		if (_modelObject != null)
			Destroy(_modelObject);

		if (CurDrawIdx >= boxInfo.Length)
		{
			JapanDrawResult.Instance.Show();
			return;
		}

		BoxInfo box = boxInfo[CurDrawIdx++];
		if (box.type == 0)
		{
			HeroTableData hero = HeroTable.GetProperty(box.itemId);
			CurGrade = hero.Grade;
			_modelObject = new GameObject(hero.DataCode);
			JapanDrawStars.Instance.ShowName(box.itemId);
			JapanDrawStars.Instance.starAnimation.gameObject.SetActive(CheckIsShowStar(box.type, hero));
		}
		else
		{
			ItemTableData item = ItemTable.GetProperty(box.itemId);
			CurGrade = item.Grade;
			JapanDrawItemCardUI.Instance.Setup(item.AtlasType, item.IconID, item.name, item.Grade, box.itemNum);
			JapanDrawItemCardUI.Instance.Show();
		}
		Invoke("GotoShowDraw", kCardSeconds);
	}

	public bool CheckIsShowStar(int type, HeroTableData hero)
	{
		return type == 0 && hero.Grade >= kStarGrade;
	}

	// The reset button of a stage's empty box.
	public void OnClickReset()
	{
		C2S_Draw_Reset reset = new C2S_Draw_Reset();
		reset.id = CurDrawInfo.id;
		CPacket packet = new CPacket();
		packet.AddBsonPacket(reset, PacketType.draw_reset);
		ClientSocket.Instance.SendPacketWaitRequest(packet);
	}

	void Recv_Draw_Reset(CPacket packet)
	{
		if (packet.GetBsonPacket<S2C_Draw_Reset>().result == 0)
			Send_Draw_List();
	}
}
