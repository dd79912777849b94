/// <summary>
/// 일반화된 델테이트.
/// </summary>
using System;

[System.Serializable]
public delegate void ValueCallback<T>(T value);
