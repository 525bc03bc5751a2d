/*
 * Runs the end-of-level screen and its leaderboard strip. setTimeAndLevelNum fills the time, level
 * and coin texts, picks the game-completed or level-completed layout, stores the new LevelNumber
 * and grants one random power-up. manageNumOfPic sets how many of the five rank slots show, and
 * managePlyrName, loadPic and manageFbButton fill only that many, so it must run first. Taps
 * arrive in OnSelectedEvent, which plays a sound and starts the press animation; the ButtonAction
 * coroutine then acts once the animation's three steps have elapsed. disableTouchFlag, counted
 * down in Update, blocks repeated share taps.
 */
using UnityEngine;
using System;
using System.Collections;

public class levelCompleteScreenScript : GUIItemsManager
{
	public GameObject AskToLogInScript;
	public PuzzleTimer _timerScript;
	public GameObject RandomPowerUp ;
	public GameObject RandomPowerUpCount;
	public GameObject levelCompTxt ;
	public GameObject levelNumberTxt ;
	public GameObject BestTimeTxt;
	public GameObject TimeTxt;
	public GameObject TotalCoinTxt;
	public GameObject CoinCountTxt;
	public GameObject fbShareButton;
	public GameObject ContinueBtn;
	public GameObject RestartBtn;
	public GameObject MenuBtn;
	public GameObject GPGSBtn;
	public GameObject _CoinCountText;
	public GameObject PlaySoundEffect;
	public bool connectedToFB;
	public bool connectedToGooglePlay;
	public GameObject _MenuScreen;
	public GameObject _PlayAreaPrefab;
	public GameObject PlayAreaTimerText;
	public PowerUpManager _PowerUpScript;
	public GameObject PuzzleCompletePopUp;
	public GamePlayManagerScript _gamePlayManagerScript;
	public stripAnimationManager _stripAnimScript;
	public bool disableTouchFlag;
	public string[] pic_url = new string[5];
	public GameObject[] plyrNameLst = new GameObject[5];
	WWW[] fbpic = new WWW[5];
	public GameObject[] RankNumTxt = new GameObject[5];
	public GameObject[] photoObj = new GameObject[5];
	public GameObject[] frameObj = new GameObject[5];
	public GameObject[] CirclephotoObj = new GameObject[5];
	
	private GameObject _AnimationHolder;
	/// <summary>
	/// Count of rank slots in use, set by manageNumOfPic. Every slot array has five entries, so
	/// this must stay between 0 and 5.
	/// </summary>
	private int numOfPicObj = 5;
	public Texture[] defaultAvatar = new Texture [5];
	/// <summary>
	/// Frames counted while disableTouchFlag is set; Update clears the flag when this reaches 25.
	/// </summary>
	private int updateTimer;
	/// <summary>
	/// Tag given to setTimeAndLevelNum and possibly replaced there. On Continue, ButtonAction reads
	/// it to choose NextLevel or NextPuzzle.
	/// </summary>
	private int m_iPopUpTag;
	private bool isConnectedToFb = true; 

	/// <summary>
	/// Seconds per step of the three-step press animation. ButtonAction waits three times this,
	/// 0.12 s, so the action follows the animation.
	/// </summary>
	private float m_Ianimationdelay = 0.04f;

	void Awake()
	{
		// Text colours and the coin count are set before the first frame; Start sets the colours
		// again before calling Init.
		TotalCoinTxt.GetComponent<GUIText>().material.color = Color.black;
		CoinCountTxt.GetComponent<GUIText>().material.color = Color.black;
		UpdateCoinCountText ();
	}

