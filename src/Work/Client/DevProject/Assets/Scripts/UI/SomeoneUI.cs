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
        // Instance is whichever SomeoneUI woke last; nothing here clears it when that object is
        // destroyed.
        Instance = this;
    }

    /// <summary>The player's heroes show (the hero background is up).</summary>
    public void StatusShowHeros()
    {
        gameObject.SetActive(true);
    }

    /// <summary>Back in the town: the heroes shown go.</summary>
    public void StatusRecoveryMemorise()
    {
        gameObject.SetActive(false);
    }
}
