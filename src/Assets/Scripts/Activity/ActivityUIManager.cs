/*
 * Runs the activity screen from ActivityInfo.Instance.CurActivityInfo. InitWindows takes its
 * activity type from the table row of the first activity. RefreshCurWindows lays the activities
 * into fixed label and button slots by index. OnClickGetReward maps a button back to its activity,
 * records that id in ActivityInfo.getRewardId and sends the reward request; the answer is not
 * handled here.
 */
using System;
using UnityEngine;

/// <summary>
/// The activity screen: the server's activities, each with its state and a button that takes its reward.
/// </summary>
public class ActivityUIManager : MonoBehaviour
{
	public static ActivityUIManager Instance;

	public ActivityUIConst.ActivityType CurActivityType = ActivityUIConst.ActivityType.None;

	public UILabel[] _activityNames;
	public UILabel[] _activityStates;
	public GameObject[] _rewardButtons;
	// Shown while a reward waits to be taken.
	public GameObject _newSign;

	void Awake()
	{
		Instance = this;
		gameObject.SetActive(false);
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	// The first activity's window opens.
	public void InitWindows()
	{
		CurActivityType = Table<ActivityRewardTableData>.GetProperty(ActivityInfo.Instance.CurActivityInfo.info[0].activity_id).ActivityType;
	}

	public void InitNewSign(S2C_Activity_Info activityInfo)
	{
		// A null info array counts as empty, so the sign is hidden rather than throwing.
		_newSign.SetActive(Array.Exists(activityInfo.info ?? new Activityinfo[0], info => info.state == 1));
	}

	public void RefreshNewSign(S2C_Activity_Info activityInfo)
	{
		InitNewSign(activityInfo);
	}

	// Each activity's name and state: 0 not reached, 1 reward ready, 2 taken.
	public void RefreshCurWindows()
	{
		Activityinfo[] infos = ActivityInfo.Instance.CurActivityInfo != null ? ActivityInfo.Instance.CurActivityInfo.info : null;
		// _activityStates and _rewardButtons are read at the same index, so they must be at least
		// as long as _activityNames; slots past the server's list are hidden.
		for (int i = 0; i < _activityNames.Length; i++)
		{
			bool shown = infos != null && i < infos.Length;
			_activityNames[i].gameObject.SetActive(shown);
			_activityStates[i].gameObject.SetActive(shown);
			_rewardButtons[i].SetActive(shown && infos[i].state == 1);
			if (shown)
			{
				_activityNames[i].text = Table<ActivityRewardTableData>.GetProperty(infos[i].activity_id).name;
				// The message key is built from the state, so state 2 reads "Activity_State2".
				_activityStates[i].text = InGameMessageTable.GetPropertyFromLanguage("Activity_State" + infos[i].state);
			}
		}
	}

	public void OnClickGetReward(GameObject button)
	{
		// A button's position in _rewardButtons is the index of its activity, as RefreshCurWindows
		// laid them out.
		int activityId = ActivityInfo.Instance.CurActivityInfo.info[Array.IndexOf(_rewardButtons, button)].activity_id;
		ActivityInfo.Instance.getRewardId = activityId;

		C2S_Activity_Get_Reward reward = new C2S_Activity_Get_Reward();
		reward.activityID = activityId;
		CPacket cPacket = new CPacket();
		cPacket.AddBsonPacket(reward, PacketType.Activity_GetReward);
		ClientSocket.Instance.SendPacketWaitRequest(cPacket);
	}
}
