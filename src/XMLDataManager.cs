/*
 * Collects a level's puzzle counts and its puzzles, then hands puzzles out one at a time to
 * GamePlayManagerScript. Per-level counts come in through LevelDataFromXML, and each puzzle's four
 * words come in through DataFromXML, which files them into one pool per star value from 3 to 7.
 * When a frame counter reaches 10, OnLevelSelect takes the lowest star pool still owed, indexing
 * it with that pool's PlayerPrefs count. Each DataFromXML call resets the counter. When nothing is
 * left, ResetStarDatas restarts at puzzle 1 and reparses.
 */
using UnityEngine;
using System.Collections;

public class XMLDataManager : MonoBehaviour
{
	public GamePlayManagerScript	m_GamePlayManagerScript;
	public    GameObject Xmlhandler;
	public    XMLDataScript _XMLDataScript;
	
	/// <summary>
	/// These hold the remaining 3x3 and 6x6 puzzles for the level. getType consumes them in that
	/// order, and a skip gives one back.
	/// </summary>
	private   int m_i9BlockCount			 =	 0;
	private	  int m_i36BlockCount			 =	 0;
	
	private   ArrayList _3StarArray			 =	null;
	private   ArrayList _4StarArray			 =	null;
	private   ArrayList _5StarArray			 =	null;
	private   ArrayList _6StarArray			 =	null;
	private   ArrayList _7StarArray			 =	null;
	
	private string[] m_QuestionString;
	private string   m_OptionString;
	private int      m_iCurrentBlockType	 =	1;
	
	private float    EntryCheck_timer		 =	0;
	
	/// <summary>
	/// Remaining puzzles owed from each star pool. OnLevelSelect drains the 3-star pool first, then
	/// 4, and so on.
	/// </summary>
	public  int m_iTotal3Star			 =	0;
	public  int m_iTotal4Star			 =	0;
	public  int m_iTotal5Star			 =	0;
	public  int m_iTotal6Star			 =	0;
	public  int m_iTotal7Star			 =	0;
	public  int m_iTotalPuzzleCount		 =	0;
	public  int m_iTotalLevelPuzzleCount =  0;
	
	/// <summary>
	/// The star pool of the puzzle handed out last; a skip returns one puzzle to this pool.
	/// </summary>
	public	int m_iCurrentStarValue      =	0;
	
	
	
	// Use this for initialization
	void Start () 
	{
		
		PlayerPrefs.SetInt("LoadedXML",1);
	}
	// Called to read all xml data
	public void InitializeXMLParsing()
	{
		InitializeXMLData(PlayerPrefs.GetInt("LevelNumber"));
		// The arguments 1,1,4 are fixed, so Parse always reads the first puzzle asset, whatever
		// the level.
		Xmlhandler.GetComponent<writingXmlReader>()
			.DataParsingAccordingToLevelNo(1,1,4);// where the  entire Gameplay data is parsed
	}//InitializeXMLParsing
	
	public void InitializeXMLData(int LevelValue)
	{
		// where the level condition data is parsed
		Xmlhandler.GetComponent<writingXmlReader>().parseleveldata(LevelValue);
	}
	
	public void LevelDataFromXML(  int starneededfornextlevel, int threestarlevel,
	                               int fourstarlevel,  int fivestarlevel,
								   int sixstarlevel,   int sevenstarlevel,
								   int TotalPuzzles,   int _9BlocksCount, int _36BlockCount )
	{
		m_i9BlockCount		 = _9BlocksCount;
		m_i36BlockCount		 = _36BlockCount;
		m_iTotal3Star		 = threestarlevel;
		m_iTotal4Star		 = fourstarlevel;
		m_iTotal5Star		 = fivestarlevel;
		m_iTotal6Star		 = sixstarlevel;
		m_iTotal7Star		 = sevenstarlevel;
		m_iTotalPuzzleCount	 = TotalPuzzles;
		m_iTotalLevelPuzzleCount = TotalPuzzles;
		
		ChangeLevelDataDepondsOnPuzzleValue();
		
	}

