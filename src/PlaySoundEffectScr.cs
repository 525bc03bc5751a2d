/*
 * Plays one of two clips through this object's AudioSource unless "soundbutton" is 0.
 */
using UnityEngine;

public class PlaySoundEffectScr : MonoBehaviour 
{
	public AudioClip[] m_arrAudioclip;
	
	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}

	/// <summary>
	/// Only 100 selects the second clip; every other value, including the 1 the menus pass, plays
	/// the first.
	/// </summary>
	public void PlaySoundClip(int audioclip)
	{
		
		if (PlayerPrefs.GetInt ("soundbutton") == 0) {
			return;
		}
		if (audioclip == 100) {
			audio.clip = m_arrAudioclip[1];
			audio.Play ();
		} else {
			audio.clip = m_arrAudioclip[0];
			audio.Play ();
		}

	}
}
