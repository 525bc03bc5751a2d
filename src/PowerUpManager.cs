/*
 * Runs the three power-up buttons on the play screen and the counts stored for them. A press
 * counts only while touch is allowed and the game has started. It plays a bounce on the named
 * button and starts ButtonAction. After the bounce, ButtonAction either applies the power-up
 * through GamePlayManagerScript or, when the PlayerPrefs count is zero, hides this menu and opens
 * the purchase screen on that power-up. disableTouch blocks presses between the two steps, and the
 * count labels are refreshed from PlayerPrefs both on the press and after the action.
 */
using UnityEngine;
using System.Collections;

public class PowerUpManager : GUIItemsManager {
	
	public enum PowerButton_REQ_TYPE
	{
		Skip = 0,
		Reveal,
		RevealHalf
	}
		
	public GamePlayManagerScript mGamePlayScript;
	GUIItem CurrentItem;
	public GameObject mPurchaseScreenManager;
	public GamePlayManagerScript _gamePlayManagerScript;
	public stripAnimationManager _stripAnimScript;

	GameObject _AnimationHolder;
	public GameObject PlaySoundEffect;
	public GameObject RevealButton;
	public GameObject SkipButton;
	public GameObject RevealHalfButton;
	
	float RevealButtonCount;
	float SkipButtonCount;
	float RevealHalfButtonCount;
	
	bool enableRevealButtonAnim;
	bool enableSkipButtonAnim;
	float revealButtonStrtTime;
	float skipButtonStrtTime;
	float RevVelocity = 0.0f;
	float RevAccel = 0.0f;
	float SkpVelocity = 0.0f;
	float SkpAccel = 0.0f;
	int RevBounceCount = 0;
	int SkpBounceCount = 0;
	/// <summary>
	/// Length of each of the three bounce steps; ButtonAction waits three of these (0.12 s), so the
	/// action comes after the bounce ends.
	/// </summary>
	private float m_Ianimationdelay = 0.04f;
	float initVelocity = 0.006f;
	bool disableTouch = false;

	void Start () {
		Init();
		InitializeButtonCount();
	}
	
	/// <summary>
	/// Copies each stored count into the label of the matching child button; PlayerPrefs.GetInt
	/// gives 0 for a key that was never saved. Each child must exist and carry a
	/// PowerUpButtonScript, because neither lookup is checked for null.
	/// </summary>
	public void InitializeButtonCount() {
		Transform _tempTransForm = gameObject.transform.FindChild("RevealButton");
		GameObject Label = _tempTransForm.gameObject;
		string _tempString =  "" + PlayerPrefs.GetInt("RevealWordCount");
		Label.GetComponent<PowerUpButtonScript>()._CountText.text = _tempString;
		
		_tempTransForm = gameObject.transform.FindChild("SkipButton");
		Label = _tempTransForm.gameObject;
		_tempString = "" + PlayerPrefs.GetInt("SkipWordCount");
		Label.GetComponent<PowerUpButtonScript>()._CountText.text = _tempString;
		
		_tempTransForm = gameObject.transform.FindChild("RevealHalfWordButton");
		Label = _tempTransForm.gameObject;
		_tempString = "" + PlayerPrefs.GetInt("RevealHalfWordCount");
		Label.GetComponent<PowerUpButtonScript>()._CountText.text = _tempString;
	}
	
	/// <summary>
	/// Refreshes only the pressed button's label when its name is one of the three child names; any
	/// other name, such as "SkipButton_1", falls back to refreshing all three.
	/// </summary>
	public void ChangeCountOnButtons() {
		string strTobeChanged = string.Empty;
		if(CurrentItem.name == "RevealButton") {
			strTobeChanged = "" + PlayerPrefs.GetInt("RevealWordCount");
		} else if(CurrentItem.name == "SkipButton") {
			strTobeChanged = "" + PlayerPrefs.GetInt("SkipWordCount");
		} else if(CurrentItem.name == "RevealHalfWordButton") {
			strTobeChanged = "" + PlayerPrefs.GetInt("RevealHalfWordCount");
		}
		if(CurrentItem.name == "RevealButton" || CurrentItem.name == "SkipButton" || CurrentItem.name == "RevealHalfWordButton") {
			CurrentItem.GetComponent<PowerUpButtonScript>()._CountText.text = strTobeChanged;	
		} else {
			InitializeButtonCount();
		}
	}
	
