/*
 * kCry, kHappy and kMiss take the values 0 to 2 in declaration order.
 */
using UnityEngine;

public enum StateEnum
{
	kCry,
	kHappy,
	kMiss
}
