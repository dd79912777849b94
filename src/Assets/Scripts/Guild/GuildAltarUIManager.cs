using UnityEngine;

/// <summary>
/// The guild altar's skills: what a guild skill (a GuildBuffTable row) adds to a hero's attack, defence and HP.
/// </summary>
public class GuildAltarUIManager : MonoBehaviour
{
    public static GuildAltarUIManager Instance;

    void Awake()
    {
        Instance = this;
    }

    // The player's guild has learned no guild skill of the kind (GuildSkillTable.SkillType): no guild's altar info comes here.
    public int GetGuildSkillPlus(int skillType)
    {
        return 0;
    }

    /// <summary>
    /// Gives 0 for every kind, as GetGuildSkillPlus does.
    /// </summary>
    public int GetGuildSkillRate(int skillType)
    {
        return 0;
    }

    public int GetGuildSkillPlusByID(int id)
    {
        GuildBuffTableData data = GetGuildSkill(id);
        // An id of 0 or less gives 0.
        return data != null ? data.BuffPlus : 0;
    }

    public int GetGuildSkillRateByID(int id)
    {
        GuildBuffTableData data = GetGuildSkill(id);
        return data != null ? data.BuffRate : 0;
    }

    // 0 is no guild skill.
    GuildBuffTableData GetGuildSkill(int id)
    {
        // Negative ids count as no skill too, and skip the table lookup.
        return id > 0 ? GuildBuffTable.GetProperty(id) : null;
    }
}