	public override void OnSelectedEvent(GUIItem item) {
		// Either the shared gameplay lock or this menu's own lock drops the press before
		// CurrentItem is changed.
		if(_gamePlayManagerScript.m_bIsTouchDisabled == true || disableTouch == true) 
			return;
		if(mGamePlayScript.m_bIsStartGame == false)
			return;
		CurrentItem = item;
		// Blocks further presses until ButtonAction runs; each branch there clears it, and any
		// other item clears it at once.
		disableTouch = true;
		if(item.name == "RevealButton" || item.name == "RevealButton_1") { 
			PlaySoundEffect.GetComponent<PlaySoundEffectScr>().PlaySoundClip(1);
			// The bounce runs on the object found by the base name, so an "_1" item animates the
			// same button.
			GameObject obj = GameObject.Find("RevealButton");
			AnimateButton(obj);
			StartCoroutine(ButtonAction((int)PowerButton_REQ_TYPE.Reveal));
		}
		else if(item.name == "SkipButton" || item.name == "SkipButton_1") {
			PlaySoundEffect.GetComponent<PlaySoundEffectScr>().PlaySoundClip(1);
			GameObject obj = GameObject.Find("SkipButton");
				AnimateButton(obj);
			StartCoroutine(ButtonAction((int)PowerButton_REQ_TYPE.Skip));
		}
		else if(item.name == "RevealHalfWordButton" || item.name == "RevealHalfWordButton_1") {
			GameObject obj = GameObject.Find("RevealHalfWordButton");
			AnimateButton(obj);
			StartCoroutine(ButtonAction((int)PowerButton_REQ_TYPE.RevealHalf));
		}
		else {
			disableTouch = false;
		}
		// Runs right after the coroutine starts, before the power-up is used; ButtonAction
		// refreshes again after the count may have changed.
		ChangeCountOnButtons();
	}
	
	/// <summary>
	/// Waits out the bounce and releases the menu lock, then reads the stored count for the
	/// requested type: above zero it applies the power-up, otherwise it switches to the purchase
	/// screen.
	/// </summary>
	IEnumerator ButtonAction(int Buttontype) {
		int ButtonCount = 0;
		yield return new WaitForSeconds(3 * m_Ianimationdelay);
		if(Buttontype == (int)PowerButton_REQ_TYPE.Skip) {
			disableTouch = false;
			ButtonCount = PlayerPrefs.GetInt("SkipWordCount");
			// With no skips left, this menu hides and the purchase screen opens on the skip
			// power-up; reveal and reveal-half open it on their own.
			if(ButtonCount > 0) {
				// The skip path also sets the strip manager's entry flag, so the four strips
				// replay their slide-in on its next Update.
				mGamePlayScript.SkipLevelButtonClick();
				_stripAnimScript.EntryAnimStartFlag = true;
				_gamePlayManagerScript.activateLetterScaleUp();
			} else {
				gameObject.SetActive(false);
				// Setting the gameplay lock makes TouchHandler and OnSelectedEvent ignore presses
				// until other code clears it.
				_gamePlayManagerScript.m_bIsTouchDisabled = true;
				// The button type is assigned before applyTextureForPurchaseImg runs and before
				// the screen is activated.
				mPurchaseScreenManager.GetComponent<PurchaseScreenManager>().m_iButtonType = GlobalVariables.SKIPBUTTON;
				mPurchaseScreenManager.GetComponent<PurchaseScreenManager>().applyTextureForPurchaseImg();
				mPurchaseScreenManager.SetActive(true);
				mPurchaseScreenManager.GetComponent<PurchaseScreenManager>().disableTouchFlag = false;
			}
		} else if(Buttontype == (int)PowerButton_REQ_TYPE.Reveal) {
			disableTouch = false;
			ButtonCount = PlayerPrefs.GetInt("RevealWordCount");
			if(ButtonCount > 0) {
				mGamePlayScript.OnRevealBtnClick(true);
			} else {
				gameObject.SetActive(false);
				_gamePlayManagerScript.m_bIsTouchDisabled = true;
				mPurchaseScreenManager.GetComponent<PurchaseScreenManager>().m_iButtonType = GlobalVariables.REVEALBUTTON;
				mPurchaseScreenManager.GetComponent<PurchaseScreenManager>().applyTextureForPurchaseImg();
				mPurchaseScreenManager.SetActive(true);
				mPurchaseScreenManager.GetComponent<PurchaseScreenManager>().disableTouchFlag = false;
			}
		} else if(Buttontype == (int)PowerButton_REQ_TYPE.RevealHalf) {
			disableTouch = false;
			ButtonCount = PlayerPrefs.GetInt("RevealHalfWordCount");
			if(ButtonCount > 0) {
				PlaySoundEffect.GetComponent<PlaySoundEffectScr>().PlaySoundClip(100);
				mGamePlayScript.OnRevealBtnClick(false);
			} else {
				gameObject.SetActive(false);
				_gamePlayManagerScript.m_bIsTouchDisabled = true;
				mPurchaseScreenManager.GetComponent<PurchaseScreenManager>().m_iButtonType = GlobalVariables.REVEALHALFWORDBUTTON;
				mPurchaseScreenManager.GetComponent<PurchaseScreenManager>().applyTextureForPurchaseImg();
				mPurchaseScreenManager.SetActive(true);
				mPurchaseScreenManager.GetComponent<PurchaseScreenManager>().disableTouchFlag = false;
			}
		}
		ChangeCountOnButtons();
	}
	
