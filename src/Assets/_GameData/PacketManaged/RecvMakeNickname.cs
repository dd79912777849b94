/*
 * Nickname and guild rename request and reply shapes, plus a kick notice that carries only a
 * result.
 */
using UnityEngine;

public class C2S_MakeNickname
{
	public string nickname { get; set; }
};

public class S2C_MakeNickname
{
	public string nickname { get; set; }
	public int result;

	public long creattime;
};

public class C2S_Guild_Rename
{
	public string guildID;
	public string guildName;
};

public class S2C_Guild_Rename
{
	public int result;
};


public class S2C_Kick
{
	public int result;
};
