/*
 * Runs the settings screen, keeping its push and sound toggles, its Google Play Games and Facebook
 * sign-in buttons and its Back button in step with PlayerPrefs. MenuScript opens it by clearing
 * touchDisabledFlag and calling OnSettingsSelected, which syncs the push key, registers this
 * object's name with UoToX and redraws the Google buttons. Each toggle flips a stored 0/1 key,
 * swaps the button texture and label, and passes the change on to "PushNotification" or to
 * soundmanager. Back relocks this screen, re-enables menu taps, hides the screen and requests ads.
 */
using UnityEngine;

public class SettingsMenuManager : GUIItemsManager {

	public GameObject pushNotificationBtn;
	public GameObject pushNotificationBtnText;
	
	public GameObject SoundOnOffBtn;
	public GameObject SoundOnOffBtnText;
	/// <summary>
	/// Index 0 is the off texture and index 1 the on texture, for both toggles.
	/// </summary>
	public Texture2D[] m_arrButtontexture;

    public GameObject SoundButtons;

	public GamePlayManagerScript _gamePlayScript;

	public MenuScript _menuScript;
	public GameObject[] FBButtonsArray;

	public GameObject[] GPSButtonsArray;
	public GameObject Fb_UserName;

	private GameObject _AnimationHolder;

	public GameObject PlaySoundEffect;

    /// <summary>
    /// Seconds per scale step of the press animation.
    /// </summary>
    private float m_Ianimationdelay = 0.04f;
	/// <summary>
	/// Starts true so that taps are ignored until MenuScript opens the screen; Back sets it again.
	/// </summary>
	public bool touchDisabledFlag = true;
	public void Start () 
	{
		// One-time defaults under their own flag; MenuScript also seeds "soundbutton" to 1.
		if(PlayerPrefs.GetInt("firstlaunch") == 0)
		{
			PlayerPrefs.SetInt("pushbutton", 1);
			PlayerPrefs.SetInt("soundbutton", 1);
			PlayerPrefs.SetInt("firstlaunch", 1);
			PlayerPrefs.SetInt("soundenable",1);
	   }

		Init ();
		setButtonintially ();		
	}

	/// <summary>
	/// Rewrites the stored push value through OnNotificationClick and sets the Google button
	/// visibility from the last stored sign-in result.
	/// </summary>
	public void OnSettingsSelected()
	{
		if (PlayerPrefs.GetInt ("PushNotification") == 1) {
			OnNotificationClick(true);
		} else {
			OnNotificationClick(false);
		}
	
		UoToX.APP_SetGameObjectName(name);

		UpdateGPSButton ();
	}

