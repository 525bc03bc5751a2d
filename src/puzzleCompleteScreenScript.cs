/*
 * Runs the screen shown after a single puzzle. settextureandcoin pauses the puzzle timer, fills
 * four text lines from the question strings with hyphens turned into spaces, and shows the coin
 * reward and puzzle number. Every tap is ignored while the game manager still has coins to add.
 * Continue resumes play on the next puzzle after the press animation; Share captures part of the
 * screen to a PNG, and Update posts it 15 frames later. disableTouchFlag locks the share button
 * for 50 frames after a tap.
 */
using UnityEngine;
using System.Collections;
using System;


public class puzzleCompleteScreenScript : GUIItemsManager
{
	public bool connectedToFB;
	public GameObject cointext;
	public GameObject levlenumbertext;
	public GameObject PuzzleCompletePopUp;
	public GameObject[] m_ArrText = new GameObject[4];
	public GameObject fbShareButton;
	public GamePlayManagerScript _gamePlayManagerScript;
	public stripAnimationManager _stripAnimScript;
	public GameObject TotalCoinCount;
	public bool disableTouchFlag;
	public GameObject PlaySoundEffect;
	
	/// <summary>
	/// The holder exists only while a press animation runs; while it is non-null, AnimateButton
	/// ignores further calls.
	/// </summary>
	GameObject _AnimationHolder;
	
	int updateTimer;
	
	private float m_Ianimationdelay = 0.04f;
	
	private bool isCoroutineCalled;
	

	/// <summary>
	/// Frames counted after a capture starts. On the 15th, Update calls ShareOnFB; by then the
	/// end-of-frame capture has written the file.
	/// </summary>
	private int CoroutineTimer = 0;
	private string ImgPath = string.Empty;

	void Awake ()
	{
	}
	
