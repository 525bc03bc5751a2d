/*
 * Drives the main menu: on first run it seeds PlayerPrefs with starting coins, power-up counts and
 * a bonus-coin deadline, then routes taps on menu items to a press animation followed by a delayed
 * action. Update reparses the stored "BonusCoinsDay" deadline every frame and sets the flag that
 * coinRotate reads. Once the deadline has passed, tapping the coin picks a reward sized by how
 * long it waited and pays it out 10 coins per frame. Start, Settings and Reset run through
 * ButtonAction after the three-step animation, while Remove Ads and Reset go out through
 * ExternalInterfaceHandler and return via callbacks. The coin total lives only in PlayerPrefs, and
 * the label is redrawn from there.
 */
using UnityEngine;
using System.Collections;
using System;

public class MenuScript : GUIItemsManager
{
	public enum Button_REQ_TYPE
	{
		Start,
		Reset,
		Setting,
		Removeadd,
	}

	/// <summary>
	/// Set while Start or Settings is pending so that OnSelectedEvent ignores further taps;
	/// SettingsMenuManager clears it when its Back button closes the settings screen.
	/// </summary>
	public bool disableTouchFlag;

	public GameObject MenuObj;
	public GameObject RemoveAdsBtn;
	public GameObject TotalCoinCount;

	/// <summary>
	/// True while a bonus payout runs; Update adds coins until m_icoinToIncreaseOnPuzzle reaches
	/// zero, and coinRotate reads it to spawn the flying coin.
	/// </summary>
	public bool m_bCoinToIncrease;
	public int m_iCoinTimer;
	/// <summary>
	/// Coins still to pay out; calculateBonusCoins sets it to 100, 200, 300 or 400, and Update
	/// lowers it by 10 per payout step.
	/// </summary>
	public int m_icoinToIncreaseOnPuzzle = 100;

	public GameObject PlayAreaTimerText;
	public GameObject PlayAreaPrefab;
	public GameObject PowerUpMenu;
	public GameObject SettingsUI;

	public GamePlayManagerScript _gamePlayScript;
	public stripAnimationManager _stripAnimScript;
	public coinRotate _coinRotateScript;

	private DateTime savedSysTime;
	private DateTime currSysTime;
	/// <summary>
	/// Minutes between bonus coins. It sets each new deadline, and calculateBonusCoins subtracts it
	/// from the deadline to recover when the timer started.
	/// </summary>
	private double bonusCoinTimeLimit = 30;
	private TimeSpan timeDiff;
	/// <summary>
	/// Holds the press animation's action components; while it is non-null AnimateButton ignores
	/// new presses, until callBack destroys it.
	/// </summary>
	private GameObject _AnimationHolder;

	public GameObject PlaySoundEffect;
	public GameObject StarParticleEffectCamera;
	private bool StarEffectEnabled;
	private float StarParticleEffectEndTime;
	/// <summary>
	/// Set on tapping a ready bonus coin; it blocks all menu taps in OnSelectedEvent until Update
	/// sees the payout count used up.
	/// </summary>
	private bool isCoinCollectSelected;

	/// <summary>
	/// Seconds per scale step; ButtonAction waits three of these (0.18 s) so the action starts once
	/// the three scale steps are done.
	/// </summary>
	private float m_Ianimationdelay = 0.06f;

