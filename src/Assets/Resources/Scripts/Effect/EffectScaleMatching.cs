/*
 * Defines an empty component, listed in the component menu under Scripts/Effect/ScaleMatching.
 */
using UnityEngine;

[AddComponentMenu("Scripts/Effect/ScaleMatching")]
public class EffectScaleMatching : MonoBehaviour 
{
	
}
