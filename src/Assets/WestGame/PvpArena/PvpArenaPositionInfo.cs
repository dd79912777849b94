/*
 * Holds arena start and buff position objects, reachable through a static instance.
 */
using UnityEngine;

public class PvpArenaPositionInfo : MonoBehaviour
{
    public static PvpArenaPositionInfo Instance;
    public GameObject[] StartPosition;
    public GameObject BuffPosition;
   
    private void Awake()
    {
        // While an instance is already set, later ones leave it unchanged.
        if (Instance == null)
        {
            Instance = this;
        }
    }
}
