using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The guild altar's skills: what a guild skill (a GuildBuffTable row) adds to a hero's attack, defence and HP.
/// </summary>
public class GuildAtlarUIManager : MonoBehaviour
{
    public static GuildAtlarUIManager Instance;

    /// <summary>
    /// The GuildBuffTable row the player's guild has learned, by GuildSkillTalbe.SkillType (the guild's altar info fills it).
    /// </summary>
    public Dictionary<int, int> GuildSkillIDs = new Dictionary<int, int>();

    void Awake()
    {
        Instance = this;
    }

    public int GetGuildSkillPlus(int skillType)
    {
        return GetGuildSkillPlusByID(GuildSkillID(skillType));
    }

    public int GetGuildSkillRate(int skillType)
    {
        return GetGuildSkillRateByID(GuildSkillID(skillType));
    }

    public int GetGuildSkillPlusByID(int id)
    {
        GuildBuffTableData data = GetGuildSkill(id);
        return data != null ? data.BuffPlus : 0;
    }

    public int GetGuildSkillRateByID(int id)
    {
        GuildBuffTableData data = GetGuildSkill(id);
        return data != null ? data.BuffRate : 0;
    }

    int GuildSkillID(int skillType)
    {
        int id;
        GuildSkillIDs.TryGetValue(skillType, out id);
        return id;
    }

    // 0 is no guild skill.
    GuildBuffTableData GetGuildSkill(int id)
    {
        return id > 0 ? GuildBuffTable.GetProperty(id) : null;
    }
}