	/// <summary>
	/// Dims the child "DeleteWordButton" and holds its colour at mid grey; its alpha becomes half
	/// the given value, so 1 gives 0.5 and 0.4 gives 0.2.
	/// </summary>
	public void ChangeOpacityOfButton(float OpacityValue) {
		Transform _tempTransForm = gameObject.transform.FindChild("DeleteWordButton");
		GameObject Label = _tempTransForm.gameObject;
		Label.GetComponent<PowerUpButtonScript>().changeOpacityOfGUI(OpacityValue);
	}
	
	public void ChangeActiveOfPrefab(bool isActive)
	{
		gameObject.SetActive(isActive);
	}
	
	public void ISActive(bool isActive)
	{
		gameObject.SetActive(isActive);
	}

	/// <summary>
	/// Scales the button to 90%, then 125%, then back to the scale it had at the call, each step
	/// m_Ianimationdelay long, with z left as it is; a scale of (2,2,1) goes to (1.8,1.8,1),
	/// (2.5,2.5,1), (2,2,1). All steps live on one new holder object, and while it exists any
	/// further call is ignored.
	/// </summary>
	public void AnimateButton(GameObject obj) {
		if(_AnimationHolder != null)
			return;
		_AnimationHolder = new GameObject();
		
		Vector3 objScal = obj.transform.localScale;
		CScaleTo scale1 = _AnimationHolder.AddComponent<CScaleTo>();
		scale1.actionWith(obj,new Vector3(objScal.x * 0.9f,objScal.y * 0.9f,objScal.z *1f ),m_Ianimationdelay);
		CScaleTo scale2 = _AnimationHolder.AddComponent<CScaleTo>();
		scale2.actionWith(obj,new Vector3(objScal.x * 1.25f,objScal.y * 1.25f,objScal.z *1f),m_Ianimationdelay);
		CScaleTo scale3 = _AnimationHolder.AddComponent<CScaleTo>();
		scale3.actionWith(obj,new Vector3(objScal.x * 1,objScal.y * 1,objScal.z *1f),m_Ianimationdelay);
		CCallFuncWithObj func = _AnimationHolder.AddComponent<CCallFuncWithObj>();
		// The last action in the sequence calls callBack, which destroys the holder and clears the
		// reference so the next press can animate.
		func.actionWithCallBack(new CCallFuncWithObj.CallBack(callBack),_AnimationHolder);
		
		CSequence sq = _AnimationHolder.AddComponent<CSequence>();
		sq.actionWithActions(scale1,scale2,scale3,func);
		sq.runAction();
	}
	
	void callBack(GameObject obj)
	{
		if(_AnimationHolder)
		{
			Destroy(_AnimationHolder);
			_AnimationHolder = null;
		}
	}
}
