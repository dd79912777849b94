/// <summary>
/// 결투장 - 요청 랭크 등급
/// </summary>
public enum PvpArenaRequestRankGrade
{
    NONE,
    IRON,
    BRONZE,
    SILVER, 
    GOLD,
    QUARTZ,
    RUBY,
    DIAMOND, // 다이아몬드
    CHALLENGER,// 챌린저
    CHAMPION,// 챔피온
    GUARDIAN,// 가디언
}
