/// <summary>
/// A skill used in the transcript boss raid: by whom, on whom.
/// </summary>
public class C2S_Transcript_Battle_UseSkill
{
	public short skill_number;
	public bool is_monster;
	public bool is_summon_hero;
	public int summon_hero_id;
	public int user_uid;
	public int target_uid;
	public bool target_is_monster;
}
