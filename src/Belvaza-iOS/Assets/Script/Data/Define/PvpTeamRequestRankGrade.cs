/// <summary>
/// 길드전 - 요청 랭크 등급
/// </summary>
public enum PvpTeamRequestRankGrade
{
	NONE, 
	IRON,       // 아이언
	BRONZE,     // 브론즈
    SILVER,     // 실버
    GOLD,       // 골드
    QUARTZ,     // 쿼츠
    RUBY,       // 루비
    DIAMOND, // 다이아몬드
    CHALLENGER,// 챌린저
    CHAMPION,// 챔피온
    GUARDIAN,// 가디언
}
