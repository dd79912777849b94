/*
 * Turns a scene object into a buff pickup that the local player's character collects by walking
 * near it. Awake sets the pickup radius. Update then checks each frame whether a live player
 * character is within that radius. On contact it asks the PvP arena server for the buff and
 * switches itself off.
 */
using UnityEngine;

public class BuffObject : MonoBehaviour {
    public GameObject _target;
    public int _buffID;
    private BoxCollider _boxCollider;

    private float _radius = 1.0f;

    void Awake()
    {
        _boxCollider = gameObject.GetComponent<BoxCollider>();

        if (_boxCollider != null)
        {
            // The collider's full x size becomes the pickup distance, so a box 2 units wide gives
            // a 2-unit radius. Without a BoxCollider the radius stays 1.
            _radius = _boxCollider.size.x;
        }
    }

    public void SetBuffID(int buff_table_id)
    {
        _buffID = buff_table_id;
    }

    void Update()
    {
        if (PlayerManager.Instance)
        {
            Character target = PlayerManager.Instance.GetPlayCharacter();

            if (target != null && target._currentState != null && target._currentState.StateType != CharacterStateType.eDead)
            {
                if (Vector3.Distance(gameObject.transform.position, target.gameObject.transform.position) <= _radius)
                {
                    // The cast assumes the player character is a HeroCharacter, since the hero uid
                    // is read from it.
                    PvpArenaManager.Instance.Send_C2S_Pvp_Arena_Battle_GetBuff(target._pvpUID, ((HeroCharacter)target)._heroInfo.uid);
                    // Disabling the component stops Update, so each pickup sends its request once.
                    enabled = false;
                }
            }
        }
    }
}
