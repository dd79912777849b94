using UnityEngine;

public class CharacterAnimationName
{
    public const string Idle = "idle";
    public const string Run = "run";
    public const string Appear = "appear";
    public const string Die = "die";
    public const string Damaged = "damage";

    // 기본 평타
    public const string BaseAttack = "attack1";

    // 기본 공격 모션 추가에 따른 추가
    public const string BaseAttack2 = "attack2";

    public const string Skill = "skill";

    //인게임 스킬 사용시 나오는 에니메이션
    public const string Skill1 = "skill1";
    public const string Skill2 = "skill2";
    public const string Skill3 = "skill3";
    public const string Skill4 = "skill4";
    public const string Skill5 = "skill5";
    public const string Skill6 = "skill6";

    //스턴 에니메이션
    public const string Stun = "stun";

    //캐릭터 첫 아이드 
    public const string Stand = "stand";

    //캐릭터 대기동작으로 아이들 idle을 바꿔 사용 할때 만 사용됨 
    public const string Stand1 = "stand1";

    //캐릭터 돌진 애니매이션
    public const string Dash = "dash";
}
