/*
 * Runs one word-unscramble puzzle. Each puzzle holds four scrambled phrases laid out as rows of
 * letter tiles; the player drags tiles along a line to swap them, and the active row is checked
 * until all four are solved. setLevelData pulls four question strings from the XML manager,
 * shuffles each, and builds tile rows through QuestionBlockInitilaize and createChoiceBlock,
 * storing each row array in m_arrGameBlock. m_arrSelectionArray holds the indices of unsolved
 * rows, and its first entry picks the active row in m_arrQuestionBlock. Update drives the timed
 * work each frame: the start lock, the delayed completion popup, the coin count-up and drag swaps.
 * DeleteAfterLevelComplete and setDefaultBeforeNextPuzzle must run before the next rows are built,
 * so the shared arrays and counters start empty.
 */
using UnityEngine;
using System.Collections;
using System.Linq;

public class GamePlayManagerScript : MonoBehaviour {
	
	// Variables
	public int m_icoinToIncreaseOnPuzzle				= 10;
	public int m_iNoOfRowColumn							= 1;
	/// <summary>
	/// While true, Update adds one saved coin every fifth frame, with m_iCoinTimer counting those
	/// frames.
	/// </summary>
	public bool m_bCoinToIncrease						= false;
	public int m_iCoinTimer								= 0;
	/// <summary>
	/// Input lock. It is set during the start delay, the half-word reveal and completion, and
	/// cleared by enableTouchAfterTwoSec, the end of the start delay and the last fadeInLetters
	/// call.
	/// </summary>
	public bool m_bIsTouchDisabled						= true;
	/// <summary>
	/// Enlarged copy of the dragged tile, shown above it. SetSelectedFunction destroys any previous
	/// copy, so at most one exists.
	/// </summary>
	public GameObject m_OnTouchSelectedObj				= null;
	public GameObject mLevelCompletePopUp				= null;
	public GameObject mPuzzleCompletePopUp				= null;
	public GameObject QuestionBlock						= null;
	
	public PowerUpManager PowerUpScript					= null;
	public playAreaPFbScript _playAreaPFScript			= null;
	public XMLDataManager _XMLDataManager				= null;
	public stripAnimationManager _stripAnimScript		= null;
	
	/// <summary>
	/// Holds the row being filled while tiles are built. Afterwards it aliases the active entry of
	/// m_arrGameBlock.
	/// </summary>
	private GameObject[] m_arrQuestionBlock				= null;
	/// <summary>
	/// One GameObject[] per phrase, in creation order, so the list index equals the phrase index 0
	/// to 3.
	/// </summary>
	private ArrayList m_arrGameBlock					= null;
	/// <summary>
	/// Tiles of the active row that can still be moved, meaning those with m_bIsTextEnabled set.
	/// Reveals remove tiles from this list.
	/// </summary>
	private ArrayList m_arrCurrentSelectedItem			= null;
	private int m_iCurrentSeletedRow					= 0;
	/// <summary>
	/// Wrap width in characters for one line of tiles.
	/// </summary>
	private int m_iNoOfWordsInARow						= 13;
	/// <summary>
	/// Base spacing. The tile step is this plus 0.05, which is 0.38, and the swap distance is a
	/// quarter of it, 0.0825.
	/// </summary>
	private float x_DiffValue							= 0.33f;
	
	
	public bool m_bIsStartGame							= true;
	
	public int m_iTotalNoOfWords						= 0;
	
	public int m_iCurrentNoOfBlocksFilled				= 0;

	private bool m_bIsButtonTouchDisabled				= false;
	/// <summary>
	/// Exclusive end index of the words that fit on the current line, written by
	/// calculateStringLength. m_iLengthOfString is its running length.
	/// </summary>
	private int m_iStringsInARow						= 0;
	private int m_iLengthOfString						= 0;
	private float LevelCompleteTimer					= 1000.0f;

	/// <summary>
	/// Rows still unsolved. It starts at 4 and drops by one per solved row; at 0 the puzzle
	/// completes.
	/// </summary>
	private int m_iWrongAnswers							= 4;
	/// <summary>
	/// Next free slot in m_arrQuestionBlock while building. It spans every line of one phrase.
	/// </summary>
	private int QuestionArrayElementsCount				= 0;

	/// <summary>
	/// Counts frames, not seconds, for the start lock in Update.
	/// </summary>
	private float Timer									= 0.0f;
	/// <summary>
	/// Indices of unsolved rows, in order.
	/// </summary>
	private ArrayList m_arrSelectionArray				= null;
	/// <summary>
	/// Positions of letters placed by RevealHalfWord, used as the magic wand's path. It has room
	/// for 15.
	/// </summary>
	Vector3[] letterPosition							= new Vector3[15];
	/// <summary>
	/// X of the slot the dragged tile returns to. OnTouch moves it on each swap, and
	/// getSelectedIndexFinalPos reports it.
	/// </summary>
	private float SelectedObjFinalX						= 0.0f;
	/// <summary>
	/// Y of the drag line. Only tiles at exactly this local y can swap.
	/// </summary>
	private float SelectedObjLineY						= 0.0f;
	
	public GameObject PlaySoundEffect  					= null;
	public GameObject MagicWandObj 						= null;
	public MagicWandAnimationHandler MagicWandScript	= null;

	/// <summary>
	/// When 1, enableTouchAfterTwoSec unlocks input once one second has passed since startTime.
	/// </summary>
	public int enableDelayTouchFlag						= 0;
	public float startTime;
	//to show delay while going to pop up
	private bool delayPopUpFlag							= false;
	/// <summary>
	/// Time after which Update opens the completion popup; set 2.4 s after the last row is solved.
	/// </summary>
	private float delayPopUpTime						=0f;

	// Use this for this.instantiation
	public void Start () {
		// PlayerPrefs.GetInt returns 0 for a missing key, so a first run or a bad stored value
		// falls back to level 1.
		int levelNumber = PlayerPrefs.GetInt("LevelNumber");
		if(0 >= levelNumber )
		{
			PlayerPrefs.SetInt("LevelNumber",1);
		}
		PlayerPrefs.SetInt("LoadedXML" ,0);
		_XMLDataManager.InitializeXMLParsing();
	}
	
	/// <summary>
	/// Wipes saved progress back to level 1, puzzle 1 and no stars, and restarts PuzzleTimer. Tiles
	/// and counters are cleared before InitializeXMLParsing, so new rows build into empty arrays.
	/// </summary>
	public void resetGamePlay()
	{
		PlayerPrefs.SetInt("backButtonClicked",0);
		PlayerPrefs.SetInt("LevelNumber",1);
		PlayerPrefs.SetInt("PuzzleNumber",1);
		PlayerPrefs.SetInt("TotalNumberOfStars",0);
		PlayerPrefs.SetInt("3StarCount",0);
		PlayerPrefs.SetInt("4StarCount",0);
		PlayerPrefs.SetInt("5StarCount",0);
		PlayerPrefs.SetInt("6StarCount",0);
		PlayerPrefs.SetInt("7StarCount",0);
		_playAreaPFScript.setLevelNumberText();
		this.GetComponent<PuzzleTimer>().Start();
		int levelNumber = PlayerPrefs.GetInt("LevelNumber");
		if(0 >= levelNumber )
		{
			PlayerPrefs.SetInt("LevelNumber",1);
		}
		PlayerPrefs.SetInt("LoadedXML" ,0);
		setDefaultBeforeNextPuzzle();
		DeleteAfterLevelComplete();
		_XMLDataManager.InitializeXMLParsing();
	}
	
