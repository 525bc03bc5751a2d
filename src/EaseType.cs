/// <summary>
///	Direction of the ease
/// </summary>
public enum EaseType
{
	/// <summary>
	/// Combined with EaseActionType to pick which end of the curve eases.
	/// </summary>
	EaseIn,
	EaseOut,
	EaseInOut
}
