/*
 * kCenter is 0 and so the default alignment, followed by kLeft and kRight.
 */
using UnityEngine;

public enum PrologueTextAlignTypeEnum
{
	kCenter,
	kLeft,
	kRight
}
