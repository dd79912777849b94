/*
 * The three constant limits are 5, 7 and 7, so kMaxToolTip and kMaxGetExp compare equal.
 */
using UnityEngine;

public enum PetUpEnum
{
	kMaxUseItemNO = 5,
	kMaxToolTip = 7,
	kMaxGetExp = 7,
}
