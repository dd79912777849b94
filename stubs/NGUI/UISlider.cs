// Stand-in for NGUI (paid Unity plug-in, not served): UISlider, a bar whose value runs from 0 to 1.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public float value;
}
