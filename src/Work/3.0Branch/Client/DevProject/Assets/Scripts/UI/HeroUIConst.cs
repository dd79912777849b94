/// <summary>
/// The hero screens' shared types: a hero's summed status, and the states and contents the hero screen switches between.
/// </summary>
public class HeroUIConst
{
    /// <summary>
    /// A hero's attack, defence and HP with everything it wears and has learned.
    /// </summary>
    public class HeroStatus
    {
        public float attack;
        public float defense;
        public float hp;
    }

    public enum StateType
    {
        kTeam,
        kStateAdv,
        kStatePvpTeam,
        kStatePvpArena,
        kStateTownBattle,
        kStateChallenge,
        kStateMagicTrial,
    }

    public enum ContentType
    {
        kPvpArenaTeam,
        kPvpTeamTeam,
        kGuildQuestReady,
        kGuildTrail,
    }
}
