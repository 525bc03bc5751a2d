/// <summary>
/// Sound numbers passed to PlaySoundEffectScr.PlaySoundClip; any number but 100 plays the first
/// clip.
/// </summary>
public static class SoundEffectsforDefault
{
	public const int CANCEL		= 0;
	public const int BUTTON_1	= 1;
}
