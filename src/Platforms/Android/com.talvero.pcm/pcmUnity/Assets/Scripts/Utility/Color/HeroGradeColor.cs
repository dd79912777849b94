/*
 * Turns a hero grade into a color string. The string is read from the global table entry
 * HeroGradeColor_N, where N is the grade.
 */
using UnityEngine;

/// <summary>
/// 영웅 등급별 색 클래스. NGUI BBCode 설정도 추가
/// </summary>
public class HeroGradeColor
{
    /// <summary>
    /// Each call reads the table again, so the result changes if that table entry changes.
    /// </summary>
    public static string GetHeroGradeColor(int grade)
    {
        switch (grade)
        {
            case 1:
                return Table<GlobalTableData>.GetProperty("HeroGradeColor_1").StringNote;

            case 2:
                return Table<GlobalTableData>.GetProperty("HeroGradeColor_2").StringNote;

            case 3:
                return Table<GlobalTableData>.GetProperty("HeroGradeColor_3").StringNote;

            case 4:
                return Table<GlobalTableData>.GetProperty("HeroGradeColor_4").StringNote;

            case 5:
                return Table<GlobalTableData>.GetProperty("HeroGradeColor_5").StringNote;

            case 6:
                return Table<GlobalTableData>.GetProperty("HeroGradeColor_6").StringNote;

            case 7:
                return Table<GlobalTableData>.GetProperty("HeroGradeColor_7").StringNote;

            // A grade outside 1 to 7, such as 0 or 8, falls back to the grade 1 color rather than
            // failing.
            default:
                return Table<GlobalTableData>.GetProperty("HeroGradeColor_1").StringNote;
        }
    }
}