	void Start()
	{
		disableTouchFlag = false;

		// One-time defaults: GetInt returns 0 for an absent key, so this block runs only while
		// "IsFirstTime" is unset. The deadline is stored as DateTime.ToBinary text so that
		// FromBinary can read it back.
		if (PlayerPrefs.GetInt ("IsFirstTime") == 0) {
			PlayerPrefs.SetInt ("TotalAvaliableCoin", 100);
			PlayerPrefs.SetInt ("PushNotification", 1);
			PlayerPrefs.SetInt ("IsFirstTime", 1);
			PlayerPrefs.SetInt ("RevealWordCount", 20);
			PlayerPrefs.SetInt ("DeleteWordCount", 5);
			PlayerPrefs.SetInt ("SkipWordCount", 2);
			PlayerPrefs.SetInt ("LevelNumber", 1);
			PlayerPrefs.SetInt ("PuzzleNumber", 1);
			PlayerPrefs.SetInt ("Avatars", 1);

			// The first bonus coin becomes collectable 30 minutes after first launch.
			DateTime bonusTime = DateTime.Now.AddMinutes(bonusCoinTimeLimit);
			string bonusTimeStr = bonusTime.ToBinary().ToString();
			PlayerPrefs.SetString ("BonusCoinsDay", bonusTimeStr);

			PlayerPrefs.SetInt ("NotificaitionArrayValue", -1);
		
			PlayerPrefs.SetInt ("backButtonClicked", 0);
			PlayerPrefs.SetInt ("IsRemoveAdsSucceed", 0);
		}

		// A second one-time block with its own flag, so these keys are seeded even when
		// "IsFirstTime" is already set.
		if (PlayerPrefs.GetInt ("IS_FIRSTTIME_1") == 0) {
			PlayerPrefs.SetInt ("soundbutton", 1);
			PlayerPrefs.SetInt ("IS_FIRSTTIME_1", 1);
			PlayerPrefs.SetInt ("RevealHalfWordCount", 2);	
			NotificationHandlerFunction();
		}

		// The Remove Ads button stays visible until RemoveAds records a successful purchase.
		if (PlayerPrefs.GetInt ("IsRemoveAdsSucceed") == 0) {
			RemoveAdsBtn.SetActive (true);
		} else {
			RemoveAdsBtn.SetActive (false);	
		}
		
		UpdateCoinCountText ();	
		Init ();

		PlayerPrefs.SetInt ("CoinNotification", 0);
	}

	/// <summary>
	/// Awake runs before Start, so the label shows the stored total at once; on a fresh install the
	/// key is absent and it shows 0 until Start writes 100.
	/// </summary>
	void Awake()
	{
		UpdateCoinCountText ();
	}


	/// <summary>
	/// Refreshes savedSysTime from the stored deadline only while push notifications are on;
	/// Convert.ToInt64 throws if the stored text is not a number.
	/// </summary>
	public void NotificationHandlerFunction()
	{
		if (PlayerPrefs.GetInt("PushNotification") == 1)
		{
			string str = PlayerPrefs.GetString("BonusCoinsDay");
			savedSysTime = System.DateTime.FromBinary(Convert.ToInt64(str));
		}
	}

	private void ClearNotification()
	{
		if (PlayerPrefs.GetInt ("CoinNotification") == 1) {
		}
	}

	/// <summary>
	/// Any result other than "SUCCESS" is stored as "FAILED".
	/// </summary>
	public void SignInSuccessOrFailed(string result)
	{
		if (result == "SUCCESS") {
			PlayerPrefs.SetString ("signinSuccessofFailed", "SUCCESS");
		} else {
			PlayerPrefs.SetString ("signinSuccessofFailed", "FAILED");
		}
	}

	void Update () 
	{
		// Releases the tap lock once the payout count is used up, clamping it at 0.
		if (isCoinCollectSelected) {
			if (m_icoinToIncreaseOnPuzzle <= 0) {
				isCoinCollectSelected = false;
				m_icoinToIncreaseOnPuzzle = 0;
			}
		}
		
		// The star burst from a coin tap is cleared and hidden one second after it started.
		if (StarEffectEnabled && (Time.time > StarParticleEffectEndTime)) {
			StarParticleEffectCamera.transform.FindChild ("starParticles").GetComponent<ParticleSystem>().Clear();
			StarParticleEffectCamera.SetActive(false);
			StarEffectEnabled = false;
		}

		string str = PlayerPrefs.GetString ("BonusCoinsDay");
		savedSysTime = System.DateTime.FromBinary(Convert.ToInt64(str));
		// timeDiff is the deadline minus now. The coin counts as ready when none of its day, hour,
		// minute or second parts is positive; for example, 5 minutes past the deadline gives all
		// parts 0 or less, so rotateCoinFlag becomes 1.
		timeDiff = savedSysTime - System.DateTime.Now;
		if ((timeDiff.Seconds <= 0) && (timeDiff.Minutes <= 0) && (timeDiff.Hours <= 0) && (timeDiff.Days <= 0)) {
			_coinRotateScript.rotateCoinFlag = 1;
		} else {
			_coinRotateScript.rotateCoinFlag = 0;
		}		

		// Pays out one step per frame: m_iCoinTimer goes from 0 to 1 and fires at once, so each
		// frame adds 10 coins and removes 10 from the remainder. A 200 bonus therefore finishes in
		// 20 frames.
		if (m_bCoinToIncrease) {
			if (m_icoinToIncreaseOnPuzzle > 0)
			{
				m_iCoinTimer++;
				if(m_iCoinTimer >= 1)
				{
					int coin = PlayerPrefs.GetInt("TotalAvaliableCoin");
					coin+= 10;
					PlayerPrefs.SetInt("TotalAvaliableCoin", coin);
					UpdateCoinCountText();
					m_iCoinTimer = 0;
					m_icoinToIncreaseOnPuzzle = m_icoinToIncreaseOnPuzzle - 10;
				}
			}
			else {
				// With nothing left, the payout stops and coinRotate stops spawning coins.
				m_iCoinTimer = 0;
				m_bCoinToIncrease = false;
			}
        }
	}

