using UnityEngine;

//Sent after 图鉴 select card result
public class C2S_Hero_Compound
{
	public int hero_id;
};

public class HeroCompoundUse
{
	public int uid;
	public int count;
};

public class S2C_Hero_Compound
{
	public int result;
	public int uid;
	public int hero_id;
	public HeroCompoundUse[] item_info;
};
