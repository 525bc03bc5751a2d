/*
 * In-game header holding the puzzle, time, level, puzzle-number and coin texts, the play-area
 * picture, and the back, coin and shop buttons. Each of the three buttons sets the gameplay lock
 * before acting. Back requests a full-screen ad and bounces the button; after the bounce,
 * ButtonAction stops the puzzle timer and replaces the play area with the menu. The coin and shop
 * buttons hide the power-up menu and open their screens at once.
 */
using System.Collections;
using UnityEngine;

public class playAreaPFbScript : GUIItemsManager {
	
	public GameObject _levelText;
	public GameObject _levelNumText;
	public GameObject _PuzzleText;
	public GameObject _TimeText;
	public GameObject _PuzzleNoText;
	public GameObject _CoinCountText;

	public GameObject _AddCoinsScreen;
	public GameObject _purchaseScreen;
	public GameObject _PlayAreaImage;
	public GameObject _MenuScreen;
	public GameObject _PlayAreaTimerText;
	public GameObject _PlayAreaPrefab;
	public GameObject _PowerUpMenu;

	public GamePlayManagerScript _gamePlayScript;
	public GameObject PlaySoundEffect;

	private GameObject _AnimationHolder;
	private float m_Ianimationdelay = 0.06f;

	void Start () {
		Init();
		_PuzzleText.guiText.material.color = Color.black;
		_PuzzleNoText.guiText.material.color = Color.black;
		_TimeText.guiText.material.color = Color.black;
		UpdateCoinCountText();
		ISActive(true);
		setLevelNumberText();
	}
	
	public void ChangePlayAreaImage() { 
		
		// Star values 3 to 7 read their own "NStarCount" key, and any other value keeps the
		// default 1. The image shown is the one after that count: a star value of 4 with
		// "4StarCount" at 2 loads "Game/Animals/4_3", and a star value of 8 loads "8_2".
		int StarCount = GameObject.Find("GamePlayManager").GetComponent<GamePlayManagerScript>()._XMLDataManager.m_iCurrentStarValue; //ex - 3
		int StarUnlockLevels = 1;
		
		switch (StarCount) {
			
		case 3:
			StarUnlockLevels = PlayerPrefs.GetInt("3StarCount");
			break;
		case 4:
			StarUnlockLevels = PlayerPrefs.GetInt("4StarCount");
			break;
		case 5:
			StarUnlockLevels = PlayerPrefs.GetInt("5StarCount");
			break;
		case 6:
			StarUnlockLevels = PlayerPrefs.GetInt("6StarCount");
			break;
		case 7:
			StarUnlockLevels = PlayerPrefs.GetInt("7StarCount");
			break;
		}
		string strName = "Game/Animals/" + StarCount +"_"+ (StarUnlockLevels+ 1);
		_PlayAreaImage.renderer.material.mainTexture = Resources.Load(strName) as Texture;
	}
	
	public void UpdateCoinCountText() {
		// PlayerPrefs.GetInt gives 0 for keys never saved, so these texts show 0 until a value is
		// stored.
		_CoinCountText.guiText.text = ""+PlayerPrefs.GetInt("TotalAvaliableCoin");
	}
	
	public void setLevelNumberText() {
		_levelNumText.guiText.text = ""+PlayerPrefs.GetInt("LevelNumber");
		_PuzzleNoText.guiText.text = ""+PlayerPrefs.GetInt("PuzzleNumber");
	}
	
	public void assignString(string level,string title)
	{
		_levelText.guiText.text = level;
	}
	
	public override void OnSelectedEvent(GUIItem item)
	{
		if(_gamePlayScript.m_bIsTouchDisabled == true)
			return;
		// The click sound plays for any item once the lock is clear, even one that matches none of
		// the three names below.
		PlaySoundEffect.GetComponent<PlaySoundEffectScr>().PlaySoundClip(0);	
		if(item.name == "backBtn")
		{
			Debug.Log("Full Screen Ads");
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads,string.Empty,null);
			_gamePlayScript.m_bIsTouchDisabled = true;
			GameObject obj = GameObject.Find("backBtn");
			AnimateButton(obj);
			StartCoroutine(ButtonAction(1));
		}

