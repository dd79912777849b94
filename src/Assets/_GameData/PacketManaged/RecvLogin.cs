/// <summary>
/// Login reply with account state and daily reward data, plus small country and push-setting
/// exchanges.
/// </summary>
public class S2C_Login
{
	public int result { set; get; }
	public int unlock_time_seconds;
	public bool reward;
	public DailyRewardUIData dailyReward;
	public int[] eventPopupIds;
	public long _tutorial;
	public string guildID;
	public string userID;
	public int block_unlock_time;
	public string strAccountId;
	public int language;
	public bool ui_push;
	public int vip;
	public int rmb;
	/// <summary>
	/// Each new instance reads the current build version from ResourceManager.Instance, so that
	/// singleton must exist before one is created.
	/// </summary>
	public int version = ResourceManager.Instance._buildVersion;

	public long tutorial
	{
		set { _tutorial = value; }
		get { return _tutorial; }
	}

};

public class C2S_ChangeCountry
{
	public int country;
};

public class S2C_ChangeCountry
{
	public int country;
};

public class C2S_Change_Push
{
	public bool on_off;
};

public class S2C_Change_Push
{
	public int result;
};

public class DailyRewardUIData
{
	public int month;
	public int login_count;
}
