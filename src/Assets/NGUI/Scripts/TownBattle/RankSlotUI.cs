using UnityEngine;

/// <summary>
/// A line of a rank list: the rank (a medal for the first three), the player's name, score and grade.
/// </summary>
public class RankSlotUI : MonoBehaviour
{
	public UISprite _sprite_Rank1;
	public UISprite _sprite_Rank2;
	public UISprite _sprite_Rank3;
	public UILabel _label_Rank;
	public UILabel _label_NickName;
	public UILabel _label_Score;
	public UISprite _image_accountLevel;
	public GameObject _myRankMark;
	public UIDragCamera _dragCamera;

	/// <summary>
	/// Dragging the line scrolls the list it is in.
	/// </summary>
	public void SetDraggableCamera(UIDraggableCamera draggableCamera)
	{
		_dragCamera.draggableCamera = draggableCamera;
	}

	public void SetPvpTeamRankSlot(TownBattleRankInfo info, bool isMine, bool showScore, bool showGrade)
	{
		_sprite_Rank1.gameObject.SetActive(info.rank == 1);
		_sprite_Rank2.gameObject.SetActive(info.rank == 2);
		_sprite_Rank3.gameObject.SetActive(info.rank == 3);
		_label_Rank.gameObject.SetActive(info.rank > 3);
		_label_Rank.text = string.Format("{0}{1}", info.rank, InGameMessageTable.GetPropertyFromLanguage("StaticLabel_RankAt"));
		_label_NickName.text = info.nickname;
		_myRankMark.SetActive(isMine);

		_label_Score.gameObject.SetActive(showScore);
		_label_Score.text = string.Format("{0}{1}", info.score, InGameMessageTable.GetPropertyFromLanguage("StaticLabel_Score"));

		PvPGradeTableData grade = Table<PvPGradeTableData>.GetProperty(info.grade_table_id);
		_image_accountLevel.gameObject.SetActive(showGrade && grade != null);
		_image_accountLevel.spriteName = grade != null ? grade.PlunderIcon : string.Empty;
	}
}
