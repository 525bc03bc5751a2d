using System;
using UnityEngine;

/// <summary>
///	Type of ease action
/// </summary>
public enum EaseActionType
{
	/// <summary>
	/// EaseNone is 0, so an unset value means no easing.
	/// </summary>
	EaseNone = 0,
	EaseNormal,
	EaseCubic,
	EaseExponential,
	EaseElastic
}
