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
        /// <summary>
        /// Only the base scaled by level and enchant is floored. The rate multiplier comes after
        /// Mathf.Floor, so these values can hold fractions.
        /// </summary>
        public float attack;
        public float defense;
        public float hp;
    }

    /// <summary>
    /// Members are numbered from 0 with Unknown last. Inserting a member changes the int value of
    /// every member after it.
    /// </summary>
    public enum StateType
    {
        kTeam,
        kStateAdv,
        kStatePvpTeam,
        kStatePvpArena,
        kStateTownBattle,
        kStateChallenge,
        kStateMagicTrial,
        kStateInfo,
        kStateTeam,
        kStateUP,
        kStateMix,
        kStateEquip,
        kStateHerit,
        kStateEvolution,
        kStateAwake,
        kStateBegin,
        Unknown,
    }

    public enum StateTypeCard
    {
        kNormal,
        kSelect,
        kSelectClickEnable,
        kActive,
        kMaterial,
        kNoTeamCard,
        kNoTeamCardSelect,
        kParty,
    }

    public enum StateTypeTeam
    {
        kNormal,
        kLeave,
        kRegistor,
        kChange,
    }

    /// <summary>
    /// kTeam1 is 0, so a team number cast from this is zero-based.
    /// </summary>
    public enum EnumTeamNum
    {
        kTeam1,
        kTeam2,
        kTeam3,
    }

    /// <summary>
    /// The two numbers that IsPartyMember-style look-ups give back: the party, and the place in it.
    /// </summary>
    public enum EnumReference
    {
        kParty_Team,
        kParty_Index,
    }

    public enum EquipStateType
    {
        kStateUp,
        kStateMix,
        kStateInlay,
    }

    public enum EquipStateSubType
    {
        kSubInfoHero,
    }

    public enum ListStateType
    {
        kReleaseState,
    }

    public enum ModelType
    {
        Hero,
    }

    public enum ContentType
    {
        kAdvTeam,
        kTownBattleTeam,
        kPvpArenaTeam,
        kPvpTeamTeam,
        kGuildQuestReady,
        kGuildTrail,
    }
}
