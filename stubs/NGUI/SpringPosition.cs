// Stand-in for NGUI (paid Unity plug-in, not served): SpringPosition, which eases an object to a place.
// The scripts only switch it off before they put the object in place themselves.
using UnityEngine;

public class SpringPosition : MonoBehaviour
{
}