    /// <summary>
    /// Dispatches by item name. The FaceBookLogout test heads an else-if chain, so the push, sound
    /// and Back cases are checked only when the item is not FaceBookLogout.
    /// </summary>
    public override void OnSelectedEvent(GUIItem item)
	{
		if (touchDisabledFlag) 
		{
			return;
		}

		if (item.name == "GooglePlayLogin") {
			PlaySoundEffectScr script = PlaySoundEffect.GetComponent<PlaySoundEffectScr> ();
			script.PlaySoundClip (1);

			GameObject googleplaylogin = GameObject.Find ("GooglePlayLogin");
			AnimateButton(googleplaylogin);	
			UoToX.GameSignIn();
		}
		
		if (item.name == "GooglePlayLogout") {
			PlaySoundEffectScr script = PlaySoundEffect.GetComponent<PlaySoundEffectScr> ();
			script.PlaySoundClip (1);
			GameObject googleplaylogout = GameObject.Find ("GooglePlayLogout");
			AnimateButton(googleplaylogout);	
			UoToX.GPG_SignOut();
			// Sign-out is stored as "FAILED" at once, which switches the buttons back to login.
			SignInSuccessOrFailed("FAILED");
		}
		
		if (item.name == "FaceBookLogin") {
			PlaySoundEffectScr script = PlaySoundEffect.GetComponent<PlaySoundEffectScr> ();
			script.PlaySoundClip (1);
			GameObject facebooklogin = GameObject.Find ("FaceBookLogin");
			AnimateButton(facebooklogin);
            onFaceBookLoginButtonClick(true);
        }
		
		if (item.name == "FaceBookLogout") {
			PlaySoundEffectScr script = PlaySoundEffect.GetComponent<PlaySoundEffectScr> ();
			script.PlaySoundClip (1);
			GameObject facebooklogout = GameObject.Find ("FaceBookLogout");
			AnimateButton(facebooklogout);
            onFaceBookLoginButtonClick(false);
		}


		else if(item.name == "pushNotification")
		{
			PlaySoundEffectScr script = PlaySoundEffect.GetComponent<PlaySoundEffectScr> ();
			script.PlaySoundClip (1);
			GameObject pushBtn = GameObject.Find ("pushNotification");
			AnimateButton(pushBtn);

			// Only stored values 1 and 0 are toggled; any other value leaves the button as it is.
			int temp = PlayerPrefs.GetInt("pushbutton");
			if(temp == 1)
			{
				pushNotificationBtn.GetComponent<GUITexture>().texture = m_arrButtontexture[0];
				PlayerPrefs.SetInt("pushbutton", 0);
				OnNotificationClick(false);
				pushNotificationBtnText.GetComponent<GUIText>().text = "Off";
			}
			else if(temp == 0)
			{
				pushNotificationBtn.GetComponent<GUITexture>().texture = m_arrButtontexture[1];
				PlayerPrefs.SetInt("pushbutton", 1);
				OnNotificationClick(true);
				pushNotificationBtnText.GetComponent<GUIText>().text = "On";
			}
		}
		else if(item.name == "SoundonOff")
		{
			GameObject soundBtn = GameObject.Find ("SoundonOff");
			AnimateButton(soundBtn);

			// Flips "soundbutton" between 1 and 0 and has soundmanager show the matching buttons;
			// other values are left alone.
			int temp = PlayerPrefs.GetInt("soundbutton");
			if(temp == 1)
			{
				SoundOnOffBtn.GetComponent<GUITexture>().texture = m_arrButtontexture[0];
				PlayerPrefs.SetInt("soundbutton", 0);
				disableSoundbuttons();
				SoundOnOffBtnText.GetComponent<GUIText>().text = "Off";
			}
			else if(temp == 0)
			{
				PlaySoundEffectScr script = PlaySoundEffect.GetComponent<PlaySoundEffectScr> ();
				script.PlaySoundClip (1);
				SoundOnOffBtn.GetComponent<GUITexture>().texture = m_arrButtontexture[1];
				PlayerPrefs.SetInt("soundbutton", 1);
				enableDefaultsound();
				SoundOnOffBtnText.GetComponent<GUIText>().text = "On";
			}
		}
		else if (item.name == "BackBtn") 
		{
			PlaySoundEffectScr script = PlaySoundEffect.GetComponent<PlaySoundEffectScr> ();
			script.PlaySoundClip (1);

			GameObject backbtn = GameObject.Find ("BackBtn");
			AnimateButton(backbtn);
			Debug.Log ("Full Screen Ads");
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, string.Empty);
			// Relocks this screen and unlocks MenuScript taps before hiding itself.
			touchDisabledFlag = true;
			_menuScript.disableTouchFlag = false;
			this.gameObject.SetActive(false);
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads, string.Empty);
        }
    }

	/// <summary>
	/// Writes the "PushNotification" key that MenuScript and NotificationsMenuManager read.
	/// </summary>
	private void OnNotificationClick(bool isEnabled)
	{
		if (isEnabled) {
			PlayerPrefs.SetInt ("PushNotification", 1);
		} else {
			PlayerPrefs.SetInt ("PushNotification", 0);
		}
	}

   public int getPushslider()
	{
		return PlayerPrefs.GetInt("pushbutton");
	}

	public int getSoundslider()
	{
		return PlayerPrefs.GetInt("soundbutton");
	}

	/// <summary>
	/// Records "soundon" as 0 and tells the soundmanager on SoundButtons to switch its display.
	/// </summary>
	public void disableSoundbuttons()
	{
	   PlayerPrefs.SetInt("soundon", 0);
       SoundButtons.GetComponent<soundmanager>().disablOnbuttonEnableOffbutton();
	}

	/// <summary>
	/// Passes the stored "soundenable" value to soundmanager along with the switch back on.
	/// </summary>
	public void enableDefaultsound()
	{
		PlayerPrefs.SetInt("soundon", 1);
		int value = PlayerPrefs.GetInt("soundenable");
	    SoundButtons.GetComponent<soundmanager>().enableDefaultsound(value);
	}
	
	void Update () 
	{
		
	}

	/// <summary>
	/// Applies the stored toggle states to the textures, labels and dependent keys; a value other
	/// than 0 or 1 leaves that toggle as the scene set it.
	/// </summary>
	public void  setButtonintially()
	{
		int pushValue = PlayerPrefs.GetInt("pushbutton");
		int soundValue = PlayerPrefs.GetInt("soundbutton");
		
		if(pushValue == 1)
		{
			pushNotificationBtn.GetComponent<GUITexture>().texture = m_arrButtontexture[1];
			PlayerPrefs.SetInt("pushbutton", 1);
			OnNotificationClick(true);
			pushNotificationBtnText.GetComponent<GUIText>().text = "On";
		}
		else if(pushValue == 0)
		{
			pushNotificationBtn.GetComponent<GUITexture>().texture = m_arrButtontexture[0];
			PlayerPrefs.SetInt("pushbutton", 0);
			OnNotificationClick(false);
			pushNotificationBtnText.GetComponent<GUIText>().text = "Off";
		}

		if(soundValue == 1)
		{
			SoundOnOffBtn.GetComponent<GUITexture>().texture = m_arrButtontexture[1];
			PlayerPrefs.SetInt("soundbutton", 1);
			SoundOnOffBtnText.GetComponent<GUIText>().text = "On";
			enableDefaultsound();
		}
		else if(soundValue == 0)
		{
			SoundOnOffBtn.GetComponent<GUITexture>().texture = m_arrButtontexture[0];
			PlayerPrefs.SetInt("soundbutton", 0);
			SoundOnOffBtnText.GetComponent<GUIText>().text = "Off";
			disableSoundbuttons();
		}
	}

	/// <summary>
	/// Any result other than "SUCCESS" is stored as "FAILED"; either way the Google buttons are
	/// redrawn.
	/// </summary>
	public void SignInSuccessOrFailed(string result)
	{
		if (result == "SUCCESS") {
			PlayerPrefs.SetString ("signinSuccessofFailed", "SUCCESS");
			UpdateGPSButton();
		} else {
			PlayerPrefs.SetString ("signinSuccessofFailed", "FAILED");
			UpdateGPSButton();
		}
	}

	/// <summary>
	/// Element 0 shows when the stored result is not "SUCCESS" and element 1 when it is.
	/// </summary>
	private void UpdateGPSButton()
	{
		if (PlayerPrefs.GetString ("signinSuccessofFailed") == "SUCCESS") {
			GPSButtonsArray [0].SetActive (false);
			GPSButtonsArray [1].SetActive (true);
		} else {
			GPSButtonsArray [0].SetActive (true);
			GPSButtonsArray [1].SetActive (false);
		}
	}

	private void onFaceBookLoginButtonClick(bool isLogIn)
	{
		if (isLogIn) {
			UoToX.FB_Login();
		} else {
			UoToX.FB_Logout();
		}
	}

	public void onLogInCallBack()
	{
	}

	public void InitFunction()
	{

	}

	public void onHideUnity(bool isGamePaused)
	{
		
	}

	public void ChangeProfilePicIfLoggedIn(string response)
	{
	}
	
	/// <summary>
	/// Any result other than "SUCCESS" clears the user name label and shows element 0; success
	/// shows element 1.
	/// </summary>
	public void FaceBookLoginOrLogOut(string result)
	{
		if (result == "SUCCESS") {
			PlayerPrefs.SetString ("FBSinginSuccessOrFailed", "SUCCESS");
			FBButtonsArray[0].SetActive(false);
			FBButtonsArray[1].SetActive(true);
		} else {
			Fb_UserName.guiText.text = string.Empty;
			PlayerPrefs.SetString ("FBSinginSuccessOrFailed", "FAILED");
			FBButtonsArray[1].SetActive(false);
			FBButtonsArray[0].SetActive(true);
		}
	}
	
	/// <summary>
	/// The same press animation as MenuScript with shorter 0.04 s steps; it is ignored while one is
	/// running.
	/// </summary>
	public void AnimateButton(GameObject obj)
	{
		if (_AnimationHolder != null)
			return;
		_AnimationHolder = new GameObject();

		Vector3 scale = obj.transform.localScale;
		CScaleTo action1 = _AnimationHolder.AddComponent<CScaleTo>();
		action1.actionWith(obj,new Vector3(scale.x*0.9f,scale.y*0.9f,scale.z*1.0f),m_Ianimationdelay);

		CScaleTo action2 = _AnimationHolder.AddComponent<CScaleTo>();
		action2.actionWith(obj,new Vector3(scale.x*1.25f,scale.y*1.25f,scale.z*1.0f),m_Ianimationdelay);

		CScaleTo action3 = _AnimationHolder.AddComponent<CScaleTo>();
		action3.actionWith(obj,new Vector3(scale.x*1.0f,scale.y*1.0f,scale.z*1.0f),m_Ianimationdelay);
		
		CCallFuncWithObj action4 = _AnimationHolder.AddComponent<CCallFuncWithObj>();
		action4.actionWithCallBack(callBack,_AnimationHolder);
		
		CSequence sequence = _AnimationHolder.AddComponent<CSequence>();
		CAction[] arr = {action1,action2,action3,action4};
		sequence.actionWithActions(arr);
		sequence.runAction();
	}
	
	
	/// <summary>
	/// Destroys the holder so the next press can animate.
	/// </summary>
	private void callBack(GameObject obj)
	{
		if (_AnimationHolder) {
			Destroy(_AnimationHolder);
			_AnimationHolder = null;
		}
	}
}
