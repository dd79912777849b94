/*
 * Singleton that records which battle type is running. StartBattle sets it and EndBattle resets it
 * to kBattleTypeNone, while IsPause asks QuestManager or TownBattleManager depending on that type.
 */
using UnityEngine;

public class BattleManager : MonoBehaviour {
    public static BattleManager Instance;

    private BattleTypeEnum _battleType;
    public bool _isAuto;
    public bool IsInBattleSecene;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    void OnDestroy ()
    {
        // Clears Instance only if this object owns it.
        if (Instance == this)
            Instance = null;
    }

    public void StartBattle(BattleTypeEnum battleType)
    {
        _battleType = battleType;
        MonsterDirectionEffect.ShowCount = 0;
        IsInBattleSecene = true;
    }

    /// <summary>
    /// Any battle type other than kAdvQuest and kTownBattle is never reported as paused.
    /// </summary>
    public bool IsPause()
    {
        if (Instance.GetCurrentBattleType() == BattleTypeEnum.kAdvQuest && QuestManager.Instance.IsPause == true)
        {
            return true;    
        }
        else if (Instance.GetCurrentBattleType() == BattleTypeEnum.kTownBattle)
        {
            if (TownBattleManager.Instance.State == TownBattleState.kPause)
            {
                return true;
            }
        }


        return false;
    }

    /// <summary>
    /// IsInBattleSecene stays true here; the device vibrates only when the AlertEndBattle
    /// preference is 1.
    /// </summary>
    public void EndBattle()
    {
        _battleType = BattleTypeEnum.kBattleTypeNone;

        if (PlayerPrefs.GetInt("AlertEndBattle", 0) == 1)
        {
            Handheld.Vibrate();
        }
    }

    public BattleTypeEnum GetCurrentBattleType()
    {
        return _battleType;
    }
}