	public void DataFromXML(int star, string firstName, string secondName,
	                        string thirdName, string fourthName)
	{
		string[] WordsArray = new string[4];
		
		WordsArray[0] = firstName;
		WordsArray[1] = secondName;
		WordsArray[2] = thirdName;
		WordsArray[3] = fourthName;
		
		// Resetting here delays OnLevelSelect until ten frames pass with no new puzzle arriving.
		EntryCheck_timer= 0;
		
		XMLDataScript _XMLData =  Instantiate (_XMLDataScript) as XMLDataScript;
		_XMLData.DataFromXML(WordsArray,star);
		
		
		// A star value outside 3 to 7 matches no case, so the clone is created but kept in no
		// pool.
		switch(star)
		{
		case 3 :
			if(_3StarArray == null)
			{
				_3StarArray = new ArrayList();
			}
			_3StarArray.Add(_XMLData);
	
			break;
		
		case 4 :
			if(_4StarArray == null)
			{
				_4StarArray = new ArrayList();
			}
			_4StarArray.Add(_XMLData);
			break;
			
		case 5 :
			if(_5StarArray == null)
			{
				_5StarArray = new ArrayList();
			}
			_5StarArray.Add(_XMLData);
			break;
			
		case 6 :
			if(_6StarArray == null)
			{
				_6StarArray = new ArrayList();
			}
			_6StarArray.Add(_XMLData);
			break;
		case 7 :
			if(_7StarArray == null)
			{
				_7StarArray = new ArrayList();
			}
			_7StarArray.Add(_XMLData);
			break;
		}//switch
		
		
	}//DataFromXML
	
	// Update is called once per frame
	void Update ()
	{
		EntryCheck_timer++;
		
		
		if(EntryCheck_timer == 10)
		{
			InitializeIntArray();
		}
		
	}//Update
	
	
	
	public  string getOptionString()
	{
		return m_OptionString;
	}
	
	public string getQuestionString(int ArrayValue)
	{
		// The array holds the current puzzle's four words, so indices 0 to 3 are valid; it is null
		// until a puzzle is handed out.
		return m_QuestionString[ArrayValue];
	}

	/// <summary>
	/// Returns 3 while 3x3 puzzles remain, then 6 while 6x6 puzzles remain, decrementing the
	/// matching count. Once both are spent it repeats the last type, which starts at 1.
	/// </summary>
	public int  getType()
	{
		// INT REPRESENTS THE TYPE "THREE BY THREE or SIX BY SIX"
		if(m_i9BlockCount > 0)
		{
			m_iCurrentBlockType = 3;
			m_i9BlockCount --;
		}
		else if(m_i36BlockCount > 0)
		{
			m_iCurrentBlockType = 6;
			m_i36BlockCount --;
		}
		
		return m_iCurrentBlockType;
	}//getType
	
	
	private void InitializeIntArray()
	{
		OnLevelSelect(false);
	}
	
	public void OnLevelSelect(bool isSkipButton)
	{
		// A skip first undoes the last hand-out: PuzzleNumber goes back one, and the block, total
		// and star counts of the skipped puzzle are restored.
		if(isSkipButton)
		{
			
			int puzzleNo = PlayerPrefs.GetInt("PuzzleNumber");
			puzzleNo--;
			PlayerPrefs.SetInt("PuzzleNumber",puzzleNo);
			
			if(m_iCurrentBlockType == 3)
			{
				m_i9BlockCount ++;
			}
			else if(m_iCurrentBlockType == 6)
			{
				m_i36BlockCount ++;
			}
			
			m_iTotalPuzzleCount ++;
			
			
			switch(m_iCurrentStarValue)
			{
				case 3 :
						m_iTotal3Star ++;
						break;
				case 4 :
						m_iTotal4Star ++;
						break;
				case 5 :
						m_iTotal5Star ++;
						break;
				case 6 :
						m_iTotal6Star ++;
						break;
				case 7 :
						m_iTotal7Star ++;
						break;
			}//switch
			
		}
	
		// With nothing left, the level restarts at puzzle 1, and ResetStarDatas calls back here.
		if(m_iTotalPuzzleCount <= 0)
		{
			ResetStarDatas(false);
			return;
		}
		
		int _index = 0;
				
		// Example: with 3-star 2, 4-star 1 and total 3, this branch is taken, leaving 3-star 1 and
		// total 2.
		if (m_iTotal3Star > 0)
		{
			_index  =   PlayerPrefs.GetInt ("3StarCount");
			m_iTotal3Star--;
			m_iTotalPuzzleCount--;
			setLevelData(3,_index);
			
		} 
		else if (m_iTotal4Star > 0)
		{
			_index  =   PlayerPrefs.GetInt ("4StarCount");
			m_iTotal4Star--;
			m_iTotalPuzzleCount--;
			setLevelData(4,_index);
		} 
		else if (m_iTotal5Star > 0)
		{
			_index  =   PlayerPrefs.GetInt ("5StarCount");
			m_iTotal5Star--;
			m_iTotalPuzzleCount--;
			setLevelData(5,_index);
		} 
		else if (m_iTotal6Star > 0)
		{
			_index  =   PlayerPrefs.GetInt ("6StarCount");
			m_iTotal6Star--;
			m_iTotalPuzzleCount--;
			setLevelData(6,_index);
		} 
		else if (m_iTotal7Star > 0)
		{
			_index  =   PlayerPrefs.GetInt ("7StarCount");
			m_iTotal7Star--;
			m_iTotalPuzzleCount--;
			setLevelData(7,_index);
		} 
		
	}
	
