/*
 * Result codes; Ok, with value 0, is the only code listed in here.
 */
using UnityEngine;

public enum ResultCode
{
  Ok = 0,
}
