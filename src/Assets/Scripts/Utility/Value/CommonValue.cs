/*
 * Camera names kept as string constants, so code that looks up a UI camera by name uses one
 * spelling.
 */
using UnityEngine;

/// <summary>
/// UI Scene Camera 이름
/// </summary>
public class CameraName
{
    public const string UI_Layer1 = "UI Camera1";
    public const string UI_Layer2 = "UI Camera2";
    public const string UI_Layer3 = "UI Camera3";
    public const string UI_Someone = "SomeoneCamera";
    public const string UI_CommonInfo_Char = "Stage2(CharInfo)";
}