		if(item.name == "coinAddBtn")
		{
			_gamePlayScript.m_bIsTouchDisabled = true;
			_PowerUpMenu.SetActive(false);
			_AddCoinsScreen.GetComponent<coinPurchaseScrnScript>().UpdateCoinCountText();
			_AddCoinsScreen.SetActive(true);
		}

		if(item.name == "shopBtn")
		{
			_purchaseScreen.GetComponent<PurchaseScreenManager>().UpdateCoinCountText();
			_gamePlayScript.m_bIsTouchDisabled = true;
			_purchaseScreen.SetActive(true);
			_PowerUpMenu.SetActive(false);
		}
	}
	
	public void ISActive(bool isActive)
	{
		gameObject.SetActive(isActive);
	}

	public void AnimateButton(GameObject obj) {
		// A second press while the animation runs leaves it to finish from the button's own scale.
		if(_AnimationHolder != null)
			return;
		_AnimationHolder = new GameObject();
		
		
		
		Vector3 objScal = obj.transform.localScale;
		
		// The steps are 90%, 125% and back to the starting scale, each m_Ianimationdelay long, so
		// the bounce lasts 0.18 s.
		CScaleTo scale1 = _AnimationHolder.AddComponent<CScaleTo>();
		scale1.actionWith(obj,new Vector3(objScal.x * 0.9f,objScal.y * 0.9f,objScal.z *1f ),m_Ianimationdelay);
		CScaleTo scale2 = _AnimationHolder.AddComponent<CScaleTo>();
		scale2.actionWith(obj,new Vector3(objScal.x * 1.25f,objScal.y * 1.25f,objScal.z *1f),m_Ianimationdelay);
		CScaleTo scale3 = _AnimationHolder.AddComponent<CScaleTo>();
		scale3.actionWith(obj,new Vector3(objScal.x * 1,objScal.y * 1,objScal.z *1f),m_Ianimationdelay);
		CCallFuncWithObj func = _AnimationHolder.AddComponent<CCallFuncWithObj>();
		func.actionWithCallBack(new CCallFuncWithObj.CallBack(callBack),_AnimationHolder);
		
		CSequence sq = _AnimationHolder.AddComponent<CSequence>();
		sq.actionWithActions(scale1,scale2,scale3,func);
		sq.runAction();
	}
	
	/// <summary>
	/// Runs as the last action of the sequence; it destroys the holder and clears the reference so
	/// the next press can animate.
	/// </summary>
	void callBack(GameObject obj)
	{
		if(_AnimationHolder)
		{
			Destroy(_AnimationHolder);
			_AnimationHolder = null;
		}
	}

	IEnumerator ButtonAction(int Buttontype) {
		// Waits 3 × 0.06 = 0.18 s so the screen change comes after the bounce.
		yield return new WaitForSeconds(3 * m_Ianimationdelay);
		if(Buttontype == 1) {
	
			// The timer's back handler runs before m_bupdateTimer is cleared, and the menu's touch
			// flag and coin text are set before the menu is shown.
			_gamePlayScript.GetComponent<PuzzleTimer>().onBackButtonClick();
			_gamePlayScript.GetComponent<PuzzleTimer>().m_bupdateTimer = false;
			_MenuScreen.GetComponent<MenuScript>().disableTouchFlag = false;
			_MenuScreen.GetComponent<MenuScript>().UpdateCoinCountText();
			_MenuScreen.SetActive(true);
			_PlayAreaTimerText.SetActive(false);
			_PlayAreaPrefab.SetActive(false);
			_PowerUpMenu.SetActive(false);
		}
	}
}