	/// <summary>
	/// Polled every frame from Update. Once it unlocks, it clears its flag so the screenshot is
	/// taken only once.
	/// </summary>
	public void enableTouchAfterTwoSec()
	{
		if (enableDelayTouchFlag == 1) {
			if(startTime + 1.0f <= Time.time)
			{
				m_bIsTouchDisabled = false;
				enableDelayTouchFlag = 0;
				StartCoroutine(captureScreenShot());
			}	
		}
		
	}
	
    
	// Update is called once per frame
	void Update () {
		enableTouchAfterTwoSec();
		// Start lock after each reset. For 90 frames (about 1.5 s at 60 fps) input stays locked,
		// and the early return also skips the popup, coin and drag handling.
		if(!m_bIsStartGame){
			
			Timer++;
			m_bIsTouchDisabled = true;
			if( 90.0f == Timer ) {
				m_bIsTouchDisabled = false;
				m_bIsStartGame = true;
				Timer = 0.0f;	
				StartCoroutine(captureScreenShot());
			}
			return;
		}
		// Opens the popup scheduled by OnLevelCompleteCheck once its time arrives, then clears the
		// flag so it opens only once.
		if(delayPopUpFlag == true)
		{
			if(delayPopUpTime <= Time.time) 
			{
					
				onLevelCompletePopUp();
				delayPopUpFlag = false;
			}
		}
		
		if(m_bCoinToIncrease == true)
		{
			m_iCoinTimer++;
			// One coin every five frames, so a budget of 10 takes about 50 frames. The visible
			// popup's coin text is refreshed on each step.
			if(m_iCoinTimer >= 5)
			{
				if(m_icoinToIncreaseOnPuzzle > 0)
				{
					int iTotalCoins = PlayerPrefs.GetInt("TotalAvaliableCoin");
					iTotalCoins++;
					PlayerPrefs.SetInt("TotalAvaliableCoin",iTotalCoins);
					
					if(mPuzzleCompletePopUp.activeSelf) {
						mPuzzleCompletePopUp.GetComponent<puzzleCompleteScreenScript>().UpdateCoinCountText();
					}
					else if (mLevelCompletePopUp.activeSelf) {
						mLevelCompletePopUp.GetComponent<levelCompleteScreenScript>().UpdateCoinCountText();
					}
					
					m_iCoinTimer = 0;
					m_icoinToIncreaseOnPuzzle--;
				}
				else
				{
					m_iCoinTimer = 0;
					m_bCoinToIncrease = false;
				}
			}
		}
		loadPicAndNameAfterDelay();
		// Drag swaps are checked only while TouchHandler reports a held letter.
		if(gameObject.GetComponent<TouchHandler>().m_bIsLetterSelected){
			OnTouch();
		}
	}
	
	/// <summary>
	/// Gives the tiles a checkerboard. Odd rows (the first, third and so on) use Text2/Text1 and
	/// even rows use Text4/Text3, alternating within the row and starting with the first of each
	/// pair. For example, row 0 reads Text2, Text1, Text2. m_iImgSetted records the choice 1 to 4
	/// so the drag copy can match it.
	/// </summary>
	public void SetTexturesForLetterBlock()
	{
		int material = 1;
		Texture texture;
		for(int i = 0; i <= m_arrGameBlock.Count -1 ; i++) {
			GameObject[] gameArray = m_arrGameBlock[i] as GameObject[];
			int count = 1;
		
			foreach(GameObject objwork in gameArray) {
				if(material % 2 == 1){
					if(count % 2 == 0){
						texture = Resources.Load("Game/PlayScreen/Text1") as Texture;
						objwork.GetComponent<QuestionScript>().m_iImgSetted = 1;
					}
					else{
						texture = Resources.Load("Game/PlayScreen/Text2") as Texture;
						objwork.GetComponent<QuestionScript>().m_iImgSetted = 2;
					}
					count++;
				}
				else{
					if(count % 2 == 0){
						texture = Resources.Load("Game/PlayScreen/Text3") as Texture;
						objwork.GetComponent<QuestionScript>().m_iImgSetted = 3;
					}
					else{
						texture = Resources.Load("Game/PlayScreen/Text4") as Texture;
						objwork.GetComponent<QuestionScript>().m_iImgSetted = 4;
					}
					count++;
				}
				
				objwork.GetComponent<MeshRenderer>().material.mainTexture = texture;
			}
			material++;
		}
	}
	
	/// <summary>
	/// Staggers the tiles' scale-in by row: row i starts at 0.35 + 0.3·i seconds. A row whose tiles
	/// all pass CheckIsCorrectWord also gets the solved base image.
	/// </summary>
	public void activateLetterScaleUp(){
		if(null == m_arrGameBlock)
			return;
		
		SetTexturesForLetterBlock();
		float delayTime = 0.35f;
		for(int i = 0; i <= m_arrGameBlock.Count -1 ; i++) {
			GameObject[] gameArray = m_arrGameBlock[i] as GameObject[];
			
			// Counts down once per correct tile; 0 means the whole row is already solved.
			int length = gameArray.Length;
			foreach(GameObject objwork in gameArray) {
				if(objwork.GetComponent<QuestionScript>().CheckIsCorrectWord())
				{
					length--;
				}
				
				objwork.GetComponent<QuestionScript>().scaleUPStartFlag = true;
				objwork.GetComponent<QuestionScript>().scaleUPStartTime = Time.time + delayTime;
			}
			
			if(length <= 0)
			{
				foreach(GameObject objwork in gameArray) {
					objwork.GetComponent<QuestionScript>().ChangeBaseImageOnWordFind();
				}
			}
			
			delayTime += 0.3f; 
		}
		
	}
	
