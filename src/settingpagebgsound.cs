using UnityEngine;

public class settingpagebgsound : MonoBehaviour {

	public AudioClip[] m_arrbackground;

	// Use this for initialization
	void Start () {
	
		changebgsound();
	}
	public void changebgsound()
	{
		// Missing keys read as 0, which means no track and sound off.
		int id=PlayerPrefs.GetInt("soundenable");
		int s_on= PlayerPrefs.GetInt("soundon");

		int firstLaunchSound=PlayerPrefs.GetInt("firstlaunchsound");

		// On first launch track one plays regardless of saved state, and the prefs are set so
		// later calls follow the saved choice.
		if(firstLaunchSound==0)
		{
			print ("bgsound-------------->"+id);
			audio.clip=m_arrbackground[0];
			audio.Play();
			audio.loop=true;

			PlayerPrefs.SetInt("firstlaunchsound",1);
			PlayerPrefs.SetInt("soundenable",1);
			PlayerPrefs.SetInt("soundon",1);

		}
		else
		{
			// Needs both a track above 0 and sound on; otherwise playback stops.
			if(id>0 && s_on==1)//if sound on and sound slider is on
			{
				audio.clip=m_arrbackground[id-1];
				audio.Play();
				audio.loop=true;
			}
			else
			{
			     audio.Stop();

			}
		}
	}

	// Update is called once per frame
	void Update () {

	}
}
