using UnityEngine;

/// <summary>
/// Each index i pairs m_arrayoffbutton[i] with m_arrayonbutton[i] for track i+1; both arrays need
/// at least five entries.
/// </summary>
public class soundmanager : GUIItemsManager
{
	public GameObject[] m_arrayoffbutton;
	public GameObject[] m_arrayonbutton;

	public GameObject settingparentobject;
	public GameObject Bgsoundmanager;


	// Use this for initialization
	void Start () {
		Init();
	}

	public override void OnSelectedEvent(GUIItem item)
	{
		// Track buttons only respond while the sound slider reports 1, so presses are ignored when
		// sound is off.
		int soundenable  =settingparentobject.GetComponent<SettingsMenuManager>().getSoundslider();
		if(soundenable==1)
		{
			if(item.name == "Button1_off"  || item.name=="sound1")//for select 1 sound tab
			{
				changeButtonTexture(1);
			}
			if(item.name == "Button2_off"  || item.name=="sound2")//for select 2 sound tab
			{
				changeButtonTexture(2);
			}
			if(item.name == "Button3_off"   || item.name=="sound3")//for select 3 sound tab
			{
				changeButtonTexture(3);
			}
			if(item.name == "Button4_off"   || item.name=="sound4")//for select 4 sound tab
			{
				changeButtonTexture(4);
			}
			if(item.name == "Button5_off"  || item.name=="sound5")//for select 5 sound tab
			{
				changeButtonTexture(5);
			}
		}
	}


	/// <summary>
	/// id is 1-based; id 3 shows the on button at index 2 and the off buttons elsewhere.
	/// </summary>
	public void changeButtonTexture(int id)
	{
		// The choice is saved and played before the highlight loop runs.
		changeBackgroundSound(id);

		for(int i=0;i<5;i++)//change button according to  sound which will be playing
		{

			if(i+1==id)
			{
				GameObject offbut=m_arrayoffbutton[i];
				offbut.SetActive(false);

				GameObject onbut=m_arrayonbutton[i];
				onbut.SetActive(true);
			}
			else
			{
				GameObject onbut=m_arrayonbutton[i];
				onbut.SetActive(false);

				GameObject offbut=m_arrayoffbutton[i];
				offbut.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Shows every button as off, then asks the player to reapply saved state, which stops playback
	/// unless both prefs allow it.
	/// </summary>
	public void disablOnbuttonEnableOffbutton()//disable all sound
	{
		for(int i=0;i<5;i++)
		{
			GameObject offbut=m_arrayoffbutton[i];
			offbut.SetActive(true);

			GameObject onbut=m_arrayonbutton[i];
			onbut.SetActive(false); 
		}

		Bgsoundmanager.GetComponent<settingpagebgsound>().changebgsound();
	}

	public void enableDefaultsound(int id)//enable perticuler sound when user enable sound slider
	{
		// An id of 0 or below touches nothing, since id-1 would be out of range.
		if(id>0)
		{
			Bgsoundmanager.GetComponent<settingpagebgsound>().changebgsound();

			GameObject onbut=m_arrayonbutton[id-1];
			onbut.SetActive(true);
			
			GameObject offbut=m_arrayoffbutton[id-1];
			offbut.SetActive(false);
		}

	}


	public void changeBackgroundSound(int id)//change sound according to bit
	{
		print(id);

		// "soundenable" holds the 1-based track number, not an on/off flag.
		PlayerPrefs.SetInt("soundenable",id);
		Bgsoundmanager.GetComponent<settingpagebgsound>().changebgsound();
	}
}