	/// <summary>
	/// LevelNo indexes the star pool directly, so the pool must exist and hold more than LevelNo
	/// entries.
	/// </summary>
	private void setLevelData(int StarType,int LevelNo)
	{
		XMLDataScript _XMLDataScriptValue = null;
		m_iCurrentStarValue = StarType;
		switch(StarType)
		{
			case 3 :
				_XMLDataScriptValue = _3StarArray[LevelNo]as XMLDataScript;
				break;
			case 4 :
				_XMLDataScriptValue = _4StarArray[LevelNo]as XMLDataScript;
				break;
			case 5 :
				_XMLDataScriptValue = _5StarArray[LevelNo]as XMLDataScript;
				break;
			case 6 :
				_XMLDataScriptValue = _6StarArray[LevelNo]as XMLDataScript;
				break;
			case 7 :
				_XMLDataScriptValue = _7StarArray[LevelNo]as XMLDataScript;
				break;
		}//switch
		
		// The puzzle's word array becomes the question strings before GamePlayManagerScript is
		// told to set up the level.
		m_QuestionString=_XMLDataScriptValue.getOptionString();
		m_GamePlayManagerScript.setLevelData();
	}
	
	// if true - RESTART GAME
	// if false - ON LEVEL COMPLETION - RESET ARRAY
	public void ResetStarDatas(bool isRestart)
	{
		m_iTotalLevelPuzzleCount = 0;
		m_iTotal3Star =0;
		m_iTotal4Star =0;
		m_iTotal5Star =0;
		m_iTotal6Star =0;
		m_iTotal7Star =0;
		m_iTotalPuzzleCount = 0;
		
		PlayerPrefs.SetInt("PuzzleNumber",1);
		PlayerPrefs.Save();
		
		int levelNumber = PlayerPrefs.GetInt("LevelNumber");
		
		InitializeXMLData(levelNumber);
		
		if(!isRestart)
		{
			OnLevelSelect(false);
		}
	}
	
	/// <summary>
	/// Replays the OnLevelSelect order for PuzzleNumber minus one puzzles without handing any out.
	/// For example, PuzzleNumber 3 with 3-star 1, 4-star 2 and total 3 leaves 3-star 0, 4-star 1
	/// and total 1.
	/// </summary>
	private void ChangeLevelDataDepondsOnPuzzleValue()
	{
		int puzzleNo = PlayerPrefs.GetInt("PuzzleNumber");
		PlayerPrefs.SetInt("PuzzleNumber",puzzleNo);
		
		for(int i = 1;i<puzzleNo;i++)
		{
			m_iTotalPuzzleCount --;
			
			if (m_iTotal3Star > 0)
			{
				m_iTotal3Star--;
			} 
			else if (m_iTotal4Star > 0)
			{
				m_iTotal4Star--;
			} 
			else if (m_iTotal5Star > 0)
			{
				m_iTotal5Star--;
			} 
			else if (m_iTotal6Star > 0)
			{
				m_iTotal6Star--;
			} 
			else if (m_iTotal7Star > 0)
			{
				m_iTotal7Star--;
			} 
			
			if(m_i9BlockCount > 0)
			{
				m_i9BlockCount--;
			}
			else if(m_i36BlockCount > 0)
			{
				m_i36BlockCount--;
			}
			
			if(m_iTotalPuzzleCount < 0)
			{
				m_iTotalPuzzleCount = 0;
			}
		}
	}
}//class
