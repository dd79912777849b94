/// <summary>
/// The guild skills' kinds: the BuffType codes of GuildBuffTable, the guild skills' table.
/// </summary>
public class GuildSkillTable
{
    public enum SkillType
    {
        /// <summary>
        /// These values are GuildBuffTable's BuffType codes. Renumbering them breaks the match.
        /// </summary>
        ATTACK = 1,
        DEFENCE = 2,
        HP = 3,
    }
}