	/// <summary>
	/// Scales tiles out in reverse row order. The last row starts at 1.0 s and each earlier row 0.3
	/// s later.
	/// </summary>
	public void activateLetterScaleDown(){
		float delayTime = 1.0f;
		for(int i = m_arrGameBlock.Count -1; i >= 0 ; i--) {
			GameObject[] gameArray = m_arrGameBlock[i] as GameObject[];
			foreach(GameObject objwork in gameArray) {
				objwork.GetComponent<QuestionScript>().scaleDOWNStartFlag = true;
				objwork.GetComponent<QuestionScript>().scaleDOWNStartTime = Time.time + delayTime;
			}
			
			delayTime += 0.3f; 
		}
		
	}
	
	
	public void setLevelData()
	{
		m_iWrongAnswers = 4;  //resets the wrong answers
		m_iNoOfRowColumn = _XMLDataManager.getType();
		
		// The list must be empty here, since DeleteAfterLevelComplete nulls it, because its first
		// entry picks the active row.
		if(null == m_arrSelectionArray) {
			m_arrSelectionArray = new ArrayList();
		}
		
		// Each phrase adds its index 0 to 3 to the unsolved list and builds one row, so the row
		// index matches the phrase index.
		for(int count=0; count < 4 ; count++){
			m_arrSelectionArray.Add(count);
			string original = _XMLDataManager.getQuestionString(count);
			string shuffled = FinalShuffledString(original);
			QuestionBlockInitilaize(original,shuffled);
		}
		
		m_iCurrentSeletedRow = 0;
		_playAreaPFScript.ChangePlayAreaImage();
		// Makes the first unsolved row, row 0, active.
		InitializeQuestionArray();
	}
	
	/// <summary>
	/// Shuffles each '-'- or '_'-separated part on its own, so the separators keep their
	/// positions. For example, "ab-cd_ef" can become "ba-dc_fe".
	/// </summary>
	private string FinalShuffledString (string original)
	{
		string[] words = original.Split('-');
		string result = string.Empty;
		int itr = 0;
		while(itr < words.Length){
			string ss = words[itr++];
			result += string.Join("_", System.Array.ConvertAll(ss.Split('_'), shuffle));
			if(itr == words.Length) {
				continue;
			}
			result += '-';
		}
		return result;
	}
	
	/// <summary>
	/// Draws letters at random without replacement. If the result equals the input, it retries so
	/// the player never gets an already solved word, unless all its letters are the same.
	/// </summary>
	private string shuffle(string original){
		// The loop condition reads the list's Count and never moves itr. It ends because each pass
		// removes one letter.
		char[] ssStr = original.ToCharArray();
		string retVal = string.Empty;
		ArrayList letterList = new ArrayList();
		foreach (char wordletter in ssStr) {
			char c = wordletter;
			letterList.Add(c);
		}
		
		int itr = 0;
		while(itr < letterList.Count) {
			int index = Random.Range (0, letterList.Count);
			retVal += string.Empty + letterList[index];
			letterList.RemoveAt(index);
		}
		letterList.Clear();
		// Retries only with at least two distinct letters. A word like "aa" always shuffles back
		// to itself and would otherwise recurse forever.
		if(retVal == original && original.Distinct().Count() > 1)
			return shuffle(original);
		return retVal;
	}
	
	public void QuestionBlockInitilaize(string QuestionString, string ShuffledString) {
		// Tile count is the length minus underscores and dashes. For example, "ab_cd-e" has 7
		// characters, 1 underscore and 1 dash, giving 5 tiles.
		string[] stringArray = QuestionString.Split('_');
		m_iTotalNoOfWords = QuestionString.Length-(stringArray.Length-1);
		string[] minusArray = QuestionString.Split('-');
		m_iTotalNoOfWords = m_iTotalNoOfWords - (minusArray.Length-1);

		if(null == m_arrQuestionBlock) {
			QuestionArrayElementsCount = 0;
			m_arrQuestionBlock = new GameObject[m_iTotalNoOfWords];
		}
		
		if(null == m_arrGameBlock) {
			m_arrGameBlock = new ArrayList();
		}

		string newStr = string.Empty;
		int rowNumber = 0;

		if(stringArray.Length > 1){
			// Multi-word phrases longer than 13 characters are split into lines, each built by its
			// own createChoiceBlock call. Underscores become spaces in the line text.
			if(QuestionString.Length > m_iNoOfWordsInARow){
				for(int i=0; i < stringArray.Length; i++) {
					newStr = stringArray[i];
					m_iLengthOfString = 0;
					calculateStringLength(i,stringArray);	
					for(i++;i<m_iStringsInARow;i++){
						newStr += " ";
						newStr += stringArray[i];
					}
					createChoiceBlock(newStr ,rowNumber ,false,ShuffledString);
					// Drops this line and its separator from the shuffled text. The shuffle keeps
					// separator positions, so the next line's scrambled letters start at index 0.
					ShuffledString = ShuffledString.Substring(Mathf.Min(newStr.Length + 1, ShuffledString.Length));
					rowNumber++;
					// The inner loop leaves i at m_iStringsInARow, or one past a lone word.
					// Stepping back lets the outer increment land on the first word that did not
					// fit.
					i--;
				}
			}
			else{	
				newStr = stringArray[0];
				for(int i=1; i < stringArray.Length; i++) {
					newStr += " ";
					newStr += stringArray[i];
				}
				createChoiceBlock(newStr ,rowNumber ,true,ShuffledString);
			}	
		}
		else{
			createChoiceBlock(QuestionString ,rowNumber ,true,ShuffledString);
		}
		// Stores the finished row. Nulling the field forces a fresh array for the next phrase.
		m_arrGameBlock.Add(m_arrQuestionBlock);
		m_arrQuestionBlock = null;
	}
	
	/// <summary>
	/// Recursively adds each word's length plus one for its space while the total stays under 13.
	/// It stores in m_iStringsInARow the index of the first word that does not fit, or the array
	/// length. The caller must reset m_iLengthOfString to 0 first. A word of 13 or more characters
	/// ends the line at itself, so it sits alone.
	/// </summary>
	public void calculateStringLength(int currentArray,string[] stringArray){
		if(currentArray >= stringArray.Length){	
			m_iStringsInARow = currentArray;
			return ;
		}
		m_iLengthOfString = m_iLengthOfString + stringArray[currentArray].Length;
		if(m_iLengthOfString < m_iNoOfWordsInARow && currentArray < stringArray.Length){
			m_iLengthOfString++;
			calculateStringLength(currentArray = currentArray + 1 ,stringArray);
		}
		else{
			m_iStringsInARow = currentArray;
		}
	}
	