	/// <summary>
	/// The label never keeps its own count; it always shows the PlayerPrefs total.
	/// </summary>
	public void UpdateCoinCountText()
	{
		TotalCoinCount.guiText.text = string.Empty + PlayerPrefs.GetInt ("TotalAvaliableCoin");
	}


	/// <summary>
	/// Matches tapped items by GameObject name. Every accepted tap plays the click first. Start and
	/// Settings lock taps until their screens take over, while Restart does not lock.
	/// </summary>
	public override void OnSelectedEvent (GUIItem item) 
	{
		if (disableTouchFlag || isCoinCollectSelected) {
			return;
		}
	
		PlaySoundEffectScr script = PlaySoundEffect.GetComponent<PlaySoundEffectScr> ();
		script.PlaySoundClip (1);

		if (item.name == "StartBtn") 
		{
			disableTouchFlag = true;
			GameObject startbtn = GameObject.Find ("StartBtn");
			AnimateButton (startbtn);
			StartCoroutine (ButtonAction ((int)Button_REQ_TYPE.Start));          
		}

		if (item.name == "RestartBtn") 
		{
			GameObject restartbtn = GameObject.Find ("RestartBtn");
			AnimateButton (restartbtn);
			StartCoroutine (ButtonAction ((int)Button_REQ_TYPE.Reset));
		}

		if (item.name == "SettingsBtn") 
		{
			Debug.Log ("Full Screen Ads");

            // Requests a full-screen ad before the settings screen opens.
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, string.Empty);

            disableTouchFlag = true;
			GameObject settingbtn = GameObject.Find ("SettingsBtn");
			AnimateButton (settingbtn);
			StartCoroutine (ButtonAction ((int)Button_REQ_TYPE.Setting));

		}

		// A tap on the coin does nothing unless Update has marked it ready.
		if (item.name == "coinBase") {
			if (_coinRotateScript.rotateCoinFlag == 1) {
				isCoinCollectSelected = true;
				StarParticleEffectCamera.SetActive(true);
				StarParticleEffectCamera.transform.FindChild ("starParticles").GetComponent<ParticleSystem>().Emit(30);
				StarEffectEnabled = true;
				// Update hides the effect once Time.time passes this value.
				StarParticleEffectEndTime = Time.time + 1.0f;
				calculateBonusCoins();
			}
		}

