/*
 * The five response codes run from 0 to 4, so an unset value reads as kSuccess.
 */
using UnityEngine;

public enum ResponseResult
{
	kSuccess,
    kRefuse,
	kNotOnline,
	kNotEnoughPoint,
	kNoPlayRecord,
}
