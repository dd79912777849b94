/*
 * Shows a paged town-battle ranking list with two tabs, group and all, reusing a pool of rank
 * slots built once in Awake. Showing a tab hides the defence list, fills the player's own rank
 * slot, resets paging to ranks 1–50 and sends a request. The reply is handed to
 * TownBattleRankList_Recv, which fills the slots and snaps the scroll camera. Update watches the
 * camera's vertical position and asks for the next or previous 50 ranks when it passes a
 * threshold, while _isWaitList blocks new requests until a reply is processed. _state picks both
 * the packet type sent and which half of the reply is used.
 */
using UnityEngine;
using System.Collections.Generic;

public class TownBattleRankUI : MonoBehaviour {
	/// <summary>
	/// Size of the slot pool and of every page requested from the server.
	/// </summary>
	private const int kMaxRankSlot = 50;
	private const int kSlotHeight = 110;
	
	/// <summary>
	/// Set by GetInstance only while empty, so the first instance to wake keeps it.
	/// </summary>
	public static TownBattleRankUI Instance;
	
	public TownBattleRankUI.RANKSTATE _state;
	public GameObject _rankListObj;
	public UITable _rankTable;
	public UIDraggableCamera _pvpTeamRankDraggableCamera;
	public RankSlotUI _rankMySlotUI;
	
	private List<RankSlotUI> _rankSlotList = new List<RankSlotUI>();
	private S2C_Town_Battle_RankList _rankListData;
	private S2C_Town_Battle_GroupRankList _groupRankListData;
	/// <summary>
	/// 1-based rank of the first entry on the current page, taken from the first row of each
	/// non-empty reply.
	/// </summary>
	private int _currentStartRankIndex = 1;
	private int _currentRankSize = kMaxRankSlot;
	
	public UILabel groupRank;
	public UILabel totalRank;
	
	/// <summary>
	/// Guards pool creation so the slots are instantiated once per component, even if Awake runs
	/// again.
	/// </summary>
	private bool isFirst = false;
	
	public enum RANKSTATE {
		NONE = -1
		,GROUP = 0
		,ALL = 1
		,MAX = 2
	}
	
	public void GetInstance() {	
		if(Instance == null)
			Instance = this;
	}
	
	public void Awake() {
		GetInstance();
		if(isFirst == false) {
			isFirst = true;
			for (int i = 0; i < kMaxRankSlot; ++i) {
                
				GameObject gameObj = NGUITools.AddChild(_rankListObj,LinkObjects.Instance.RankSlotUI);
				if (gameObj) {
					// Children lacking a RankSlotUI component are not added to the pool.
					RankSlotUI rankSlotUI = gameObj.GetComponent<RankSlotUI>();
	
					if (rankSlotUI) {
						rankSlotUI.SetDraggableCamera(_pvpTeamRankDraggableCamera);
						_rankSlotList.Add(rankSlotUI);
					}
				}
			}
		}
		
		groupRank.text = InGameMessageTable.GetPropertyFromLanguage("TextPvpTeamRankGroup");
		totalRank.text = InGameMessageTable.GetPropertyFromLanguage("TextPvpTeamRankAll");
		// Group is the default tab.
		_state = TownBattleRankUI.RANKSTATE.GROUP;
	}
	
	/// <summary>
	/// True from the moment a request is sent until its reply is processed; Update sends nothing
	/// while it is set.
	/// </summary>
	private bool _isWaitList = false;
	private void Update() {
		if (_isWaitList == false) {
			// Scrolled past the bottom: request the following page, e.g. start 1 asks for ranks
			// 51..100.
			if (_pvpTeamRankDraggableCamera.gameObject.transform.localPosition.y < -5285.0f) {
				
				Send_TownBattleRank(_currentStartRankIndex + kMaxRankSlot, _currentStartRankIndex + ((kMaxRankSlot * 2) - 1)); // max 약 50
			}else if (_pvpTeamRankDraggableCamera.gameObject.transform.localPosition.y > 220.0f) {
				
				// Previous page: start 51 gives 1..50; start 30 gives -20..29, clamped to 1..29;
				// start 1 gives an end of 0, so no request is sent on the first page.
				int startIdx = _currentStartRankIndex - kMaxRankSlot;
				int endIdx = startIdx + kMaxRankSlot - 1;
				
				if (endIdx > 0) {
					if (startIdx < 1) 
						startIdx = 1;
					Send_TownBattleRank(startIdx, endIdx); // max 약 50
				}
			}
		}
	}
	
	private void ResetTopCamera() {
		// SpringPosition is disabled so it cannot pull the camera away from the snapped position.
		SpringPosition sp = _pvpTeamRankDraggableCamera.GetComponent<SpringPosition>();
		
		if (sp != null) {
			sp.enabled = false;
		}
		
		_pvpTeamRankDraggableCamera.gameObject.transform.localPosition = new Vector3(_pvpTeamRankDraggableCamera.gameObject.transform.localPosition.x, 0.0f, _pvpTeamRankDraggableCamera.gameObject.transform.localPosition.z);
	}
	