		if (item.name == "RemoveAdsBtn") {
            // Starts the in-app purchase with id "1"; RemoveAds receives the result.
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppNonConsumable, "1", RemoveAds);
		}
	}

	/// <summary>
	/// Any status other than "TRUE" leaves the game as it is; on "TRUE" the back-button flag is
	/// cleared before gameplay is reset.
	/// </summary>
	public void RefreshBtnCallBack(string status)
	{
		if(status == "TRUE")
		{
			PlayerPrefs.SetInt("backButtonClicked", 0);
			_gamePlayScript.resetGamePlay();
		}
	}

	public void InitFunction()
	{

	}

	public void onHideUnity(bool isGamePaused)
	{

	}

	public void CheckIsFaceBookLoggedIn()
	{
	}

	/// <summary>
	/// Sizes the bonus by the time since the timer started: timerStartTime is the deadline minus 30
	/// minutes, so ts holds the elapsed time as a negative value. Examples: 2.5 h elapsed gives
	/// TotalHours -2.5 and 400 coins; 1 h 40 m gives Minutes -40 and 300; 1 h 10 m gives 200; 45 m
	/// gives 100; under 30 m keeps the default of 100.
	/// </summary>
	private void calculateBonusCoins()
	{
		m_bCoinToIncrease = true;
		m_icoinToIncreaseOnPuzzle = 100;
		string str = PlayerPrefs.GetString ("BonusCoinsDay");
		savedSysTime = System.DateTime.FromBinary(Convert.ToInt64(str));
		DateTime timerStartTime = savedSysTime.AddMinutes(-bonusCoinTimeLimit);
		TimeSpan ts = timerStartTime - System.DateTime.Now;
		if (ts.TotalHours <= -2) {
			m_icoinToIncreaseOnPuzzle = 400;
		} else if (ts.TotalHours <= -1) {
			if (ts.Minutes <= -30) {
				m_icoinToIncreaseOnPuzzle = 300;
			}
			else {
				m_icoinToIncreaseOnPuzzle = 200;
			}
		} else {
			if (ts.Minutes <= -30) {
				m_icoinToIncreaseOnPuzzle = 100;
			}
		}

		// The next coin is due 30 minutes from this tap, not from the old deadline.
		DateTime bonusTime = DateTime.Now.AddMinutes(bonusCoinTimeLimit);
		string bonusTimeStr = bonusTime.ToBinary().ToString();
		PlayerPrefs.SetString ("BonusCoinsDay", bonusTimeStr);

		NotificationHandlerFunction();
	}

	/// <summary>
	/// Queues four actions: shrink to 90%, grow to 125%, return to the captured scale, then
	/// callBack. Each scale step lasts m_Ianimationdelay, and only x and y change. A call made
	/// while an animation runs is ignored, so that button does not animate.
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
	/// Destroys the holder together with its action components, which lets AnimateButton run again.
	/// </summary>
	private void callBack(GameObject obj)
	{
		if (_AnimationHolder) {
			GameObject.Destroy(_AnimationHolder);
			_AnimationHolder = null;	
		}
	}

    IEnumerator ButtonAction(int Buttontype)
    {
        // Waits out the three scale steps so the action follows the visible press.
        yield return new WaitForSeconds(3 * m_Ianimationdelay);
        if (Buttontype == (int)Button_REQ_TYPE.Start)
        {
			
			// Shows the play area and power-ups, starts the puzzle timer and letter animation,
			// then hides the menu object last.
			PlayAreaTimerText.SetActive(true);
            PlayAreaPrefab.SetActive(true);
            PowerUpMenu.SetActive(true);
            _gamePlayScript.enableDelayTouchFlag = 1;
            _gamePlayScript.startTime = Time.time;
            _gamePlayScript.GetComponent<PuzzleTimer>().checkBackBtnClicked();
            _gamePlayScript.GetComponent<PuzzleTimer>().m_bupdateTimer = true;
			
			_gamePlayScript._playAreaPFScript.UpdateCoinCountText();
			_stripAnimScript.EntryAnimStartFlag = true;

			_gamePlayScript.activateLetterScaleUp();

			PowerUpMenu.GetComponent<PowerUpManager>().InitializeButtonCount();
			this.gameObject.SetActive(false);
        }
        else if (Buttontype == (int)Button_REQ_TYPE.Setting)
        {
			// The settings screen accepts taps only after its touchDisabledFlag is cleared here;
			// OnSettingsSelected then syncs its state, and banner ads are hidden while it is open.
			SettingsUI.SetActive(true);
			SettingsUI.GetComponent<SettingsMenuManager>().touchDisabledFlag = false;
			SettingsUI.GetComponent<SettingsMenuManager>().OnSettingsSelected();
			
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty);
			

			
        }
        else if (Buttontype == (int)Button_REQ_TYPE.Removeadd)
        {
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppNonConsumable, "1", RemoveAds);
		}
        else if (Buttontype == (int)Button_REQ_TYPE.Reset)
        {
			// The native popup answers RefreshBtnCallBack on this object.
			UoToX.APP_SetGameObjectName(name);
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.ShowPopup, "Do you want to restart the game?");
		}
	}

    /// <summary>
    /// Only a "true" status for a non-consumable purchase records the removal and hides the button;
    /// "false" and any other status change nothing.
    /// </summary>
    private void RemoveAds(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus)
    {
        if (receivedStatus == "false")
        {

        }
        else if (receivedStatus == "true")
        {
            switch (reqType)
            {
                case eEXTERNAL_REQ_TYPE.InAppConsumable:
                    break;
                case eEXTERNAL_REQ_TYPE.InAppNonConsumable:
                    PlayerPrefs.SetInt("IsRemoveAdsSucceed", 1);
                    RemoveAdsBtn.SetActive(false);
                    break;
            }
        }
    }
}
