/// <summary>
/// Different Cases for the fade in/out at the start and at the end 
/// </summary>
public enum eFadeConditions
{
	/// <summary>
	/// Which of the start and end fades apply.
	/// </summary>
	NoFade,
	FadeInOnly,
	FadeOutOnly,
	FadeInAndOut

}
