using UnityEngine;

/// <summary>
/// 网页的方向
/// </summary>
public enum UniWebViewOrientation
{
    Portrait,

    LandScape
}
