/*
 * A word tile the player drags between slots. InitialiseData sets its answer text and current
 * slot, SetFinalPositonsForEachWord collects the slots that count as correct, and
 * CheckIsCorrectWord compares the two. Update runs scale-up and scale-down animations, which
 * callers start by setting a flag and a start time. MoveWithEaseActions eases the tile to a point,
 * and the remaining methods change its colour or texture.
 */
using UnityEngine;
using System.Collections;

public class QuestionScript : MonoBehaviour {

	public TextMesh _3DText;

	public string m_strCorrectAnswer;
	public bool m_bIsTextFilled;
	public bool m_bIsTextEnabled = true;
	public bool m_bIsTextTouchDisabled;

	public int m_iCurrentPosition;

	public ArrayList m_arrFinalPos;

	public bool m_bIsPresentInCorrectPos;

	public bool m_bIsAnimatinEnabled;

	//Refer to identify which image to choose for setting the image.
	public int m_iImgSetted;
		
	float timeForMoveAction = 0.01f;


	//Scale up animation variables
	public bool scaleUPStartFlag;
	public bool scaleDOWNStartFlag;

	public float scaleUPStartTime;
	public float scaleDOWNStartTime;
	private bool scaleUPAnim;
	private bool scaleDOWNAnim;

	GameObject _animationHandlerGameObj;
	void Start () {
		_3DText.renderer.material.color =  new Color(0.07450981f,0.12156863f,0.23529412f,1.0f);
	}
	
	// Update is called once per frame
	void Update () {
		// A raised flag resets the scale at once, but the growth below waits until Time.time
		// passes the start time, so the tile stays at zero scale until then.
		if(scaleUPStartFlag == true) {
			scaleUPAnim = true;
			transform.localScale = new Vector3(0.0f,0.0f,1.0f);
			scaleUPStartFlag = false;
		}
		
		if(scaleDOWNStartFlag == true) {
			scaleDOWNAnim = true;
			transform.localScale = new Vector3(1.0f,1.2f,1.0f);
			scaleDOWNStartFlag = false;
		}
		
		
		if(scaleUPAnim == true && Time.time > scaleUPStartTime) {
			// Each frame adds 0.1 to y and 0.084 to x until y reaches 1.2; from zero that takes
			// about twelve frames and leaves x near 1.0.
			if(transform.localScale.y < 1.2f) {
				transform.localScale += new Vector3(0.084f,0.100f,0);	
			} else {
				scaleUPAnim = false;
			}
		}
		
		if(scaleDOWNAnim == true && Time.time > scaleDOWNStartTime) {
			// Each frame takes 0.1 from x and y, starting from (1, 1.2); the check comes before
			// each step, so the animation ends on the first frame that finds x or y below zero.
			if(transform.localScale.x >= 0) {
				if(transform.localScale.y >= 0) {
					transform.localScale -= new Vector3(0.1f,0.1f,0);	
				} else {
					scaleDOWNAnim = false;
				}
			} else {
				scaleDOWNAnim = false;
			}
		}
	}

	public void InitialiseData(GameObject gameplayManager,string answer,Vector3 pos,int CurrentPos)
	{
		transform.position = new Vector3(pos.x,pos.y,transform.position.z);
		m_strCorrectAnswer = answer;
		_3DText.text = answer;
		m_bIsTextEnabled = true;
		m_iCurrentPosition = CurrentPos;
	}

	//Storing the final positions of the words.
	public void SetFinalPositonsForEachWord(int FinalPos)
	{
		// The list is created on first use and keeps duplicates, so a word may have several
		// correct slots.
		if(m_arrFinalPos == null)
		{
			m_arrFinalPos = new ArrayList();
		}
		m_arrFinalPos.Add(FinalPos);
	}

	//Checking whether the words are in correct position or not.
	public bool CheckIsCorrectWord()
	{
		m_bIsPresentInCorrectPos = false;
		// m_arrFinalPos must have been filled first, since it is used without a null check; with
		// finals 2 and 5, a tile at slot 5 returns true.
		for(int i=0; i<m_arrFinalPos.Count; i++)
		{
			if(m_iCurrentPosition == (int)m_arrFinalPos[i])
			{
				m_bIsPresentInCorrectPos = true;
				return m_bIsPresentInCorrectPos;
			}
		}
		return m_bIsPresentInCorrectPos;
	}

	public void ChangeCurrentPos(int currentPos) {
	}

	public void setColorForText(Color colorVar) {
		_3DText.transform.renderer.material.color = colorVar;
	}

	public void MoveWithEaseActions(Vector3 posToMove)
	{
		// Each move gets its own holder object, which the sequence's callback destroys when the
		// ease finishes; a move still running is dropped with its holder.
		DeleteObjectAfterAnimationCompletes();
		_animationHandlerGameObj = new GameObject();

			CMoveTo move = _animationHandlerGameObj.AddComponent<CMoveTo>();
			move.actionWith(gameObject, new Vector2(posToMove.x, posToMove.y), timeForMoveAction);

			CEaseElastic elasticMove = _animationHandlerGameObj.AddComponent<CEaseElastic>();
			elasticMove.actionWithAction(move,EaseType.EaseOut);

			CCallFunc func = _animationHandlerGameObj.AddComponent<CCallFunc>();
			func.actionWithCallBack(new CCallFunc.CallBack(DeleteObjectAfterAnimationCompletes));
			
			CSequence sequence = _animationHandlerGameObj.AddComponent<CSequence>();
			sequence.actionWithActions(elasticMove,func);
			sequence.runAction();
	}

	void DeleteObjectAfterAnimationCompletes()
	{
		if(_animationHandlerGameObj == null) { return;} else { 
			Destroy(_animationHandlerGameObj);
		}

		_animationHandlerGameObj = null;
	}

	public void ChangeColorOfBase()
	{
		// Clearing m_bIsTextEnabled makes TouchHandler refuse to pick this tile up.
		m_bIsTextEnabled = false;
		setColorForText(new Color(0.07450981f,0.27450982f,0.12156863f,1.0f));
	}

	public void ChangeImageForSelected(int selectedindex) {
		// An index of 2 loads "Game/PlayScreen/TextSelect2"; Resources.Load gives null when no
		// such asset exists.
		string strName = "Game/PlayScreen/TextSelect" +selectedindex;

		gameObject.renderer.material.mainTexture = Resources.Load(strName) as Texture;
	}

	public void ChangeBaseImageOnWordFind() {
		string strName = string.Empty;
		// Image values 1 and 2 map to "Text1"; every other value, including 0, maps to "Text3".
		if(m_iImgSetted == 1 || m_iImgSetted == 2) {
			strName = "Game/PlayScreen/Text1";
		} else {
			strName = "Game/PlayScreen/Text3";
		}
		gameObject.renderer.material.mainTexture = Resources.Load(strName) as Texture;
	}
}