	private void ResetBottomCamera() {
		SpringPosition sp = _pvpTeamRankDraggableCamera.GetComponent<SpringPosition>();
		
		if (sp != null) {
			sp.enabled = false;
		}
		// Snaps near the bottom but above the -5285 paging threshold, so the new page does not
		// immediately trigger another request.
		_pvpTeamRankDraggableCamera.gameObject.transform.localPosition = new Vector3(_pvpTeamRankDraggableCamera.gameObject.transform.localPosition.x, -4955.0f, _pvpTeamRankDraggableCamera.gameObject.transform.localPosition.z);
	}
	
	public void Show() {
		_state = RANKSTATE.GROUP;
		ShowCurrentTab();
	}
	
	private void ShowCurrentTab() {
		gameObject.SetActive(true);
		
		// The defence list is hidden while ranks are shown; Hide turns it back on.
		TownBattleDefenceListUI.Instance._draggableCamera.gameObject.SetActive(false);
		
		for (int i = 0; i < TownBattleDefenceListUI.Instance._list.Count; ++i)
			TownBattleDefenceListUI.Instance._list[i].gameObject.SetActive(false);
		
		if (TownInfo.Instance.TownBattleInfoData != null)
			SetTownRankListMyRank(TownInfo.Instance.TownBattleInfoData);

		// Switching tabs always restarts paging from rank 1.
		_currentStartRankIndex = 1;
		_currentRankSize = kMaxRankSlot;
		
		if (gameObject.activeSelf) {
			Send_TownBattleRank(1, kMaxRankSlot); // max 약 50
		}
		// Slots stay hidden until a reply fills them.
		for (int i = 0; i < kMaxRankSlot; ++i) {
			_rankSlotList[i].gameObject.SetActive(false);
		}
	}
	
	public void Hide() {
		gameObject.SetActive(false);
		
		if (TownBattleDefenceListUI.Instance != null) {
			TownBattleDefenceListUI.Instance._draggableCamera.gameObject.SetActive(true);
			
			for (int i = 0; i < TownBattleDefenceListUI.Instance._list.Count; ++i)
				TownBattleDefenceListUI.Instance._list[i].gameObject.SetActive(true);
		}
		
	}
	
	private void Send_TownBattleRank(int startIdx, int endIndex) {
		
		Debug.Log("send rank list" + startIdx + " " + endIndex);
		
		_isWaitList = true;
		CPacket open = new CPacket();

		C2S_Town_Battle_RankList packet = new C2S_Town_Battle_RankList();
		packet.start_rank = startIdx;
		packet.end_rank = endIndex;
		
		// The tab decides which packet type carries the same rank range.
		if (_state == RANKSTATE.ALL) {
			open.AddBsonPacket(packet, PacketType.Town_Battle_Rank_All);
		}else if (_state == RANKSTATE.GROUP) {
			open.AddBsonPacket(packet, PacketType.Town_Battle_Rank_Group);
		}
		
		ClientSocket.Instance.SendPacketWaitRequest(open);
		// Zeroing momentum stops the drag so the camera does not keep scrolling while the request
		// is pending.
		_pvpTeamRankDraggableCamera.currentMomentum = new Vector2(0.0f, 0.0f);
	}

	/// <summary>
	/// Only the argument matching _state is stored and shown; the other is ignored. A null or empty
	/// list leaves the slots and indices unchanged, and slots beyond the reply's length are hidden.
	/// </summary>
	public void TownBattleRankList_Recv(S2C_Town_Battle_RankList listData, S2C_Town_Battle_GroupRankList groupData) {
		int lastStartRanking = 0;
		
		ConnectUI.Instance.Hide();
		
		if (_state == RANKSTATE.ALL) {
			_rankListData = listData;
		}
		else if (_state == RANKSTATE.GROUP) {
			_groupRankListData = groupData;
		}
		
		if (_state == RANKSTATE.ALL) {
			if ((_rankListData.town_battle_rank_list != null) && (_rankListData.town_battle_rank_list.Length > 0)) {
				lastStartRanking = _currentStartRankIndex;
				_currentStartRankIndex = _rankListData.town_battle_rank_list[0].rank;
				_currentRankSize = _rankListData.town_battle_rank_list.Length;
				
				for (int i = 0; i < _rankSlotList.Count; ++i) {
					if (i >= _currentRankSize) {
						_rankSlotList[i].gameObject.SetActive(false);
					}else {
						_rankSlotList[i].SetPvpTeamRankSlot(_rankListData.town_battle_rank_list[i], false, true, true);
						_rankSlotList[i].gameObject.SetActive(true);
					}
				}
			}
		}
		else if (_state == RANKSTATE.GROUP) {
			if ((_groupRankListData.town_battle_group_rank_list != null) && (_groupRankListData.town_battle_group_rank_list.Length > 0)) {
				lastStartRanking = _currentStartRankIndex;
				_currentStartRankIndex = _groupRankListData.town_battle_group_rank_list[0].rank;
				_currentRankSize = _groupRankListData.town_battle_group_rank_list.Length;
				
				for (int i = 0; i < _rankSlotList.Count; ++i) {
					if (i >= _currentRankSize) {
						_rankSlotList[i].gameObject.SetActive(false);
					}else {
						_rankSlotList[i].SetPvpTeamRankSlot(_groupRankListData.town_battle_group_rank_list[i], false, true, true);
						_rankSlotList[i].gameObject.SetActive(true);
					}
				}
			}
		}
		
		_rankTable.Reposition();
		
		// Moving forward or loading fresh puts the camera at the top; moving back (e.g. start 51
		// to 1) puts it at the bottom, so the ranks next to the previous page stay in view.
		if (_currentStartRankIndex >= lastStartRanking) {
			ResetTopCamera();
		}else {
			ResetBottomCamera();
		}
		
		// Re-enables paging in Update.
		_isWaitList = false;
	}
	
