using UnityEngine;

/// <summary>
/// Another player's heroes shown: the player (an arena user's info) and all of that player's heroes.
/// </summary>
public class SomeoneUI : MonoBehaviour
{
    public static SomeoneUI Instance;

    public PAUserHeroInfo _prSomeoneHero;

    public SomeoneInfo[] AllData
    {
        get { return _prSomeoneHero.hero; }
    }

    void Awake()
    {
        Instance = this;
    }
}