	void OnEnable()
	{
		Debug.Log("Full Screen Ads");
		// Each time the screen is enabled, a full-screen ad is requested and the sign-in button is
		// hidden if an earlier sign-in succeeded.
		ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads);
		GPGSBtnControl ();
	}


	// Use this for initialization
	void Start () {
		TotalCoinTxt.GetComponent<GUIText>().material.color = Color.black;
		CoinCountTxt.GetComponent<GUIText>().material.color = Color.black;
		Init ();
		}
	
	// Update is called once per frame
	void Update () {
		
		// The lock counts frames, not time: 25 frames is about 0.42 s at 60 fps and longer at
		// lower frame rates.
		if (disableTouchFlag)
		{
			updateTimer++;
			
			if (updateTimer == 25)
			{
				disableTouchFlag = false;
				updateTimer = 0;
				
			}
			
		}
	
	}

	public void manageNumOfPic ( int num )
	{
		// The best time and rank are saved before the slots change. This reads the current
		// LevelNumber key, which setTimeAndLevelNum overwrites, so the order of the two calls
		// decides which level's keys are used.
		checkLocalBestTime ();
		numOfPicObj = num;
		// All five slots are hidden first, so a smaller count than last time leaves no stale slot
		// showing. For example, num 3 shows slots 0 to 2 and hides 3 and 4.
		for (int i = 0; i < 5; i++ )
		{
			photoObj[i].SetActive ( false );
			CirclephotoObj[i].SetActive ( false );
			frameObj[i].SetActive ( false );
			RankNumTxt[i].SetActive ( false );
		}
		for (int i = 0; i < numOfPicObj; i++ )
		{
			CirclephotoObj[i].SetActive ( true );
			photoObj[i].SetActive ( true );
			frameObj[i].SetActive ( true );
			RankNumTxt[i].SetActive ( true );
			
		}

	}
	
	public void managePlyrName (params string[] names)
	{
		
		for (int i = 0; i < numOfPicObj; i++)
		{
			// names needs at least numOfPicObj entries; name i goes into slot i, and a shorter
			// array throws.
			plyrNameLst[i].GetComponent<GUIText>().text = names[i];
		}
		
	}
	
	private void checkLocalBestTime ()
	{
		
		string bestTimeString = "localBestTimeOfLev_" + PlayerPrefs.GetInt ("LevelNumber") ;
		string curTimeString = "localTimeOfLev_" + PlayerPrefs.GetInt ("LevelNumber") ;
		string rankString = "localPlyrRnkOfLev_" + PlayerPrefs.GetInt ("LevelNumber");
		float bestTime = PlayerPrefs.GetFloat(bestTimeString);
		float curTime = PlayerPrefs.GetFloat(curTimeString);
		
		// A missing key reads as 0, so 0 means no best time yet and the current time is taken.
		// Otherwise only a smaller time replaces it: with a best of 42.5, a current 38.0 is
		// stored, while a current 50.0 leaves 42.5.
		if (bestTime==0|| curTime < bestTime)
			PlayerPrefs.SetFloat(bestTimeString,curTime);
		
		PlayerPrefs.SetString(rankString,_timerScript.localPlyrRnk);
	}

	
	public void manageFbButton ()
	{
		// The share button is hidden first and shown again only when connectedToFB is set.
		fbShareButton.SetActive (false);
		if ( connectedToFB ) 
		{
			fbShareButton.SetActive(true);
		}
		for (int i = 0; i < numOfPicObj; i++)
		{
			// Visible slots fall back to the default avatars until loadPic's downloads replace
			// them.
			photoObj[i].GetComponent<Renderer>().material.mainTexture = defaultAvatar[i];
		}
	}
	
	IEnumerator connectURL_andLoadPic ()
	{
		for (int i=0; i<numOfPicObj; i++)
		{
			// Default avatars are shown at once, so no slot is blank while the downloads run.
			photoObj[i].GetComponent<Renderer>().material.mainTexture = defaultAvatar[i];
		}

		// Condition for checking whether user is logged in to FB or not
		if (isConnectedToFb == true)
		{
			// All five requests start together, whatever numOfPicObj is, so they download in
			// parallel.
			fbpic[0] = new WWW(pic_url[0]);
			fbpic[1] = new WWW(pic_url[1]);
			fbpic[2] = new WWW (pic_url[2]);
			fbpic[3] = new WWW (pic_url[3]);
			fbpic[4] = new WWW (pic_url[4]);
			
			// Yielding on each request in turn resumes the coroutine only after all five have
			// finished.
			yield return fbpic[0];
			yield return fbpic[1];
			yield return fbpic[2];
			yield return fbpic[3];
			yield return fbpic[4];
			
			for (int i =0; i<numOfPicObj; i++)
			{
				// Slots with an empty URL or a failed download keep the default avatar set at the top
				// of this method.
				if ( pic_url[i] != string.Empty && fbpic[i].error == null)
				{
					photoObj[i].GetComponent<Renderer>().material.mainTexture = fbpic[i].texture;
					
				}
				
			}
		}

	}
	
	public void loadPic (params string[] FbUrl)
	{
		// Only the first numOfPicObj URLs are copied, so FbUrl needs at least that many entries.
		// Later slots keep their previous URLs, which the coroutine still requests.
		for (int i=0; i<numOfPicObj;i++)
		{
			pic_url[i] = string.Empty;
			pic_url[i] = FbUrl[i];
		}
		
		StartCoroutine (connectURL_andLoadPic());
	}
	
	public void setTimeAndLevelNum (int TagForPopUp) 
	{
		m_iPopUpTag = TagForPopUp;
		
		// Gameplay touch stays off while this screen shows; Continue turns it back on in
		// ButtonAction.
		_gamePlayManagerScript.m_bIsTouchDisabled = true;
		TimeTxt.GetComponent<GUIText>().text = _gamePlayManagerScript.TimeForLevel ();
		levelNumberTxt.guiText.text = "" + PlayerPrefs.GetInt ("LevelNumber");
		CoinCountTxt.guiText.text = "" + PlayerPrefs.GetInt ("TotalAvaliableCoin"); 
		int nextLevel = PlayerPrefs.GetInt ("LevelNumber");
		// The puzzle counter restarts at 1 for whatever level is stored below.
		PlayerPrefs.SetInt("PuzzleNumber", 1);
		disableTouchFlag = false;
		
		// With a stored level of 0 or more the next level always exceeds 1, so the game-completed
		// branch is the one taken.
		nextLevel++;
		
		if ( nextLevel > 1 )
		{
			// A completed game is not a completed level, so Continue later calls NextPuzzle instead of
			// NextLevel.
			m_iPopUpTag = GlobalVariables.GAMECOMPLETED;
			levelCompTxt.GetComponent<GUIText>().text = "Game Completed";
			// After the whole game, the stored level wraps back to 1 and IsGameCompleted is set,
			// leaving only the menu button.
			nextLevel = 1;
			ContinueBtn.SetActive ( false );
			RestartBtn.SetActive ( false );
			MenuBtn.SetActive ( true );
			PlayerPrefs.SetInt ("IsGameCompleted", 100 );
		}
		
		else
		{
			
			// The rating prompt appears on odd levels above 2, such as 3, 5 and 7.
			if ( nextLevel > 2 && nextLevel%2 != 0 )
			{
				onGiveRatingcall ();
			}
			
			levelCompTxt.GetComponent<GUIText>().text = "Level Completed";
			ContinueBtn.SetActive ( true );
			RestartBtn.SetActive ( true );
			MenuBtn.SetActive ( false ); 
		}
		
		// The new level is stored before ChangePuzzleNumberOnLevelComplete and the power-up roll
		// run.
		PlayerPrefs.SetInt ("LevelNumber", nextLevel);
		_gamePlayManagerScript.ChangePuzzleNumberOnLevelComplete();
		randomPowerUpCalculation ();
		
	}

	void randomPowerUpCalculation ()
	{
		// Random.Range with integer arguments excludes the upper bound, so randNum is 1, 2 or 3,
		// matched against the three power-up constants.
		int randNum = UnityEngine.Random.Range (1, 4);
		Texture powerUpTxt = new Texture ();
		int CountfinalValue = 0;
		// Each case adds one to its stored power-up count and shows its icon with "+1". A draw
		// that matches no label changes no count and assigns the empty texture made above.
		switch (randNum)
		{
		case GlobalVariables.REVEALBUTTON:
			
			powerUpTxt = Resources.Load ("PopUp/PurchaseScreen/" + "Reveal") as Texture;
			CountfinalValue = PlayerPrefs.GetInt ("RevealWordCount");
			CountfinalValue++;
			RandomPowerUpCount.GetComponent<GUIText>().text = "+1";
			PlayerPrefs.SetInt ("RevealWordCount", CountfinalValue);
			break;
			
		case GlobalVariables.SKIPBUTTON:
			
			powerUpTxt = Resources.Load ("PopUp/PurchaseScreen/" + "Skip") as Texture ;
			CountfinalValue = PlayerPrefs.GetInt ("SkipWordCount");
			CountfinalValue++;
			PlayerPrefs.SetInt ("SkipWordCount", CountfinalValue);
			RandomPowerUpCount.GetComponent<GUIText>().text = "+1";
			break;
			
		case GlobalVariables.REVEALHALFWORDBUTTON:
			
			powerUpTxt = Resources.Load ("PopUp/PurchaseScreen/" + "MagicWind") as Texture;
			CountfinalValue = PlayerPrefs.GetInt ("RevealHalfWordCount");
			CountfinalValue++;
			PlayerPrefs.SetInt ("RevealHalfWordCount", CountfinalValue);	
			RandomPowerUpCount.GetComponent<GUIText>().text = "+1";
			break;
		}
		RandomPowerUp.guiTexture.texture = powerUpTxt;
	}
	
	public override void OnSelectedEvent (GUIItem item)
	{
		// Buttons are told apart by GameObject name, so renaming a button in the scene stops its
		// handling here.
		if ( item.name == "continueBtn" )
		{
			
			
			PlaySoundEffect.GetComponent<PlaySoundEffectScr>().PlaySoundClip(1);
			
			GameObject continueBtn = GameObject.Find ("continueBtn");
			
			// The button's real action runs later in ButtonAction, after the animation delay.
			AnimateButton (continueBtn);
			StartCoroutine (ButtonAction (1));
			
			
		}
		
		else if ( item.name == "ReplayButton" || item.name == "MenuButton" )
		{
			
			Debug.Log("Full Screen Ads");
			// Restart and Menu both request a full-screen ad before acting.
			ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads);
			 if ( item.name == "ReplayButton" )
			{
				
				PlaySoundEffect.GetComponent<PlaySoundEffectScr>().PlaySoundClip(1);
				
				GameObject restartBtn = GameObject.Find ("ReplayButton");
				
				AnimateButton (restartBtn);
				// ButtonAction 2 also returns to the menu, but only after the press animation.
				StartCoroutine (ButtonAction (2));
				
			}

			else 
			{
				
				PlaySoundEffect.GetComponent<PlaySoundEffectScr>().PlaySoundClip(1);
				
				// LevelNumber here is the value setTimeAndLevelNum stored, so the timer moves to
				// that next level, or to 1 after game completion, while the menu shows.
				int levelNumber = PlayerPrefs.GetInt ("LevelNumber");
				
				_gamePlayManagerScript.gameObject.GetComponent<PuzzleTimer>().NextLevel (levelNumber);
				
				ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads);
				
				_PlayAreaPrefab.SetActive (false);
				
				gameObject.SetActive (false);
				
				_MenuScreen.SetActive (true);
				
				PlayAreaTimerText.SetActive (false);
				
				_MenuScreen.GetComponent<MenuScript>().disableTouchFlag = false;
				
				_MenuScreen.GetComponent<MenuScript>().UpdateCoinCountText ();
				
				_gamePlayManagerScript.m_bIsTouchDisabled = true;
				
				PlayerPrefs.SetInt ("backButtonClicked", 0);
				
				_gamePlayManagerScript.GetComponent<PuzzleTimer>().m_bupdateTimer = false;
				
				_gamePlayManagerScript.startLoadingPicFlag = 0;
				
				// Unlike the delayed path in ButtonAction 2, the menu button also resets gameplay
				// and does not call OnNextLevelClick.
				_gamePlayManagerScript.resetGamePlay ();
				
			}

		}
	
		else if ( item.name == "fbShareBtn" )
		{
			// Taps are ignored during the 25-frame lock set by ButtonAction 3.
			if ( disableTouchFlag )
			{
				return;
			}
			
			PlaySoundEffect.GetComponent<PlaySoundEffectScr>().PlaySoundClip(1);
			
			GameObject fbbtn = GameObject.Find ("fbShareBtn");
			
			AnimateButton (fbbtn);
			StartCoroutine (ButtonAction (3));
			
		}
		
		else if ( item.name == "GPGSLoginBtn" )
		{
			PlaySoundEffect.GetComponent<PlaySoundEffectScr>().PlaySoundClip(1);
			UoToX.APP_SetGameObjectName (name);
			UoToX.GameSignIn ();
		}
	
	}

	public void InitFunction ()
	{

	}
			
	public void onHideUnity (bool isGamePaused)
	{

	}
	
	void onLogInCallBack ()
	{

	}
	
	void onGiveRatingcall ()
	{
		ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.RateApplication, "Do you Want to rate the application");
	}
	
	public void UpdateCoinCountText ()
	{
		// Shows the stored coin total; a missing key shows 0.
		_CoinCountText.guiText.text = "" +  PlayerPrefs.GetInt ("TotalAvaliableCoin"); 
	}
	
	public void GPGSBtnControl ()
	{
		// Only the exact string SUCCESS hides the button; any other stored value leaves it as it
		// is.
		if ( PlayerPrefs.GetString ("signinSuccessofFailed") == "SUCCESS" )
		{
			GPGSBtn.SetActive (false);	
		}
	}
	
	public void SignInSuccessOrFailed (string result)
	{
		if (result == "SUCCESS")
		{
			PlayerPrefs.SetString ("signinSuccessofFailed", "SUCCESS");
			GPGSBtn.SetActive (false);
		}
		else 
		{
			// Any result other than SUCCESS is stored as FAILED, and the button is not shown again
			// here.
			PlayerPrefs.SetString ("signinSuccessofFailed", "FAILED");
		}
	}

	public void AnimateButton ( GameObject obj)
	{
		// A second tap while the animation runs leaves it to finish from the button's own scale.
		if (_AnimationHolder != null)
			return;
		// A fresh holder object carries all the animation components, so callBack can remove them
		// with a single Destroy.
		_AnimationHolder = new GameObject();
		
		Vector3 temp = obj.transform.localScale;
		
		CScaleTo scaleDown = _AnimationHolder.AddComponent<CScaleTo>();
		
		// The steps scale x and y to 90%, then 125%, then back, leaving z alone. From (2, 2, 1)
		// that gives (1.8, 1.8, 1), then (2.5, 2.5, 1), then (2, 2, 1), over 3 × 0.04 s.
		scaleDown.actionWith(obj , new Vector3( temp.x * 0.9f , temp.y * 0.9f , temp.z * 1f ) , m_Ianimationdelay);
		
		CScaleTo scaleUp = _AnimationHolder.AddComponent<CScaleTo>();
		
		scaleUp.actionWith(obj , new Vector3( temp.x * 1.25f , temp.y * 1.25f , temp.z * 1f ) , m_Ianimationdelay );
		
		CScaleTo scaleBack = _AnimationHolder.AddComponent<CScaleTo>();
		
		scaleBack.actionWith(obj , new Vector3( temp.x * 1f , temp.y * 1f , temp.z * 1f ) , m_Ianimationdelay );
		
		CCallFuncWithObj calBack = _AnimationHolder.AddComponent<CCallFuncWithObj>();
		
		// The final step runs callBack, which destroys the holder so the next tap can animate.
		calBack.actionWithCallBack (new CCallFuncWithObj.CallBack (callBack), _AnimationHolder);
		
		CSequence sequence = _AnimationHolder.AddComponent<CSequence>();
		
		sequence.actionWithActions( scaleDown , scaleUp , scaleBack , calBack );
		
		sequence.runAction();
	}
	
	void callBack (GameObject obj)
	{
		// Unity's null check treats a destroyed holder as null, so a repeat call does nothing.
		if (_AnimationHolder)
		{
			Destroy (_AnimationHolder);
			
			_AnimationHolder = null;
		}
	}
	
	IEnumerator ButtonAction (int Buttontype)
	{
		// Waiting for the three animation steps makes the screen change follow the press
		// animation.
		yield return new WaitForSeconds (3 * m_Ianimationdelay);
		
		if (Buttontype == 1)
		{
			ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads);
			// Continue hides the popup and restores gameplay touch, power-ups and the coin text,
			// then switches level or puzzle and restarts the timer.
			PuzzleCompletePopUp.SetActive (false);
			
			_gamePlayManagerScript.OnNextLevelClick (false);
			
			_gamePlayManagerScript.m_bIsTouchDisabled = false;
			
			_gamePlayManagerScript.PowerUpScript.ChangeActiveOfPrefab (true);
			
			_gamePlayManagerScript.PowerUpScript.InitializeButtonCount ();
			
			_gamePlayManagerScript._playAreaPFScript.UpdateCoinCountText ();
			
			_gamePlayManagerScript.startLoadingPicFlag = 0;
			
			int lev = 0;
			
			// A completed level moves to the next level; any other tag only advances the puzzle.
			if ( m_iPopUpTag == GlobalVariables.LEVELCOMPLETED )
			{
				lev = PlayerPrefs.GetInt ("LevelNumber");
			
				_gamePlayManagerScript.gameObject.GetComponent<PuzzleTimer>().NextLevel (lev);
			}
			
			else 
			{
				
				_gamePlayManagerScript.gameObject.GetComponent<PuzzleTimer>().NextPuzzle () ;
			}
			
			// The timer restarts only after the level or puzzle has been switched.
			_gamePlayManagerScript.GetComponent<PuzzleTimer>().m_bupdateTimer = true;
			
			_stripAnimScript.EntryAnimStartFlag = true;
			
			_gamePlayManagerScript.activateLetterScaleUp ();
			
		}
		
		else if ( Buttontype == 2 )
		{
			// Restart reads the stored next level and returns to the menu like the menu button,
			// but without resetGamePlay.
			int lev = PlayerPrefs.GetInt ("LevelNumber");
			
			_gamePlayManagerScript.gameObject.GetComponent<PuzzleTimer>().NextLevel (lev);
			
			ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads);
			
			_PlayAreaPrefab.SetActive (false);
			
			gameObject.SetActive (false);
			
			_MenuScreen.SetActive (true);
			
			PlayAreaTimerText.SetActive (false);
			
			_MenuScreen.GetComponent<MenuScript>().disableTouchFlag = false;
			
			_MenuScreen.GetComponent<MenuScript>().UpdateCoinCountText ();
			
			_gamePlayManagerScript.m_bIsTouchDisabled = true;
			
			_gamePlayManagerScript.OnNextLevelClick(false);
			
			PlayerPrefs.SetInt ("backButtonClicked", 0);
			
			_gamePlayManagerScript.GetComponent<PuzzleTimer>().m_bupdateTimer = false;
			
			_gamePlayManagerScript.startLoadingPicFlag = 0;
			
		}

		else if ( Buttontype == 3 )
		{
			// The share button is locked for 25 frames before the post is sent.
			disableTouchFlag = true;
			UploadImageInFB ();
		}
		
	}
	
	private void UploadImageInFB ()
	{
		// Posts the board picture that GamePlayManagerScript.captureScreenShot saved.
		string fbmsg = "Level " + levelNumberTxt.guiText.text + " completed in " + TimeTxt.guiText.text;
		UoToX.iosPostPictureOnFB (Application.persistentDataPath + "/FBsnapShot.png", fbmsg);
	}
}
