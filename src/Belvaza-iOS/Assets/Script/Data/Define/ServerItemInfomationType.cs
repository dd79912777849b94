/*
 * There are two values: none at 0, which is the default, and recomm at 1.
 */
using UnityEngine;

public enum ServerItemInfoType 
{
	none,
	recomm
}
