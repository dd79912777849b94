/*
 * Drives a gold coin dropped in battle. SetDropCoin stores the amount and starts it, and Update
 * waits for the drop clip to end, then flies the coin toward the player's hit bone. Once close,
 * the coin credits the gold to the manager of the current battle type and returns itself to
 * ObjectPool. GetGoldImmediate credits the gold at once without moving or pooling the coin.
 */
using UnityEngine;

/// <summary>
/// 회수 소 루팅
/// </summary>
public class InstantCoin : MonoBehaviour 
{
    private const string DropAnimation = "drop";
    private const string GetAnimation = "get";
    public Animation _animation;

    private bool _bDropStart = false;

    /// <summary>
    /// The amount is held as a SecureInt and cast back to int only when credited.
    /// </summary>
    private SecureInt _gold = new SecureInt();

    public void SetDropCoin(int gold)
    {
        _gold = (SecureInt)gold;

        _bDropStart = true;
    }

    public void GetGoldImmediate()
    {
        // Only the manager matching the current battle type is credited; if none matches, nothing
        // changes and the coin stays active.
        if (QuestManager.Instance  && BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kAdvQuest)
        {   
            _bDropStart = false;
            QuestManager.Instance.GetGold((int)_gold);
        }
        else if (ChallengeBattleManager.Instance  && BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kBattleChallenge)
        {   
            _bDropStart = false;
            ChallengeBattleManager.Instance.GetGold((int)_gold);
        }
        else if (TrialBattleManager.Instance && BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kBatttleTrial)
        {
            _bDropStart = false;
            TrialBattleManager.Instance.GetGold((int)_gold);
        }
    }
    
    void Update()
    {
        if (_bDropStart == false)
            return;

        if (_animation.IsPlaying(DropAnimation) == false)
        {
            if (_animation.IsPlaying(GetAnimation) == false)
            {
                _animation.Play(GetAnimation);
            }

            // Play(GetAnimation) is called again as part of this condition on each frame of the
            // flight. Its result, together with a live player character, gates the movement.
            if ((_animation.Play(GetAnimation) && PlayerManager.Instance && PlayerManager.Instance.GetPlayCharacter()))
            {
                GameObject boneDummy = PlayerManager.Instance.GetPlayCharacter().GetHitBone();
                // Falls back to the character's own object when it has no hit bone.
                if (boneDummy == null)
                    boneDummy = PlayerManager.Instance.GetPlayCharacter().gameObject;

                Vector3 dir = (boneDummy.gameObject.transform.position - transform.position);

                // Moves 20 units per second toward the target until within 1 unit. Example: at
                // deltaTime 0.02 each frame covers 0.4 units, so a coin 5 units away arrives in
                // about 10 frames.
                if (Vector3.Distance(gameObject.transform.position, boneDummy.transform.position) > 1.0f)
                {
                    transform.LookAt(boneDummy.transform.position); 
                    transform.position += Vector3.Normalize(dir) * 20f * Time.deltaTime;
                }
                else
                {
                    if (QuestManager.Instance && BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kAdvQuest)
                    {
                        if (QuestManager.Instance != null )
                            QuestManager.Instance.GetGold((int)_gold);
                        
                        ObjectPool.Instance.ReturnPool(gameObject);
                    }
                    else if (ChallengeBattleManager.Instance && BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kBattleChallenge)
                    {
                        if (ChallengeBattleManager.Instance != null)
                            ChallengeBattleManager.Instance.GetGold((int)_gold);

                        ObjectPool.Instance.ReturnPool(gameObject);
                    }
                    else if (TrialBattleManager.Instance && BattleManager.Instance.GetCurrentBattleType() == BattleTypeEnum.kBatttleTrial)
                    {
                        if (TrialBattleManager.Instance != null)
                            TrialBattleManager.Instance.GetGold((int)_gold);

                        ObjectPool.Instance.ReturnPool(gameObject);
                    }
                }
            }
        }
    }
}
