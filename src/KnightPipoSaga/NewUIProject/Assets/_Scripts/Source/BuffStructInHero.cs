/// <summary>
/// A buff that a hero carries: the skill whose options it adds.
/// </summary>
public class BuffStructInHero
{
    public SkillTableData _skill;
}
