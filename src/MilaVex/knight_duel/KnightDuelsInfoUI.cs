/*
 * Drives the knight duel info panel: it fills fixed captions from the language table and shows
 * grade, HP rate, stay time and ticket cost taken from PvpTeamManager's KnightDuel_Info. The two
 * paid actions, restoring HP and claiming rank rewards, are checked locally first and then open a
 * message box. That box's confirm callback, given as a method-name string, sends the request
 * packet. Replies come back through the handlers registered in Awake: a successful HP purchase
 * reopens the duel UI, and a successful claim requests fresh duel info. SetUp reads
 * KnightDuel_Info without a null check, so it needs that data already loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class KnightDuelsInfoUI : MonoBehaviour
{
	/// <summary>
	/// Set only by the first panel to awake; later panels keep the existing reference but still
	/// register their own packet handlers.
	/// </summary>
	public static KnightDuelsInfoUI Instance;
	public UILabel StaticLblTopic;
	public UILabel StaticLblGrade;
	public UILabel StaticLblHpRate;
	public UILabel StaticLblSeconds;
	public UILabel StaticLblKnightTicket;
	public UILabel StaticLblSupplyHp;
	public UILabel StaticLblGetReward;
	public UILabel StaticLblBttleRecord;
	public UILabel StaticLblRewardList;

	public UILabel LblGrade;
	public UILabel LblHpRate;
	public UILabel LblSeconds;
	public UILabel LblKnightTicket;

	public UILabel LblTooltip;
	public UILabel _txt_ToolTip;
    public GameObject obj_ToolTip;

	public UISprite SpriteGrade;
	S2C_KnightDuel_Info _infoData;
	/// <summary>
	/// Last HP-up reply, kept after its result has been handled.
	/// </summary>
	S2C_KnightDuel_HpUp _hpUpData;

	public GameObject newSign;


	void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
		}
		// Registered in Awake; this class never removes these handlers.
		PacketManager.Instance.AddPacket(PacketType.knight_add, new EventHandler(Recv_S2C_KnightDuel_HpUp));
		PacketManager.Instance.AddPacket(PacketType.knight_reward, new EventHandler(Recv_S2C_KnightDuel_Reward));
	}
	void Start()
	{
		Init();
	}

	void Init()
	{
		StaticLblBttleRecord.text = InGameMessageTable.GetPropertyFromLanguage("StaticLabel_PvpTeamMyRank");
		StaticLblGetReward.text = InGameMessageTable.GetPropertyFromLanguage("Knight_GetReward");
		StaticLblGrade.text = InGameMessageTable.GetPropertyFromLanguage("Knight_Grade");
		StaticLblHpRate.text = InGameMessageTable.GetPropertyFromLanguage("Knight_HP");
		StaticLblKnightTicket.text = InGameMessageTable.GetPropertyFromLanguage("Knight_ Scroll");
		StaticLblRewardList.text = InGameMessageTable.GetPropertyFromLanguage("StaticLabel_PvpteamReward");
		StaticLblSeconds.text = InGameMessageTable.GetPropertyFromLanguage("Knight_ Duration");
		StaticLblSupplyHp.text = InGameMessageTable.GetPropertyFromLanguage("Knight_ RestoreHP");
		StaticLblTopic.text = InGameMessageTable.GetPropertyFromLanguage("PlayerInfo");

		_txt_ToolTip.text = InGameMessageTable.GetPropertyFromLanguage("Invitation_Tips4");
		LblTooltip.text = InGameMessageTable.GetPropertyFromLanguage("Knight_Rule");
	}
	public void Show()
	{
		gameObject.SetActive(true);
		// The SEA layout is applied on each Show, not in Init.
		if (ClientSocket.Instance.IsSEA == true)
		{
			ResetSEALabel();
		}
	}
	public void Hide()
	{
		gameObject.SetActive(false);
	}


	public void SetUp()
	{
		// Each hps entry counts as lost percent, so the average loss is subtracted from 100; hps
		// {20, 40} gives sum 60, average 30, rate 70, with integer division truncating.
		int sum = 0;
		foreach (int hp in PvpTeamManager.Instance.KnightDuel_Info.hps)
		{
			sum += hp; 
		}

		int rate = 100 - sum / PvpTeamManager.Instance.KnightDuel_Info.hps.Length;

		LblHpRate.text = string.Format(InGameMessageTable.GetPropertyFromLanguage("Knight_HpMessage"), rate);
		LblSeconds.text = GameUtil.GetTimeString(PvpTeamManager.Instance.KnightDuel_Info.stay_seconds);
		// The configured key cost is negated so the label shows it as a deduction, e.g. 3 becomes
		// "-3".
		int num = GlobalTable.GetNote("KnightNeedKeyNum");
		num = -num;
		LblKnightTicket.text = num.ToString();

		// Rank rows sit at 1000 + rank in the grade table, so rank 5 reads row 1005; a rank of 0
		// or less shows NoGrade with an empty sprite.
		if (PvpTeamManager.Instance.KnightDuel_Info.cur_rank > 0)
		{
			LblGrade.text = Table<PvPGradeTableData>.GetProperty(PvpTeamManager.Instance.KnightDuel_Info.cur_rank + 1000).Name4;
			SpriteGrade.spriteName = Table<PvPGradeTableData>.GetProperty(PvpTeamManager.Instance.KnightDuel_Info.cur_rank + 1000).KnightIcon;
		}
		else
		{
			LblGrade.text = InGameMessageTable.GetPropertyFromLanguage("NoGrade");
			SpriteGrade.spriteName = String.Empty;
		}
	}

	public void OnClickRecord()
	{
		KnightDuelUI.Instance.OnClickRecord();
	}

	public void OnClickRewardList()
	{
		KnightDuelUI.Instance.OnClickRewardList();
	}

	public void OnClickSupplyHp()
	{
		// Only entries with positive loss count; with none, there is nothing to restore, so the
		// same tip as server result 2 is shown.
		int sp = 0;
		if (PvpTeamManager.Instance.KnightDuel_Info != null)
		{
			for (int i = 0; i < PvpTeamManager.Instance.KnightDuel_Info.hps.Length; i++)
			{
				if (PvpTeamManager.Instance.KnightDuel_Info.hps[i] > 0)
				{
					sp++;
				}
			}
		}
		if (sp == 0)
		{
			MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("Knight_MessageTip4"));
			return;
		}

		int price = 0;

		int sum = 0;
		foreach (int hp in PvpTeamManager.Instance.KnightDuel_Info.hps)
		{
			sum += hp;
		}

		// The sum of losses times the per-point gem rate, rounded up; sum 61 with rate 15 gives
		// 915 / 100 = 9.15, so 10 gems.
		price = Mathf.CeilToInt(sum * GlobalTable.GetNote("Knight_HPJewel") / 100f);

		// The message shows 100 - remain, the same HP rate SetUp displays.
		int remain = sum / PvpTeamManager.Instance.KnightDuel_Info.hps.Length;
		
		
		if (price > UserInfo.Instance.UserInfoData.gem)
		{
			// Confirm calls BuyGem by name, so renaming that method breaks this button.
			MessageBoxUI.Instance.PushMessageBox(
				InGameMessageTable.GetPropertyFromLanguage("Label_MsgBox_HeroUI_RandomLv_NeedGem"),
				gameObject, "BuyGem",
				InGameMessageTable.GetPropertyFromLanguage("_valueMessgeBoxOK"),
				gameObject, 
				string.Empty,
				InGameMessageTable.GetPropertyFromLanguage("_valueMessgeBoxCancle"));
			return;
		}

		// Confirm sends the purchase by method name; the gem cost is settled in the server's
		// reply.
		MessageBoxUI.Instance.PushMessageBox(
			string.Format(InGameMessageTable.GetPropertyFromLanguage("Knight_MessageTip6"), 
			(100 - remain),
			price),
			 gameObject,
			 "Send_C2S_KnightDuel_HpUp",
			 InGameMessageTable.GetPropertyFromLanguage("GuessConfirm"),
			 gameObject, string.Empty,
			 InGameMessageTable.GetPropertyFromLanguage("GuessCancel")
			);
	}

	public void OnClickTip()
	{
		MessageBoxUI.Instance.PushMessageBoxForKnightTip(
			InGameMessageTable.GetPropertyFromLanguage("Knight_Rule"));
	}


	/// <summary>
	/// Called only by name from the message box, which opens the top bar's gem purchase.
	/// </summary>
	void BuyGem()
	{
		TopInfoUI.Instance.OnJewelButtonClick();
	}

	void Send_C2S_KnightDuel_HpUp()
	{
		CPacket msg = new CPacket();
		// The request has an empty body; the packet type alone identifies it.
		C2S_KnightDuel_HpUp info = new C2S_KnightDuel_HpUp();
		msg.AddBsonPacket<C2S_KnightDuel_HpUp>(info, PacketType.knight_add);
		ClientSocket.Instance.SendPacketWaitRequest(msg);
	}


	public void OnClickGetReward()
	{
		if (PvpTeamManager.Instance.KnightDuel_Info.cur_rank > 0)
		{
			// A refresh is requested first, but the preview below is built from the duel info
			// already held.
			PvpTeamManager.Instance.Send_C2S_KnightDuel_Info(true);
			// Reward rows sit at 4000 + rank; slot i pairs RewardItems, RewardNums and
			// RewardItemTime.
			PvPRankRewardTableData rankReward = Table<PvPRankRewardTableData>.GetProperty(4000 + PvpTeamManager.Instance.KnightDuel_Info.cur_rank);

			int[] items = new int[3];
			int[] nums = new int[3];
			List<ItemTableData> list_Item = new List<ItemTableData>();
			List<int> list_Num = new List<int>();
			for (int i = 0; i < rankReward.RewardItems.Length; i++)
			{
				items[i] = rankReward.RewardItems[i];
				nums[i] = rankReward.RewardNums[i];

				// A slot qualifies only if it has an item and the stay time reaches its interval.
				if (items[i] != 0 && PvpTeamManager.Instance.KnightDuel_Info.stay_seconds >= rankReward.RewardItemTime[i])
				{
					list_Item.Add(ItemTable.GetProperty(items[i]));

					// The amount scales with completed intervals: stay 7200, interval 3600 and num
					// 2 give timeNum 2, so 4 items.
					int timeNum = PvpTeamManager.Instance.KnightDuel_Info.stay_seconds / rankReward.RewardItemTime[i];
					list_Num.Add(nums[i] * timeNum);
				}
			}


			// No qualifying slot means too little stay time, so no confirm box opens.
			if (list_Item.Count <= 0 || list_Num.Count <= 0)
			{
				MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("NoEnoughTimeGetReward"));
				return;
			}

			MessageBoxUI.Instance.PushMessageBoxDisplayItems(string.Empty,gameObject, "Send_C2S_KnightDuel_Reward", InGameMessageTable.GetPropertyFromLanguage(
				"_staticLabel_PvpMode_HelpConfirm"),
				list_Item,list_Num, null, null);
		}
		else
		{
			MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("NoGradeReward"));
		}
	}


	void Recv_S2C_KnightDuel_HpUp(CPacket packet)
	{
		this._hpUpData = packet.GetBsonPacket<S2C_KnightDuel_HpUp>();
		if (_hpUpData != null)
		{
			// Result 0 reopens the duel UI to show restored HP; 1 and 2 show their tips, and any
			// other code is ignored.
			switch (_hpUpData.result)
			{
				case 0:
					PvpTeamManager.Instance.ShowKnightDuelUI();
					break;
				case 1:
					MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("Knight_MessageTip5"));
					break;
				case 2:
					MessageBoxUI.Instance.PushMessageBox(InGameMessageTable.GetPropertyFromLanguage("Knight_MessageTip4"));
					break;
				default:
					break;
			}
		}
	}
	void Send_C2S_KnightDuel_Reward()
	{
		CPacket msg = new CPacket();
		C2S_KnightDuel_Reward reward = new C2S_KnightDuel_Reward();
		msg.AddBsonPacket<C2S_KnightDuel_Reward>(reward, PacketType.knight_reward);
		ClientSocket.Instance.SendPacket(msg);
	}

	void Recv_S2C_KnightDuel_Reward(CPacket packet)
	{
		S2C_KnightDuel_Reward reward = packet.GetBsonPacket<S2C_KnightDuel_Reward>();
		if (reward != null)
		{
			int result = reward.result;
			switch (result)
			{
				case 0:
					// After a successful claim the duel info is requested again to refresh the
					// panel.
					PvpTeamManager.Instance.Send_C2S_KnightDuel_Info(true);
					break;
				default:
					break;
			}
		}
	}


	/// <summary>
	/// Swaps the rule label for the tooltip object and stacks four rows 45 units apart, from y 190
	/// down to 55, with captions at x -191 and values at x 197.
	/// </summary>
	void ResetSEALabel()
	{
		LblTooltip.gameObject.SetActive(false);
		obj_ToolTip.gameObject.SetActive(true);

		StaticLblGrade.gameObject.transform.localPosition = new Vector3(-191, 190, 0);
		StaticLblSeconds.gameObject.transform.localPosition = new Vector3(-191, 145, 0);
		StaticLblKnightTicket.gameObject.transform.localPosition = new Vector3(-191, 100, 0);
		StaticLblHpRate.gameObject.transform.localPosition = new Vector3(-191, 55, 0);

		LblGrade.gameObject.transform.localPosition = new Vector3(197, 190, 0);
		LblSeconds.gameObject.transform.localPosition = new Vector3(197, 145, 0);
		LblKnightTicket.gameObject.transform.localPosition = new Vector3(197, 100, 0);
		LblHpRate.gameObject.transform.localPosition = new Vector3(197, 55, 0);
	}

}
