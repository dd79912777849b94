// Stand-in for NGUI (paid Unity plug-in, not served): UIRoot, the top object of a tree of UI.
using UnityEngine;

// The callers use it only to reach the root's gameObject (to keep it across scenes or switch it off).
public class UIRoot : MonoBehaviour
{
}
