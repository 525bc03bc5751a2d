/// <summary>
/// Two ways to space ad displays: a time delay or a counter.
/// </summary>
public enum eADS_DISPLAY_INTERVAL_TYPE
{
	TimeDelay,
	Counter
}
