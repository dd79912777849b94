/// <summary>
/// One friend row: user_uid, rep_chr_table_id, nickname, vip and power values.
/// </summary>
public class FriendInfo
{
	public string user_uid;
	public int rep_chr_table_id;
	public string nickname;
	public int vip;
	public int power;
};
