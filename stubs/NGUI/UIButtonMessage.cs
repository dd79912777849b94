// Stand-in for NGUI (paid Unity plug-in, not served): UIButtonMessage, which sends a message to a target when its object is clicked.
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
}