	public void createChoiceBlock(string WordForLine,int RowNo,bool isSingleLine, string ShuffledString){
		float x_Mid     = 0.0f;
		float y_Mid     = -0.87f;
		if(isSingleLine){
			y_Mid = -0.87f;
		}
		
		// Each earlier phrase moves this one down by 0.5 (0.33 + 0.17).
		y_Mid -= (x_DiffValue+0.17f) * (m_arrGameBlock.Count); 
		
		float x_diff    = x_DiffValue + 0.05f;
		// Centers the line on x = 0. Four letters start at -0.38·2 + 0.19 = -0.57, giving -0.57,
		// -0.19, 0.19 and 0.57. Three letters give -0.38, 0 and 0.38.
		if(WordForLine.Length %2 == 0){
			x_Mid   = 0.0f - x_diff * (WordForLine.Length/2) + (x_diff/2);
		}
		else{
			x_Mid   = 0.0f - x_diff* (WordForLine.Length/2);
		}
		// Later lines of the same phrase sit one tile step, 0.38, lower.
		y_Mid    -= x_diff*RowNo;
		
		Vector3 vPos;
		int RowPos = 0;
		for(int i = 0;i < WordForLine.Length;i++){
			// A dash keeps its horizontal gap, since x follows i, but gets no tile and does not
			// advance RowPos.
			if(string.Compare("-",WordForLine.Substring(i,1)) == 0){
				vPos = new Vector3(x_Mid+( x_diff*i),y_Mid,0.0f);
				continue;
			}
			// A space gets no tile but advances RowPos, so the slot numbers count it.
			if(string.Compare(" ",WordForLine.Substring(i,1)) == 0){
				vPos = new Vector3(x_Mid+( x_diff*RowPos),y_Mid,0.0f);
				RowPos++;
				if( 0 == (RowPos % m_iNoOfWordsInARow) && 0 != RowPos ){
					RowPos = 0;
					y_Mid -= x_diff;
				}
				continue;
			}
			// Tiles go into the row array in creation order. SetFinalPositions relies on this
			// order.
			GameObject tempObj = Instantiate(QuestionBlock) as GameObject;
			m_arrQuestionBlock[QuestionArrayElementsCount++] = tempObj;
			
			vPos = new Vector3(x_Mid+( x_diff*i),y_Mid,0.0f);
			QuestionScript tempScript = tempObj.GetComponent<QuestionScript>();
			// The tile shows the scrambled letter at the same index. RowPos becomes its starting
			// position index, and createChoiceBlock resets it to 0 and moves y down every 13
			// slots.
			tempScript.InitialiseData(gameObject,ShuffledString.Substring(i,1),vPos,RowPos);
			RowPos++;
			if( 0 == (RowPos % m_iNoOfWordsInARow) && 0 != RowPos ){
				RowPos = 0;
				y_Mid -= x_diff;
			}
			
		}
		SetFinalPositions(WordForLine, ShuffledString);
	}
	
	/// <summary>
	/// Records the solved slot index for each tile of the line just laid out. Dashes are not
	/// counted. A letter that appears more than once adds every matching slot to each tile that
	/// has it, so any of them counts as correct.
	/// </summary>
	private void SetFinalPositions(string QuestionString, string ShuffledString)
	{
		int counter = 0;
		// This line's tiles are the last N created, where N is the letter count without dashes and
		// spaces.
		int firstTile = QuestionArrayElementsCount - QuestionString.Replace("-", string.Empty).Replace(" ", string.Empty).Length;
		for(int i = 0;i < QuestionString.Length;i++){
			// counter skips dashes but counts spaces, matching how createChoiceBlock numbers
			// RowPos. For "aba", both a tiles get slots 0 and 2 and the b tile gets slot 1.
			if(string.Compare("-",QuestionString.Substring(i,1)) == 0){
				continue;
			}
			for (int j = firstTile; j < QuestionArrayElementsCount ; j++)
			{
				string str3d = m_arrQuestionBlock[j].GetComponent<QuestionScript>()._3DText.text;
				if(QuestionString.Substring(i,1) == str3d) 
				{
					m_arrQuestionBlock[j].GetComponent<QuestionScript>().SetFinalPositonsForEachWord(counter);
				}
			}
			counter++;
		}
	}
	
	
	//checks if the user completed the level
	void OnLevelCompleteCheck(){
		// Locks input, starts the tiles' scale-out and the strip exit animation, and leaves the
		// popup to Update 2.4 s later.
		bool isLevelComplete = true;
		if(isLevelComplete){
			m_bIsTouchDisabled = true;
			LevelCompleteTimer = 0;
			delayPopUpFlag= true;
			delayPopUpTime = Time.time + 2.4f;
			activateLetterScaleDown();
			_stripAnimScript.ExitAnimStartFlag = true;
		}
		else{	
			m_bIsButtonTouchDisabled = true;
			m_bIsTouchDisabled = false;	
		}
	}
	
	public void SkipLevelButtonClick(){
		
		// Spends one saved skip; the count is not checked here. With no puzzles left in the level
		// it shows the level popup; otherwise it advances the puzzle number and loads the next
		// one.
		int SkipWordCount= PlayerPrefs.GetInt("SkipWordCount");
		SkipWordCount--;
		PlayerPrefs.SetInt("SkipWordCount",SkipWordCount);
		if(_XMLDataManager.m_iTotalPuzzleCount == 0)
		{
			onLevelCompletePopUp();
			
		}
		else 
		{
			ChangePuzzleNumberOnLevelComplete();
			OnNextLevelClick(false);
			
		}
		//delete the question obj if present
		DeleteSelectedObj();
		// onLevelCompletePopUp sets the coin budget to 10. Zeroing it afterward means a skip
		// awards no coins, and Update ends the count-up on its next fifth frame.
		m_icoinToIncreaseOnPuzzle = 0;
	}
	
	/// <summary>
	/// Ignored while input is locked. true reveals one letter and false reveals half the row, each
	/// spending a saved count under its own key.
	/// </summary>
	public void OnRevealBtnClick(bool isRevealButton){
		if(m_bIsTouchDisabled)
			return;
		
		if(isRevealButton){
			int revealCount = PlayerPrefs.GetInt("RevealWordCount");
			revealCount--;
			PlayerPrefs.SetInt("RevealWordCount",revealCount);
		}
		else {
			int revealCount = PlayerPrefs.GetInt("RevealHalfWordCount");
			revealCount--;
			PlayerPrefs.SetInt("RevealHalfWordCount",revealCount);
		}
		ResetInOriginalPosition(isRevealButton);
		
	}
	
	public void OnDeleteWordsClick(){
		if(m_bIsTouchDisabled || m_bIsButtonTouchDisabled)
			return;
	}

	
	public void DataFromXML(int star,string firstWord,string secondWord,string ThirdWord,string fourthWord){
		_XMLDataManager.DataFromXML(star,firstWord,secondWord,ThirdWord,fourthWord);
	}
	
	
	/// <summary>
	/// Destroys every tile of every row. It walks backward so Remove does not shift entries not yet
	/// visited. Nulling the lists lets setLevelData and QuestionBlockInitilaize recreate them.
	/// </summary>
	private void DeleteAfterLevelComplete(){
		if(m_arrGameBlock != null) {
			for(int i = m_arrGameBlock.Count -1; i >= 0 ; i--) {
				GameObject[] gameArray = m_arrGameBlock[i] as GameObject[];
				foreach(GameObject objwork in gameArray) {
					Destroy(objwork);
				}
				m_arrGameBlock.Remove(gameArray);
				gameArray = null;
			}	
		}
		if(m_arrCurrentSelectedItem != null) {
			m_arrCurrentSelectedItem.RemoveRange(0,m_arrCurrentSelectedItem.Count);
			m_arrCurrentSelectedItem = null;
		}
		
		if(null != m_arrSelectionArray) {
			m_arrSelectionArray.RemoveRange(0,m_arrSelectionArray.Count);
			m_arrSelectionArray = null;
		}
		
		m_arrQuestionBlock = null;

		m_arrCurrentSelectedItem = null;
		m_arrGameBlock = null;
		m_iWrongAnswers = 4;
	}
	
