/*
 * Keeps the client's copy of the server's activity list and reacts to the two activity packets.
 * Start registers Recv_Activity_Info and Recv_Activity_Get_Reward with PacketManager.
 * Send_Activity_Info requests the list and clears IsUpdate; the full path through
 * Recv_Activity_Info stores the reply, feeds ActivityUIManager and sets IsUpdate again. A
 * successful claim in Recv_Activity_Get_Reward re-requests the list and, when getRewardId has been
 * set beforehand, shows the reward names through FightRatioItems. The remaining classes are the
 * packet bodies and entry records exchanged with the server.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ActivityInfo : MonoBehaviour 
{
	/// <summary>
	/// False from Send_Activity_Info until a reply goes through the whole of Recv_Activity_Info;
	/// the early returns for FirstRechargeUI and for the first-recharge check leave it false.
	/// </summary>
	public bool IsUpdate;

	private S2C_Activity_Info m_ActivityInfo;

	private static ActivityInfo m_Instance;

    public int getRewardId;

	public static ActivityInfo Instance
	{
		get { return m_Instance; }
	}

	/// <summary>
	/// Keeps the first instance as Instance; any later copy destroys its own GameObject.
	/// </summary>
	void Awake()
    {
        if (m_Instance == null)
        {
            m_Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

	// Use this for initialization
	void Start () 
	{
        // Starts false, so the first-recharge check in Recv_Activity_Info runs only after
        // Recv_Activity_Get_Reward arms it.
        IsCheckFirstRecharge = false;
        getRewardId = 0;
		// Registers Recv_Activity_Info and Recv_Activity_Get_Reward for the same packet types that
		// the send calls use.
		PacketManager.Instance.AddPacket(PacketType.Activity_Info, new EventHandler (Recv_Activity_Info));	
		PacketManager.Instance.AddPacket(PacketType.Activity_GetReward, new EventHandler (Recv_Activity_Get_Reward));
	}

    public S2C_Activity_Info CurActivityInfo
    {
        get { return m_ActivityInfo; }
    }

	public void Send_Activity_Info(bool bWait = true)
	{
		C2S_Activity_Info activityInfo = new C2S_Activity_Info();
		CPacket cPacket = new CPacket();
		cPacket.AddBsonPacket(activityInfo, PacketType.Activity_Info);

		// bWait chooses SendPacketWaitRequest over SendPacket; Recv_Activity_Get_Reward uses the
		// default of true.
		if (bWait)
		{
			ClientSocket.Instance.SendPacketWaitRequest(cPacket);
		}
		else
		{
			ClientSocket.Instance.SendPacket(cPacket);
		}
		
		IsUpdate = false;
	}

    /// <summary>
    /// One-shot flag: set by a successful claim made while FirstRechargeUI.isClickFirstRecharge is
    /// true, and cleared by the next Recv_Activity_Info that reaches the check.
    /// </summary>
    public bool IsCheckFirstRecharge;

	public void Recv_Activity_Info(CPacket packet)
	{
        // While FirstRechargeUI is handling the first-recharge flow, the reply is passed to it
        // untouched and nothing here is stored or refreshed.
        if (FirstRechargeUI.Instance.isClickFirstRecharge)
        {
            FirstRechargeUI.Instance.Recv_Activity_Info(packet);
            return;
        }
		var activityInfo = packet.GetBsonPacket<S2C_Activity_Info>();
        if (IsCheckFirstRecharge)
        {
            var isFirstRecharge = true;
            var getReward = false;
            var hasFinish = false;
            
            // A null or empty info array skips the loop, so no first-pay button call is made.
            for (int i = 0; activityInfo.info != null && i < activityInfo.info.Length; i++)
            {
                // Each entry's activity_id is looked up in ActivityRewardTableData. On the
                // FirstRecharge entry, state 1 or 2 settles the button at once, and any other
                // state marks hasFinish.
                if (Table<ActivityRewardTableData>.GetProperty(activityInfo.info[i].activity_id).ActivityType == ActivityUIConst.ActivityType.FirstRecharge)
                {
                    if (activityInfo.info[i].state == 1)
                    {
                        TownLobbyUI.Instance.ShowFirstPayButton(true);
                        break;
                    }
                    if (activityInfo.info[i].state == 2)
                    {
                        TownLobbyUI.Instance.HideFirstPayButton();
                        break;
                    }
                    hasFinish = true;
                }
                else if (Table<ActivityRewardTableData>.GetProperty(activityInfo.info[i].activity_id).ActivityType == ActivityUIConst.ActivityType.LongCumulativeRecharge)
                {
                    // On LongCumulativeRecharge, state 1 shows the button and stops the loop,
                    // while state 0 records getReward for the final decision.
                    if (activityInfo.info[i].state == 1)
                    {
                        isFirstRecharge = false;
                        TownLobbyUI.Instance.ShowFirstPayButton(true);
                        getReward = true;
                        break;
                    }
                    if (activityInfo.info[i].state == 0)
                    {
                        getReward = true;
                    }
                }

                // The decision below runs only if the loop reaches the last index without a break.
                // Example: a single LongCumulativeRecharge entry with state 0 gives getReward true
                // and hasFinish false, so ShowFirstPayButton(false) is called. A FirstRecharge
                // entry with a state other than 1 or 2 sets hasFinish and leads to
                // ShowFirstPayButton(true).
                if (i == activityInfo.info.Length - 1)
                {
                    if (isFirstRecharge && !hasFinish)
                    {
                        if (getReward)
                        {
                            TownLobbyUI.Instance.ShowFirstPayButton(false);
                        }
                        else
                        {
                            TownLobbyUI.Instance.HideFirstPayButton();
                        }
                    }
                    else
                    {
                        TownLobbyUI.Instance.ShowFirstPayButton(true);
                    }
                }
            }


            IsCheckFirstRecharge = false;
            return;
        }
        
		bool bInitRefresh = false;
        // With a stored list, the new one goes to RefreshNewSign and replaces it; on the first
        // reply only InitNewSign runs and m_ActivityInfo stays null.
        if (m_ActivityInfo != null)
        {
            ActivityUIManager.Instance.RefreshNewSign (activityInfo);
            m_ActivityInfo = activityInfo;
        }
        else
        {
            ActivityUIManager.Instance.InitNewSign (activityInfo);
        }
        

        // When the reply follows a click on the activity button and nothing is stored yet, the
        // reply is stored now and bInitRefresh marks this as the first opening.
        if (TownLobbyUI.Instance.IsClickActivityButton)
        {
            //처음 ui오픈 예외 처리
            if (m_ActivityInfo == null)
            {
                bInitRefresh = true;
                m_ActivityInfo = activityInfo;
                ActivityUIManager.Instance.RefreshNewSign(activityInfo);
            }
            

            
            if (activityInfo.info != null)
            {
                // The window is opened only when it is not already active. On the first opening
                // InitNewSign runs again after InitWindows; otherwise the town lobby UI is hidden.
                if (ActivityUIManager.Instance.gameObject.activeInHierarchy == false)
                {
                    ActivityUIManager.Instance.Show();

                    ActivityUIManager.Instance.InitWindows();
                    if (bInitRefresh)
                        ActivityUIManager.Instance.InitNewSign(activityInfo);
                    else
                        TownLobbyUI.Instance.Hide();
                }
            }
        }


        // Runs on every reply that gets this far, whether or not the window was just opened.
        ActivityUIManager.Instance.RefreshCurWindows();
        
        IsUpdate = true;
	}

    public void Recv_Activity_Get_Reward(CPacket packet)
    {
        var Reward = packet.GetBsonPacket<S2C_Activity_GetReward>();
        // result 0 is the success branch, and 1 and 2 each log their own error text. The final log
        // line runs for every result except a success that returns early on the VipBag tab.
        if (Reward.result == 0)
        {
            if (FirstRechargeUI.Instance.isClickFirstRecharge)
            {
                // Arms the one-shot check handled in Recv_Activity_Info.
                IsCheckFirstRecharge = true;

                if (EvaluateTable.CanShowEvaluate((int)MycardEvaluateType.kFirstRecharge, 0))
                {
                    PlatformContext.Instance.Show9sPlayEvaluate((int)MycardEvaluateType.kFirstRecharge);
                }
                
            }

            // Re-requests the activity list using the waiting send.
            Send_Activity_Info();

            // getRewardId has to be set before the claim is sent; with 0, a message box is shown
            // and no reward names are displayed.
            if (getRewardId != 0)
            {
                SetRewardsFightLabel(Table<ActivityRewardTableData>.GetProperty(getRewardId));

                // The evaluate check receives getRewardId minus 100000 as its second argument.
                if (EvaluateTable.CanShowEvaluate((int)MycardEvaluateType.kLoginReward, getRewardId - 100000))
                {
                    PlatformContext.Instance.Show9sPlayEvaluate((int)MycardEvaluateType.kLoginReward);
                }
            }
            else
            {
                MessageBoxUI.Instance.PushMessageBox("getRewardId is null");
            }

            if (ActivityUIManager.Instance.CurActivityType == ActivityUIConst.ActivityType.VipBag)
            {
                return;
            }

        }
        else if (Reward.result == 1)
        {
            NativeDebug.LogError("未达标");
        }
        else if (Reward.result == 2)
        {
            NativeDebug.LogError("已领取");
        }
        NativeDebug.LogError("result : " + Reward.result);
    }

    private void StartActivityFightItems () {
        var setStartData = Table<ActivityRewardTableData>.GetProperty(getRewardId);
    }

    /// <summary>
    /// 보상창 획득시 출력할 것들 정하기
    /// </summary>
    /// <param name="rewardData"></param>
    private void SetRewardsFightLabel(ActivityRewardTableData rewardData)
    {
        // Builds parallel name and count lists with one slot per ItemLists entry, then passes them
        // to FightRatioItems. A nonzero item ID gives the item name and its ItemCounts value. A
        // zero slot takes the next nonzero hero from a copy of HeroLists with count 1, then zeroes
        // that hero so it is not used twice. Example: ItemLists {501, 0, 0} and HeroLists {0, 7}
        // give slot 0 item 501, slot 1 hero 7 with count 1, and slot 2 a null name with count 0.
        int ArrayIndex = 0;

        // Copied into a List so heroes can be zeroed as they are used without changing the table
        // row's array.
        List<int> heroLists = new List<int>(rewardData.HeroLists);

        if (rewardData.ItemLists.Length != 0)
        {
            ArrayIndex += rewardData.ItemLists.Length;
        }

        string[] itemName = new string[ArrayIndex];
        int[] itemCounts = new int[ArrayIndex];

        //영웅과 아이템으로 받는 것 아이템 목록으로 넘어가기 
        for (int i = 0; i < itemName.Length; i++)
        {
            if (rewardData.ItemLists[i] != 0)
            {
                itemName[i] = ItemTable.GetProperty(rewardData.ItemLists[i]).name;
                itemCounts[i] = rewardData.ItemCounts[i];
            }
            else
            {
                for (int j = 0; j < heroLists.Count; j++)
                {
                    if (heroLists[j] != 0)
                    {
                        itemName[i] = HeroTable.GetProperty(heroLists[j]).name;
                        itemCounts[i] = 1;
                        heroLists[j] = 0;
                        break;
                    }
                }
            }
        }


        //출력할 값을 리스트에 저장 
        List<string> setNameItems = new List<string>(itemName);
        List<int> setCountItems = new List<int>(itemCounts);

        FightRatioItems.Instance.StartPlayItemsDes(setNameItems, setCountItems);

    }
}


/// <summary>
/// One activity entry in S2C_Activity_Info.info; its activity_id keys ActivityRewardTableData and
/// its state drives the branches in Recv_Activity_Info.
/// </summary>
public class Activityinfo
{
    public int activity_id;
    public int state;
    public int end_time;
    public int param;

    /// <summary>
    /// param is not set by this constructor and keeps its default of 0.
    /// </summary>
    public Activityinfo(int id, int state, int time)
    {
        activity_id = id;
        this.state = state;
        this.end_time = time;
    }
}

// Activity 정보 Req Pkt
public class C2S_Activity_Info
{
    public C2S_Activity_Info()
    {
    }
}

// Activity 정보 Ans Pkt
public class S2C_Activity_Info
{
    /// <summary>
    /// May be null; Recv_Activity_Info checks for that before reading it.
    /// </summary>
    public Activityinfo[] info;

    public S2C_Activity_Info()
    {
    }
}

// 슬롯 머신 돌리기 Req Pkt
public class C2S_Activity_Get_Key
{
    public C2S_Activity_Get_Key()
    {
    }
}

// 슬롯 머신 돌리기 Ans Pkt
public class S2C_Activity_Get_Key
{
    public int result;

    public S2C_Activity_Get_Key()
    {
    }
}

// 보상 획득
public class C2S_Activity_Get_Reward
{
    public int activityID;

    public C2S_Activity_Get_Reward()
    {
    }
}

// 보상 획득 결과
public class S2C_Activity_GetReward
{
    public int result;
    public int needTime;

    public S2C_Activity_GetReward()
    {
    }
}

public class C2S_Activity_Info_Slot
{
    public int type;

    public C2S_Activity_Info_Slot()
    {
    }
}

public class S2C_Activity_Info_Slot
{
    public int result;
    public ActivityInfoSlot[] Slots;

    public S2C_Activity_Info_Slot()
    {
    }
}

public class ActivityInfoSlot
{
    public int ID;
    public int BeginTime;
    public int EndTime;

    public int ConditionValue1;
    public int[] HeroIDs;
    public int[] ItemIDs;
    public int[] ItemCount;

    public ActivityInfoSlot()
    {
    }
}
