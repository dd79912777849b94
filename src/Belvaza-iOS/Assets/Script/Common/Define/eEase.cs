/*
 * Linear is 0, followed by ten curve families, each listed in In, Out, InOut and OutIn order. For
 * example, EaseInQuad is 1 and EaseOutInBounce is 40. The values follow position, so reordering
 * the members changes each member's number.
 */
using UnityEngine;

/// <summary>
/// H2DTween easeType.<br />
/// easeType은 movement가 발생할때 easing 값을 결정한다.
/// </summary>
public enum eEase
{
	Linear,
	EaseInQuad,
	EaseOutQuad,
	EaseInOutQuad,
	EaseOutInQuad,
	
	EaseInCubic,
	EaseOutCubic,
	EaseInOutCubic,
	EaseOutInCubic,
	
	EaseInQuart,
	EaseOutQuart,
	EaseInOutQuart,
	EaseOutInQuart,
	
	EaseInQuint,
	EaseOutQuint,
	EaseInOutQuint,
	EaseOutInQuint,
	
	EaseInSine,
	EaseOutSine,
	EaseInOutSine,
	EaseOutInSine,
	
	EaseInExpo,
	EaseOutExpo,
	EaseInOutExpo,
	EaseOutInExpo,
	
	EaseInCirc,
	EaseOutCirc,
	EaseInOutCirc,
	EaseOutInCirc,
	
	EaseInElastic,
	EaseOutElastic,
	EaseInOutElastic,
	EaseOutInElastic,
	
	EaseInBack,
	EaseOutBack,
	EaseInOutBack,
	EaseOutInBack,
	
	EaseInBounce,
	EaseOutBounce,
	EaseInOutBounce,
	EaseOutInBounce
}
