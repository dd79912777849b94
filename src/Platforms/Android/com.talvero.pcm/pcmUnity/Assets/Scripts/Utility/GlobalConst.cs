using UnityEngine;

public class GlobalConst
{
    // 퍼센트 계산의 분모값
    public const float kPercentBase = 100.0f;

    // TableFloatData 클래스에서 실제 값을 kFloatBase로 나눠줘야함.
    // 확장copy등 계산시 주의점
    // (ex) 치명타 배율의 float값 : GetFloat() / kTableFloatBase
    public const float kTableFloatBase = 100.0f;

    // 스킬, 포션 등에 사용되는 쿨타임 계산 기본값
    public const float kGlobalCoolTime = 3.0f;

    public static int kMaxCharacterLevel = Table<GlobalTableData>.GetProperty("GradeMaxLevel").Note;
    public static int kMaxCharacterStep = Table<GlobalTableData>.GetProperty("MaxEnchant").Note;
    public static int kMaxCharacterGrade = Table<GlobalTableData>.GetProperty("MaxGrade").Note;

    //tagetObj Cam과의 거리
    public static int kChangeTargetDistance = Table<GlobalTableData>.GetProperty("ChangeTargetDistance").Note;
    
    public const int kWindowPanelDepth = 1000;
    public const float kWindowPanelPositionZ = -1000.0f;

    public const int kDefaultScreenWidth = 1280;
    public const int kDefaultScreenHeight = 720;

    public const float kPlayerMaxSightDistance = 100.0f;

    public const float kWindowPanelWidth = 1280.0f;
    public const float kWindowPanelHeight = 720.0f;
}