	void OnEnable ()
	{
		Debug.Log("Full Screen Ads");
		ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads);

	}

	// Use this for initialization
	void Start () 
	{
		Init ();
		cointext.guiText.material.color = Color.yellow;
		ImgPath = Application.persistentDataPath + "/FBsnapShot.png";
	}

	public void manageFbButton ()
	{
		fbShareButton.SetActive (false);
		if ( connectedToFB )
		{
			fbShareButton.SetActive(true);
		}
	}


	public void settextureandcoin (int coinForEachPuzzle)
	{
		disableTouchFlag = false;
		
		_gamePlayManagerScript.gameObject.GetComponent<PuzzleTimer>().OnPuzzleComplete();
		
		String ArrText = string.Empty;

		for (int i = 0; i < m_ArrText.Length; i++)
		{
			// Each question string's hyphens become single spaces, so RED-APPLE-PIE shows as RED
			// APPLE PIE; a string without hyphens is unchanged.
			ArrText = _gamePlayManagerScript._XMLDataManager.getQuestionString(i);
			
			String[] split = ArrText.Split(new Char[] {'-'});
			
			ArrText = string.Empty;
			
			for ( int j = 0; j < split.Length; j++ )
			{
				ArrText += split[j];
				
				if ( j!= split.Length - 1 )
				{
					ArrText +=  " ";
				}
			}

			m_ArrText[i].guiText.text = ArrText;
			
			ArrText = string.Empty;

		}

		
		// A reward of 10 shows as " +10".
		cointext.guiText.text = " +" + coinForEachPuzzle;
		
		// PuzzleNumber is read before ChangePuzzleNumberOnLevelComplete runs below.
		int puzzleNumber = PlayerPrefs.GetInt("PuzzleNumber");
		
		levlenumbertext.guiText.text = "Puzzle " + puzzleNumber + " Completed";
		
		_gamePlayManagerScript.ChangePuzzleNumberOnLevelComplete();
	}
	
	public void UpdateCoinCountText ()
	{
		
		TotalCoinCount.guiText.text = "" +  PlayerPrefs.GetInt ("TotalAvaliableCoin"); 
	}
	
	
	public override void OnSelectedEvent (GUIItem item)
	{
		
		// Every button waits until the game manager's pending coin count is back to 0.
		if (_gamePlayManagerScript.m_icoinToIncreaseOnPuzzle > 0)
		{
			return ;
		}
		
		if ( item.name == "continueBtn" )
		{
			PlaySoundEffect.GetComponent<PlaySoundEffectScr>().PlaySoundClip(1);
			
			GameObject continueBtn = GameObject.Find ("continueBtn");
			
			AnimateButton (continueBtn);
			StartCoroutine (ButtonAction (1));
			
		}
		
		else if ( item.name == "fbShareBtn" )
		{
			if ( disableTouchFlag )
			{
				return;
			}
			
			PlaySoundEffect.GetComponent<PlaySoundEffectScr>().PlaySoundClip(1);
			
			GameObject fbbtn = GameObject.Find ("fbShareBtn");
			
			AnimateButton (fbbtn);
			StartCoroutine (ButtonAction (2));
			
		}
		
		
	}
	
	void Update ()
	{
		
		if (disableTouchFlag)
		{
			updateTimer++;
			
			// Share stays locked for 50 frames here, twice the level screen's 25.
			if (updateTimer == 50)
			{
				disableTouchFlag = false;
				updateTimer = 0;
			}
		}
		
		
		if ( isCoroutineCalled )
		{
			CoroutineTimer++;
			if ( CoroutineTimer ==  15 )
			{
				
				CoroutineTimer = 0;
				isCoroutineCalled = false;
				ShareOnFB ();
				
			}
		}
		
	}
	
	
	IEnumerator captureScreenShot ()
	{
		yield return new WaitForEndOfFrame ();
		// Reads a region starting 50 px in and 350 px up from the bottom-left, sized Screen.width
		// - 50 by Screen.height - 425. On 640×960 that is 590×535, reaching the right edge and
		// stopping 75 px below the top. WaitForEndOfFrame lets ReadPixels see the finished frame.
		Texture2D tex = new Texture2D ( Screen.width - 50, Screen.height - 425, TextureFormat.RGB24, false);
		tex.ReadPixels (new Rect (50, 350, Screen.width - 50, Screen.height - 425), 0, 0);
		tex.Apply ();
		var bytes = tex.EncodeToPNG ();
		ImgPath = Application.persistentDataPath + "/FBsnapShot.png";
		System.IO.File.WriteAllBytes ( ImgPath , bytes );
		// The texture is destroyed once the PNG bytes are written, freeing it.
		Destroy (tex);
	}
	
	
	private void UploadImageInFB (string path)
	{
		// Capture and post are separate steps: Update calls ShareOnFB 15 frames after this flag is
		// set.
		StartCoroutine (captureScreenShot ());
		isCoroutineCalled = true;
	}

	public void InitFunction ()
	{
	}
	
	public void onHideUnity (bool isGamePaused)
	{
	}
	
	
	private void ShareOnFB ()
	{
		string fbmsg = "Word Scramble Activities..!! https://itunes.apple.com/us/app/words-scramble-activities/id732710930?ls=1&mt=8";
		// Posts the file at ImgPath with a fixed message.
		UoToX.iosPostPictureOnFB ( ImgPath , fbmsg );
	}
	
	void onLogInCallBack ()
	{
		
	}

	public void AnimateButton (GameObject obj)
	{
		if (_AnimationHolder != null)
			return;
		_AnimationHolder = new GameObject ();
		
		// This is the same press animation as the level screen: 90%, then 125%, then back to the
		// original x and y, at 0.04 s per step, after which callBack removes the holder.
		Vector3 temp = obj.transform.localScale;
		
		
		CScaleTo scaleDown = _AnimationHolder.AddComponent <CScaleTo> ();
		
		scaleDown.actionWith (obj, new Vector3 (temp.x * 0.9f, temp.y * 0.9f, temp.z * 1f), m_Ianimationdelay);
		
		CScaleTo scaleUp = _AnimationHolder.AddComponent <CScaleTo> ();
		
		scaleUp.actionWith (obj, new Vector3 ( temp.x * 1.25f, temp.y * 1.25f, temp.z * 1f ), m_Ianimationdelay);
		
		CScaleTo scaleBack = _AnimationHolder.AddComponent<CScaleTo>();
		
		scaleBack.actionWith(obj, new Vector3( temp.x * 1f , temp.y * 1f , temp.z * 1f ), m_Ianimationdelay);
		
		CCallFuncWithObj calBack = _AnimationHolder.AddComponent<CCallFuncWithObj>();
		
		calBack.actionWithCallBack(new CCallFuncWithObj.CallBack (callBack), _AnimationHolder);
		
		CSequence sequence = _AnimationHolder.AddComponent<CSequence>();
		
		sequence.actionWithActions(scaleDown, scaleUp, scaleBack, calBack);
		
		sequence.runAction ();
	}
	
	void callBack (GameObject obj)
	{
		if ( _AnimationHolder )
		{
			Destroy (_AnimationHolder);
			
			_AnimationHolder = null;
		}
	}
	
	IEnumerator ButtonAction (int Buttontype)
	{
		// Waits for the three animation steps before acting.
		yield return new WaitForSeconds ( 3 * m_Ianimationdelay);
		
		if ( Buttontype == 1 )
		{
			
			PuzzleCompletePopUp.SetActive(false);
			
			_gamePlayManagerScript.OnNextLevelClick (false);
			
			_gamePlayManagerScript.m_bIsTouchDisabled = false;
			
			_gamePlayManagerScript.PowerUpScript.ChangeActiveOfPrefab (true);
			
			// Continue here always ends in NextPuzzle, after OnPuzzleContinue, the counterpart of
			// the OnPuzzleComplete call in settextureandcoin.
			_gamePlayManagerScript.gameObject.GetComponent<PuzzleTimer>().OnPuzzleContinue ();
			
			_gamePlayManagerScript._playAreaPFScript.UpdateCoinCountText ();
			
			_stripAnimScript.EntryAnimStartFlag = true;
			
			_gamePlayManagerScript.activateLetterScaleUp ();
			
			_gamePlayManagerScript.gameObject.GetComponent<PuzzleTimer>().NextPuzzle();
			
		}
		else if ( Buttontype == 2 )
		{
			// Locks the share button, then starts the capture and the delayed post.
			disableTouchFlag = true;
			UploadImageInFB (string.Empty);
		}
		
	}
	
}