	// set my ranking
	public void SetTownRankListMyRank(S2C_Town_Battle_Info myInfo) {
		
		if (myInfo != null) {
			int rank = 0;
			
			// A state other than ALL or GROUP leaves rank at 0, which falls to the default branch.
			if (_state == RANKSTATE.ALL) {
				rank = myInfo.cur_rank_all;
			}else if (_state == RANKSTATE.GROUP) {
				rank = myInfo.cur_rank_group;
			}
			
			// Ranks 1–3 show a medal sprite; every other rank shows the text label instead.
			switch (rank) {
			case 1:
				_rankMySlotUI._sprite_Rank1.gameObject.SetActive(true);
				_rankMySlotUI._sprite_Rank2.gameObject.SetActive(false);
				_rankMySlotUI._sprite_Rank3.gameObject.SetActive(false);
				_rankMySlotUI._label_Rank.gameObject.SetActive(false);
				break;
			case 2:
				_rankMySlotUI._sprite_Rank1.gameObject.SetActive(false);
				_rankMySlotUI._sprite_Rank2.gameObject.SetActive(true);
				_rankMySlotUI._sprite_Rank3.gameObject.SetActive(false);
				_rankMySlotUI._label_Rank.gameObject.SetActive(false);
				break;
			case 3:
				_rankMySlotUI._sprite_Rank1.gameObject.SetActive(false);
				_rankMySlotUI._sprite_Rank2.gameObject.SetActive(false);
				_rankMySlotUI._sprite_Rank3.gameObject.SetActive(true);
				_rankMySlotUI._label_Rank.gameObject.SetActive(false);
				break;
			default:
				_rankMySlotUI._sprite_Rank1.gameObject.SetActive(false);
				_rankMySlotUI._sprite_Rank2.gameObject.SetActive(false);
				_rankMySlotUI._sprite_Rank3.gameObject.SetActive(false);
				_rankMySlotUI._label_Rank.gameObject.SetActive(true);
				
				// From 10000 on, a percentage is shown: rank 25000 of 100000 users gives 25.00,
				// formatted with the rank into the Label_PvpTeam_Rank template. A zero user count
				// falls back to the plain form to avoid dividing by zero.
				if (rank < 10000) {
					_rankMySlotUI._label_Rank.text = string.Format("{0}{1}", 
					                                             rank, 
					                                             InGameMessageTable.GetPropertyFromLanguage("StaticLabel_RankAt"));
				}else {
					if (myInfo.cur_total_user_count > 0) {
						float temp = (float)rank/(float)myInfo.cur_total_user_count * 100.0f;
						_rankMySlotUI._label_Rank.text = string.Format(InGameMessageTable.GetPropertyFromLanguage("Label_PvpTeam_Rank"), 
							                                             rank, 
						                                                 temp.ToString("F2"));	
					}else {
						_rankMySlotUI._label_Rank.text = string.Format("{0}{1}", 
						                                             rank, 
						                                             InGameMessageTable.GetPropertyFromLanguage("StaticLabel_RankAt"));
					}
				}
				break;
			}
			
			_rankMySlotUI._label_NickName.text = string.Format("{0}", UserInfo.Instance.UserInfoData.nickname);			
			_rankMySlotUI._label_Score.text = string.Format("{0}{1}", 
			                                              myInfo.score,
			                                              InGameMessageTable.GetPropertyFromLanguage("StaticLabel_Score"));
			
			// The grade icon is read from TownInfo's stored battle info rather than from myInfo.
			PvPGradeTableData levelData = Table<PvPGradeTableData>.GetProperty(TownInfo.Instance.TownBattleInfoData.grade_table_id);
			_rankMySlotUI._image_accountLevel.spriteName = levelData.PlunderIcon;
		}
	}
	
    /// <summary>
    /// Tab buttons switch the state and reload the list from rank 1.
    /// </summary>
    public void OnClickTabGroup()
    {
        _state = RANKSTATE.GROUP;
        ShowCurrentTab();
    }

    public void OnClickTabAll()
    {
		_state = RANKSTATE.ALL;
		ShowCurrentTab();
    }
}
