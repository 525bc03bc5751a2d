/*
 * Moves a coin from a start position to an end position while pulsing its scale, then destroys it
 * and clears the alive flag on the script that spawned it. callerName chooses the Menu or Puzzle
 * path, and SetStartPos must run after callerName is set.
 */
using UnityEngine;

public class coinAnimationScript : MonoBehaviour
{
	public coinRotate _coinRotateScript;
	public puzCompleteCoinAnimHandler _puzCompleteCoinAnimHandlerScrpt;
	private float	animScaleX		= 0.005f;
	private float	animScaleY		= 0.005f;
	private Vector3 startPos		;
	private Vector3 endPos			;
	private float 	speed_menu		;
	private float	speed_puzComp	;
	public string callerName		;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		playCoinTransAnim();
	}//Update
	
	// Used to add pos depend upon which scene called
	public void SetStartPos()
	{
		if(callerName == "Menu")
		{
			startPos    = new Vector3(0.26f,0.15f,2.0f);
			endPos		= new Vector3(0.74f,0.94f,2.0f);
		}
		else if(callerName == "Puzzle")
		{
			startPos    = new Vector3(0.54f,0.4f,14.0f);
			endPos		= new Vector3(0.79f,0.96f,14.0f);
		}
		
		// An unknown callerName leaves both positions at zero, and Update then does nothing, so
		// the coin is never destroyed.
		transform.position = startPos;
	}//SetStartPos
	
	// Play animation
	private void playCoinTransAnim()
	{
		// Menu scene specific condition 
		if(callerName == "Menu")
		{
			transform.position = Vector3.Lerp(startPos,endPos,speed_menu);
			// Lerp clamps its fraction at 1, so after 50 frames at 0.02 the coin sits on endPos
			// and the reach test passes; the Puzzle path takes 29 frames at 0.035.
			speed_menu += 0.02f;
			
			transform.localScale = transform.localScale + new Vector3(animScaleX,animScaleY,0);
			if(transform.localScale.x >= 0.12f)
			{
				// Example: a growth of 0.005 per frame turns into a shrink of 0.003, not 0.005.
				animScaleX = -animScaleX+0.002f;
				animScaleY = -animScaleY+0.002f;
			}
			if(transform.position.x >= endPos.x)
			{
				if(transform.position.y >= endPos.y)
				{
					_coinRotateScript.animCoinAliveFlag = false;
					Destroy(gameObject);
				}
			}
		}//if
		// Puzzle scene specific condition 
		else if(callerName == "Puzzle")
		{
			transform.position = Vector3.Lerp(startPos,endPos,speed_puzComp);
			speed_puzComp += 0.035f;
			
			transform.localScale = transform.localScale + new Vector3(animScaleX,animScaleY,0);
			if(transform.localScale.x >= 0.08f)
			{
				animScaleX = -animScaleX;
				animScaleY = -animScaleY;
			}
			if(transform.position.x >= endPos.x)
			{
				if(transform.position.y >= endPos.y)
				{
					_puzCompleteCoinAnimHandlerScrpt.animCoinAliveFlag = false;
					Destroy(gameObject);
				}
			}
		}//else if
		
	}//playCoinTransAnim
}//class