	void setDefaultBeforeNextPuzzle(){
		m_iTotalNoOfWords = 0;
		m_iCurrentNoOfBlocksFilled = 0;
		m_iStringsInARow = 0;
		m_iLengthOfString = 0;
		QuestionArrayElementsCount = 0;
		
		m_bIsButtonTouchDisabled  = false;
		// Clearing this starts Update's 90-frame start lock.
		m_bIsStartGame = false;
	}
	
	
	public void onLevelCompletePopUp(){
		
		PlaySoundEffect.GetComponent<PlaySoundEffectScr>().PlaySoundClip(2);
		// Starts a count-up of 10 coins and clears the tiles before showing a popup.
		m_bCoinToIncrease = true;
		m_icoinToIncreaseOnPuzzle = 10;
		PowerUpScript.ChangeActiveOfPrefab(false);
		m_bIsTouchDisabled = true;
		DeleteAfterLevelComplete();
		string FBsuccessFail = PlayerPrefs.GetString("FBSinginSuccessOrFailed");
		// A puzzle count of 0 means the level is finished and shows the level popup; otherwise the
		// puzzle popup is shown. Sign-in states are read as the saved string "SUCCESS".
		if(_XMLDataManager.m_iTotalPuzzleCount == 0)
		 {
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty, null);
			gameObject.GetComponent<PuzzleTimer>().LevelCompleted(PlayerPrefs.GetInt("LevelNumber"));
			string googlePlaySigninSuccessFail = PlayerPrefs.GetString("signinSuccessofFailed");	
			
			mLevelCompletePopUp.GetComponent<levelCompleteScreenScript>().UpdateCoinCountText();
			if( googlePlaySigninSuccessFail == "SUCCESS")
			{	
				// Leaderboard pictures load 2 s later through loadPicAndNameAfterDelay.
				startLoadingPicFlag = 1;
				delayStartTime = Time.time + 2.0f;
				mLevelCompletePopUp.GetComponent<levelCompleteScreenScript>().manageNumOfPic(0);
				mLevelCompletePopUp.GetComponent<levelCompleteScreenScript>().AskToLogInScript.guiText.text = "Loading Leaderboard";
			}
			else
			{
				mLevelCompletePopUp.GetComponent<levelCompleteScreenScript>().connectedToGooglePlay = false;
				mLevelCompletePopUp.GetComponent<levelCompleteScreenScript>().manageNumOfPic(0);
				mLevelCompletePopUp.GetComponent<levelCompleteScreenScript>().AskToLogInScript.guiText.text = "Login to Google Play for Leaderboard";
				
			}
			if( FBsuccessFail == "SUCCESS")
			{
				mLevelCompletePopUp.GetComponent<levelCompleteScreenScript>().connectedToFB = true;
			}
			else
			{
				mLevelCompletePopUp.GetComponent<levelCompleteScreenScript>().connectedToFB = false;
			}
			mLevelCompletePopUp.GetComponent<levelCompleteScreenScript>().manageFbButton();
			mLevelCompletePopUp.SetActive(true);
			mLevelCompletePopUp.GetComponent<levelCompleteScreenScript>().setTimeAndLevelNum(GlobalVariables.LEVELCOMPLETED);
		}	
		else 
		{
			if( FBsuccessFail == "SUCCESS")
			{
				mPuzzleCompletePopUp.GetComponent<puzzleCompleteScreenScript>().connectedToFB = true;
			}
			else
			{
				mPuzzleCompletePopUp.GetComponent<puzzleCompleteScreenScript>().connectedToFB = false;
			}
			mPuzzleCompletePopUp.GetComponent<puzzleCompleteScreenScript>().UpdateCoinCountText();
			mPuzzleCompletePopUp.GetComponent<puzzleCompleteScreenScript>().manageFbButton();
			mPuzzleCompletePopUp.SetActive(true);
			mPuzzleCompletePopUp.GetComponent<puzzleCompleteScreenScript>().settextureandcoin(10);	
		}
	}
	
	public int startLoadingPicFlag 	= 0;
	private float delayStartTime			= 0f;
	private int letterCount              = 0;
	
	/// <summary>
	/// While input is locked, a fresh URL update from PuzzleTimer also starts loading. The popup
	/// reads as many entries of each list as there are pictures to show, up to five.
	/// </summary>
	void loadPicAndNameAfterDelay()
	{
		if(m_bIsTouchDisabled)
		{
			if (gameObject.GetComponent<PuzzleTimer>().isURLUpdated)
			{
				startLoadingPicFlag =1;
			}
		}

		// Since delayStartTime is usually in the past, a URL update sets the flag and loads in the
		// same frame.
		if(startLoadingPicFlag ==1 && delayStartTime < Time.time)
		{
			mLevelCompletePopUp.GetComponent<levelCompleteScreenScript>().AskToLogInScript.guiText.text = string.Empty;
			int urlIndex = gameObject.GetComponent<PuzzleTimer>().photoUrlIndex;
			mLevelCompletePopUp.GetComponent<levelCompleteScreenScript>().connectedToGooglePlay = true;
			mLevelCompletePopUp.GetComponent<levelCompleteScreenScript>().manageNumOfPic(urlIndex);
			mLevelCompletePopUp.GetComponent<levelCompleteScreenScript>().loadPic(gameObject.GetComponent<PuzzleTimer>().photoUrlList);
			mLevelCompletePopUp.GetComponent<levelCompleteScreenScript>().managePlyrName(gameObject.GetComponent<PuzzleTimer>().plyrNamelList);
			// Clearing both flags loads each update only once.
			startLoadingPicFlag = 0;
			gameObject.GetComponent<PuzzleTimer>().isURLUpdated = false;
		}
	}
	
	/// <summary>
	/// Advances the saved puzzle number and increments the saved tally for the current puzzle's
	/// star value. Values outside 3 to 7 only advance the puzzle.
	/// </summary>
	public void ChangePuzzleNumberOnLevelComplete() {		
		int val = PlayerPrefs.GetInt("PuzzleNumber");
		val+= 1;
		switch (_XMLDataManager.m_iCurrentStarValue) {
		case 3:
			int starCount = PlayerPrefs.GetInt("3StarCount");
			starCount++;
			PlayerPrefs.SetInt("3StarCount",starCount);
			break;
		case 4:
			starCount = PlayerPrefs.GetInt("4StarCount");
			starCount++;
			PlayerPrefs.SetInt("4StarCount",starCount);
			break;
		case 5:
			starCount = PlayerPrefs.GetInt("5StarCount");
			starCount++;
			PlayerPrefs.SetInt("5StarCount",starCount);
			break;
		case 6:
			starCount = PlayerPrefs.GetInt("6StarCount");
			starCount++;
			PlayerPrefs.SetInt("6StarCount",starCount);
			break;
		case 7:
			starCount = PlayerPrefs.GetInt("7StarCount");
			starCount++;
			PlayerPrefs.SetInt("7StarCount",starCount);
			break;
		default:
			break;
		}
		PlayerPrefs.SetInt("PuzzleNumber",val);
	}
	
	/// <summary>
	/// Clears tiles and counters before asking the XML manager to load, so the new rows build into
	/// empty arrays.
	/// </summary>
	public void OnNextLevelClick(bool isSkipButton){
		DeleteAfterLevelComplete();
		setDefaultBeforeNextPuzzle();
		_XMLDataManager.OnLevelSelect(isSkipButton);
		_playAreaPFScript.setLevelNumberText();
	}
	
	/// <summary>
	/// A finished level restarts at puzzle 1 and takes (total − 1) from each saved star tally,
	/// floored at 0. For example, a 3StarCount of 5 with m_iTotal3Star of 3 becomes 3. Otherwise
	/// only the XML manager's total for the current star value rises.
	/// </summary>
	public void onRestartButtonClick(bool isLevelCompleted){
		 	
		_XMLDataManager.m_iTotalPuzzleCount++;
		setDefaultBeforeNextPuzzle();
		_playAreaPFScript.ISActive(true);
		if(isLevelCompleted) {
			_XMLDataManager.m_iTotalPuzzleCount = 0;
			_XMLDataManager.ResetStarDatas(true);
			PlayerPrefs.SetInt("PuzzleNumber",1);
			int star3Count = PlayerPrefs.GetInt("3StarCount");
			int star4Count = PlayerPrefs.GetInt("4StarCount");
			int star5Count = PlayerPrefs.GetInt("5StarCount");
			int star6Count = PlayerPrefs.GetInt("6StarCount");
			int star7Count = PlayerPrefs.GetInt("7StarCount");
			star3Count -= (_XMLDataManager.m_iTotal3Star-1);
			star4Count -= (_XMLDataManager.m_iTotal4Star-1);
			star5Count -= (_XMLDataManager.m_iTotal5Star-1);
			star6Count -= (_XMLDataManager.m_iTotal6Star-1);
			star7Count -= (_XMLDataManager.m_iTotal7Star-1);
			if(star3Count <= 0)
			{
				star3Count = 0;
			}
			if(star4Count <= 0)
			{
				star4Count = 0;
			}
			if(star5Count <= 0)
			{
				star5Count = 0;
			}
			if(star6Count <= 0)
			{
				star6Count = 0;
			}
			if(star7Count <= 0)
			{
				star7Count = 0;
			}
			PlayerPrefs.SetInt("3StarCount",star3Count);
			PlayerPrefs.SetInt("4StarCount",star4Count);
			PlayerPrefs.SetInt("5StarCount",star5Count);
			PlayerPrefs.SetInt("6StarCount",star6Count);
			PlayerPrefs.SetInt("7StarCount",star7Count);
		}	
		else
		{
			switch (_XMLDataManager.m_iCurrentStarValue) {
			case 3:
				_XMLDataManager.m_iTotal3Star++;
				break;
			case 4:
				_XMLDataManager.m_iTotal4Star++;
				break;
			case 5:
				_XMLDataManager.m_iTotal5Star++;
				break;
			case 6:
				_XMLDataManager.m_iTotal6Star++;
				break;
			case 7:
				_XMLDataManager.m_iTotal7Star++;
				break;
			default:
				break;
			}
		}
		_XMLDataManager.OnLevelSelect(false);
		_playAreaPFScript.setLevelNumberText();
	}
	
	public void levelDataFromXML(int starneededfornextlevel,int threestarlevel,int fourstarlevel,int fivestarlevel,int sixstarlevel,int sevenstarlevel,int TotalPuzzles,int block9Count,int block36Count){
			_XMLDataManager.LevelDataFromXML(starneededfornextlevel,threestarlevel,fourstarlevel,fivestarlevel,sixstarlevel,sevenstarlevel,TotalPuzzles,block9Count,block36Count);
	}
	
	//Guitext data from xml
	public void guiContentDatafromXML(string backname,string levelname,string mainname,string subname) {
		_playAreaPFScript.assignString(levelname,mainname);
	}
	
	/// <summary>
	/// Returns PuzzleTimer's formatted time text.
	/// </summary>
	public string TimeForLevel() {
		return gameObject.GetComponent<PuzzleTimer>().m_stextTime;
	}
	
	/// <summary>
	/// Called every frame while a letter is held. When the dragged tile comes within a quarter
	/// spacing (0.0825) of another enabled tile on its line, that tile jumps to the dragged tile's
	/// last slot and the two swap their position indices. Only one swap happens per call.
	/// </summary>
	public void OnTouch(){
		GameObject selectedGameObj = gameObject.GetComponent<TouchHandler>().getSelectedGameObject();
		Vector3 selectedGameObjPos = selectedGameObj.transform.localPosition;
		int currSelObjPos = selectedGameObj.GetComponent<QuestionScript>().m_iCurrentPosition;
		foreach(GameObject objArray in m_arrQuestionBlock)
		{
			// Skips the dragged tile itself, tiles locked by a reveal, and tiles not exactly on
			// the drag line.
			if(objArray == selectedGameObj || !objArray.GetComponent<QuestionScript>().m_bIsTextEnabled || objArray.transform.localPosition.y != SelectedObjLineY) 
				continue;
			Vector3 objArrayPos = objArray.transform.localPosition;
			int arrayObjPos = objArray.GetComponent<QuestionScript>().m_iCurrentPosition;
			float xvalue = (selectedGameObjPos.x - objArrayPos.x);
			if(Mathf.Abs(xvalue) < (x_DiffValue / 4.0f )){
				PlaySoundEffect.GetComponent<PlaySoundEffectScr>().PlaySoundClip(1);
				objArray.transform.position = new Vector3(SelectedObjFinalX,objArrayPos.y,objArrayPos.z);
				objArray.GetComponent<QuestionScript>().m_iCurrentPosition = currSelObjPos;
				// The dragged tile's home becomes the swapped tile's old x, and the two exchange
				// slot indices.
				SelectedObjFinalX = objArrayPos.x;
				selectedGameObj.GetComponent<QuestionScript>().m_iCurrentPosition = arrayObjPos;
				return;
			}
		}
		return;
	}
	
	public float getSelectedIndexFinalPos(){
		return SelectedObjFinalX;
	}
   
	/// <summary>
	/// Creates the drag copy and records the home x and line y. It then makes the row holding
	/// SelectedObj active and rebuilds its movable-tile list. If no row holds it,
	/// m_arrQuestionBlock stays null and CheckForCorrectWord returns early.
	/// </summary>
	public void setSelectedIndexInitialPos(float Pos,GameObject SelectedObj){
		SetSelectedFunction();
		SelectedObjFinalX = Pos;
		SelectedObjLineY = SelectedObj.transform.localPosition.y;
		for(int i = 0;i <  m_arrGameBlock.Count;i++)
		{
			m_arrQuestionBlock =   m_arrGameBlock[i] as GameObject[];
			foreach(GameObject objwork in m_arrQuestionBlock)
			{
				if(objwork ==  SelectedObj)
				{
					m_iCurrentSeletedRow = i;
					AddCurrentArrayToArrayList();
					return;
				}
				
			}
			m_arrQuestionBlock = null;
		}
		return;
	}
	
	void AddCurrentArrayToArrayList()
	{
		// Rebuilt from scratch on each call, keeping only tiles still enabled.
		if(m_arrCurrentSelectedItem != null)
		{
			m_arrCurrentSelectedItem.RemoveRange(0,m_arrCurrentSelectedItem.Count);
			m_arrCurrentSelectedItem = null;
		}
		
		if(null == m_arrCurrentSelectedItem)
		{
			m_arrCurrentSelectedItem = new ArrayList();		
		}
		
		foreach(GameObject objwork in m_arrQuestionBlock){
			
			if(objwork.GetComponent<QuestionScript>().m_bIsTextEnabled){
				m_arrCurrentSelectedItem.Add(objwork);
			}
		}

	}
	
	
	public void CheckForCorrectWord(){
		
		bool isCorrect= false;
		
		if(null == m_arrQuestionBlock) {
			return;
		}
		
		// Removes the drag copy. Then the first tile not in a correct slot ends the check with the
		// row unsolved.
		DeleteSelectedObj();
		foreach(GameObject objwork in m_arrQuestionBlock){
			//check if each of thhe word block has the word and set the final position to none if the final position is wrong
			isCorrect = objwork.GetComponent<QuestionScript>().CheckIsCorrectWord();
			if(isCorrect == false){
				Debug.ClearDeveloperConsole();
				return;
			}
		}
		//this portion of code gets executed if the answer is correct
		foreach(GameObject objwork in m_arrQuestionBlock){
			objwork.GetComponent<QuestionScript>().ChangeBaseImageOnWordFind();
		}
		ChangeColorOfImages();
		m_iWrongAnswers --;
		// ArrayList.Remove compares by value, so the boxed row index is found and removed.
		m_arrSelectionArray.Remove(m_iCurrentSeletedRow);
		if(m_iWrongAnswers <= 0)
		{
			OnLevelCompleteCheck();		
		}
		else
		{
			// Moves on to the next unsolved row.
			InitializeQuestionArray();
		}
	}
	
	public void ChangeColorOfImages(){
		
		// Drops the movable list; InitializeQuestionArray builds a new one for the next row.
		m_arrCurrentSelectedItem.RemoveRange(0,m_arrCurrentSelectedItem.Count);
		m_arrCurrentSelectedItem = null;
		
		for(int i = 0; i < m_arrQuestionBlock.Length; i++){
			m_arrQuestionBlock[i].GetComponent<QuestionScript>().ChangeColorOfBase();
		}
	}
	
	void ResetInOriginalPosition(bool isRevealLetter){
		
		//for revealing a letter
		if(isRevealLetter)
		{
			// Picks a random movable tile and tries its target slots in order. It swaps places
			// with the movable tile on the same line that sits in the first matching slot. The
			// revealed tile is then locked and dropped from the movable list, while the tile it
			// displaced can still move.
			int randomIndex = Random.Range(0, m_arrCurrentSelectedItem.Count);
			GameObject tempGameObj = m_arrCurrentSelectedItem[randomIndex] as GameObject;
			QuestionScript tempScript =  tempGameObj.GetComponent<QuestionScript>();
			//check where it should be 
			int startPos = tempScript.m_iCurrentPosition;
			ArrayList array = tempScript.m_arrFinalPos;
			Vector3 startVect = tempGameObj.transform.localPosition;
			GameObject endGameObj = null;
			QuestionScript endScript =  null;
			bool found = false;
			
			for(int j = 0 ; j < array.Count ; j++){
				for(int k = 0; k < m_arrCurrentSelectedItem.Count; k++){
					endGameObj = m_arrCurrentSelectedItem[k] as GameObject;
					endScript =  endGameObj.GetComponent<QuestionScript>();
					if(endScript.m_iCurrentPosition == (int)array[j] && endGameObj.transform.localPosition.y == startVect.y){
						found = true;
						break;
					}
				}
				if(found)
					break;
			}
			
			tempGameObj.transform.localPosition =  endGameObj.transform.localPosition; 
			tempScript.m_iCurrentPosition = endScript.m_iCurrentPosition;
			tempScript.m_bIsTextEnabled = false;
			
			tempScript.ChangeColorOfBase();
			
			endGameObj.transform.localPosition = startVect;
			endScript.m_iCurrentPosition = startPos;
			
			m_arrCurrentSelectedItem.Remove(tempGameObj);
			CheckForCorrectWord();
		}
		else{
			RevealHalfWord();
			
		}
	}
	
	/// <summary>
	/// Fills one half of the row's slots. mid is the tile count over 2. The first half is chosen if
	/// some movable tile has a target below mid held by a movable tile on its line; otherwise it
	/// fills the second half. For example, with 7 tiles the first half is slots 0 to 2 and the
	/// second is slots 3 to 6.
	/// </summary>
	void RevealHalfWord(){
		letterCount = 0;
		float delayTime = 0.45f;
		for(int i = 0; i < letterCount; i++)
		{
			letterPosition[i] = Vector3.zero;
		}
		
		//work if there is a correct word present in the letters
		bool fillFirstHalf = false;
		int mid = m_arrQuestionBlock.Length /2;
		for(int i = 0; i < m_arrCurrentSelectedItem.Count; i++)
		{
			
			GameObject tempGameObj = m_arrCurrentSelectedItem[i] as GameObject;
			
			 
			ArrayList array = tempGameObj.GetComponent<QuestionScript>().m_arrFinalPos;
			for(int j = 0 ; j < array.Count ; j++){//check the index of the final position
					if((int)array[j]>=mid)
						continue;			
					int newIndex = (int)array[j];
					//reverifiying
					for ( int r = 0 ; r < m_arrCurrentSelectedItem.Count ; r ++) {
						GameObject gameObj = m_arrCurrentSelectedItem[r] as GameObject;
						int currentPosition =  gameObj.GetComponent<QuestionScript>().m_iCurrentPosition;
						if(currentPosition == newIndex && gameObj.transform.localPosition.y == tempGameObj.transform.localPosition.y){
							fillFirstHalf = true;
							break;
						}
					}
				if(fillFirstHalf)
					break;
			}
			if(fillFirstHalf)
				break;
		}
		
		int Limit = 0;
		int oddLengthExtra = 0;
		if(fillFirstHalf == false)
		{
			if(m_arrQuestionBlock.Length % 2 > 0){
				oddLengthExtra = 1;
			}
		}
		// For each slot in the chosen half, it places at most one movable tile whose targets
		// include it. That tile swaps with whoever sits there, is locked and hidden, then fades in
		// after a delay rising by 0.45 s per letter.
		for(int arr_itr = 0; arr_itr < m_arrQuestionBlock.Length/2 + oddLengthExtra; arr_itr++) {
			
			if(fillFirstHalf == false){
				Limit = arr_itr + m_arrQuestionBlock.Length / 2;
			}  
			else{
				Limit = arr_itr;
			}
			for(int i = 0; i < m_arrCurrentSelectedItem.Count; i++)
			{

				GameObject tempGameObj = m_arrCurrentSelectedItem[i] as GameObject;
				
				ArrayList array = tempGameObj.GetComponent<QuestionScript>().m_arrFinalPos;
				if(!array.Contains(Limit))
					continue;
								
				QuestionScript tempScript =  tempGameObj.GetComponent<QuestionScript>();
			
				//check where it should be 
				int startPos = tempScript.m_iCurrentPosition;
			
				Vector3 startVect = tempGameObj.transform.localPosition;
				GameObject endGameObj = null;
				QuestionScript endScript =  null;
				bool correctValue = false;
				for(int j = 0 ; j < m_arrQuestionBlock.Length ; j++){
					endGameObj = m_arrQuestionBlock[j];
					endScript = endGameObj.GetComponent<QuestionScript>();
					if(endScript.m_iCurrentPosition == Limit && endGameObj.transform.localPosition.y == startVect.y){
						correctValue = true;
						break;
					}
				}
				// If no tile on the line sits at that slot, the slot is skipped.
				if(!correctValue)
					break;
				tempGameObj.transform.localPosition =  endGameObj.transform.localPosition; 
				tempScript.m_iCurrentPosition = endScript.m_iCurrentPosition;
				tempScript.m_bIsTextEnabled = false;
			
				tempScript.ChangeColorOfBase();
			
				endGameObj.transform.localPosition = startVect;
				endScript.m_iCurrentPosition = startPos;
				letterPosition[letterCount] = tempGameObj.transform.localPosition;
				m_arrCurrentSelectedItem.Remove(tempGameObj);
				letterCount++;
				TextMesh text = tempGameObj.transform.FindChild("Text").GetComponent<TextMesh>();
				text.renderer.enabled = false;
				StartCoroutine(fadeInLetters(tempGameObj, delayTime, letterCount));
				delayTime += 0.45f;
				break;
			}
			
			print(string.Empty);
		}
		
		// The wand runs between the first placed letter and a middle one. Input stays locked until
		// the last fade.
		MagicWandObj.SetActive(true);
		int Mid = Mathf.CeilToInt((letterCount - 1) / 2);
		MagicWandScript.activateMagicWandAnimation(letterPosition[0],letterPosition[Mid],letterCount);
		m_bIsTouchDisabled = true;
	}
	
	/// <summary>
	/// letterPos is the 1-based order of the letter. Only the last scheduled one, matching
	/// letterCount, hides the wand, unlocks input and checks the row.
	/// </summary>
	IEnumerator fadeInLetters(GameObject letterObj, float waitTime , int letterPos)
	{
		yield return new WaitForSeconds(waitTime);
		TextMesh textObj = letterObj.transform.FindChild("Text").GetComponent<TextMesh>();
		textObj.renderer.enabled = true;
		if(letterPos == letterCount)
			{
				MagicWandObj.SetActive(false);
				m_bIsTouchDisabled = false;
				MagicWandScript.StartMagicWandAnimationFlag = false;
				CheckForCorrectWord();
			}
	}
	
	/// <summary>
	/// Activates the first unsolved row; m_arrSelectionArray must not be empty.
	/// </summary>
	void InitializeQuestionArray(){
		 m_iCurrentSeletedRow = (int)m_arrSelectionArray[0];
		m_arrQuestionBlock = m_arrGameBlock[m_iCurrentSeletedRow] as GameObject[];
		AddCurrentArrayToArrayList();
	}
	
	void SetSelectedFunction(){
		if(m_OnTouchSelectedObj != null){
			DeleteSelectedObj();
		}
		GameObject selectedObj = gameObject.GetComponent<TouchHandler>().getSelectedGameObject();
		string str3d = selectedObj.GetComponent<QuestionScript>()._3DText.text;
		Vector3 SelectedVect = selectedObj.transform.localPosition;
		// The copy is 0.2 wider and 0.4 taller than the tile and sits 0.55 above it (0.33 + 0.22),
		// using the same tile image.
		Vector3 vScale = new Vector3(selectedObj.transform.localScale.x + 0.2f,selectedObj.transform.localScale.y + 0.4f,selectedObj.transform.localScale.z);
		m_OnTouchSelectedObj = Instantiate(QuestionBlock) as GameObject;
		m_OnTouchSelectedObj.GetComponent<QuestionScript>().InitialiseData(gameObject,str3d,new Vector3(SelectedVect.x,SelectedVect.y+(x_DiffValue+0.22f),SelectedVect.z),0);
		m_OnTouchSelectedObj.GetComponent<QuestionScript>().ChangeImageForSelected(selectedObj.GetComponent<QuestionScript>().m_iImgSetted);
		m_OnTouchSelectedObj.transform.localScale = vScale;
		m_OnTouchSelectedObj.SetActive(true);
		return;
	}
	
	/// <summary>
	/// Keeps the drag copy 0.55 above the dragged tile.
	/// </summary>
	public void ChangePosOfSelectedObj(){
		//update the pos of the selected object every frame 
		Vector3 vPos = gameObject.GetComponent<TouchHandler>().getSelectedGameObject().transform.localPosition;
		m_OnTouchSelectedObj.transform.localPosition = new Vector3(vPos.x,vPos.y+(x_DiffValue+0.22f),vPos.z);
	}
	
	
	void DeleteSelectedObj(){
		if(m_OnTouchSelectedObj != null){
			Destroy(m_OnTouchSelectedObj);
			m_OnTouchSelectedObj = null;
		}
			
	}
	
	IEnumerator captureScreenShot()
	{
		// Waits for end of frame so the frame is fully rendered before ReadPixels.
		yield return new WaitForEndOfFrame();
		
		Texture2D tex = new Texture2D(Screen.width,Screen.height - 100,TextureFormat.RGB24, false);
		// ReadPixels uses a bottom-left origin, so a y of 100 leaves out the bottom 100 pixels.
		// The PNG is overwritten at the same path each time.
		tex.ReadPixels(new Rect(0.0f,100.0f,Screen.width,Screen.height - 100), 0, 0);
		tex.Apply();
		
		byte[] bytes = tex.EncodeToPNG();
		string ImgPath = Application.persistentDataPath + "/FBsnapShot.png";
		System.IO.File.WriteAllBytes(ImgPath, bytes);
		Destroy(tex);
	}
}
