/*
 * Slides four strips on and off the screen in a staggered order. Other code starts a run by
 * setting EntryAnimStartFlag or ExitAnimStartFlag, and Update turns the flag into a start time.
 * From then on it steps each strip toward its target every frame, one more strip every 0.3 s.
 * Entry first puts the strips back at the positions captured in Start and brings them to x = 0 in
 * order 1 to 4. Exit begins 1 s after its flag and sends them out in order 4 to 1.
 */
using UnityEngine;

public class stripAnimationManager : MonoBehaviour {

	public GameObject stripObj_1;
	public GameObject stripObj_2;
	public GameObject stripObj_3;
	public GameObject stripObj_4;

	public GamePlayManagerScript _gamePlayManagerScript;

	public bool EntryAnimStartFlag;
	public bool ExitAnimStartFlag;

	public bool entryAnim;
	public bool exitAnim;

	float entryAnimStartTime;
	float exitAnimStartTime;

	/// <summary>
	/// Distance moved per frame, so slide speed depends on the frame rate.
	/// </summary>
	float SlideRate = 0.5f;

	Vector3 resetPos1, resetPos2, resetPos3, resetPos4;
	// Use this for initialization
	void Start () {
		resetPos1 = new Vector3(stripObj_1.transform.position.x,stripObj_1.transform.position.y,stripObj_1.transform.position.z);
		resetPos2 = new Vector3(stripObj_2.transform.position.x,stripObj_2.transform.position.y,stripObj_2.transform.position.z);
		resetPos3 = new Vector3(stripObj_3.transform.position.x,stripObj_3.transform.position.y,stripObj_3.transform.position.z);
		resetPos4 = new Vector3(stripObj_4.transform.position.x,stripObj_4.transform.position.y,stripObj_4.transform.position.z);
	}
	
	// Update is called once per frame
	void Update () {
		if(EntryAnimStartFlag == true) {
			resetPosition();
			entryAnim = true;
			entryAnimStartTime = Time.time;
			EntryAnimStartFlag = false;
		}
		
		if(ExitAnimStartFlag == true) {
			exitAnim = true;
			exitAnimStartTime = Time.time + 1.0f;
			ExitAnimStartFlag = false;
		}
		
		if(entryAnim == true) {
			if(Time.time - entryAnimStartTime > 0.0f) {
				slideFromRightToLeft(stripObj_1, 0.0f);
			}
			if(Time.time - entryAnimStartTime > 0.3f) {
				slideFromLeftToRight(stripObj_2, 0.0f);
			}
			if(Time.time - entryAnimStartTime > 0.6f) {
				slideFromRightToLeft(stripObj_3, 0.0f);
			}
			if(Time.time - entryAnimStartTime > 0.9f) {
				slideFromLeftToRight(stripObj_4, 0.0f);
			}
			// After 2 s the run stops whether or not every strip has reached its target.
			if(Time.time - entryAnimStartTime > 2.0f) {
				entryAnim = false;
			}
		}
		
		if(exitAnim == true) {
			if(Time.time - exitAnimStartTime > 0.0f) {
				slideFromRightToLeft(stripObj_4, -5.5f);
			}
			if(Time.time - exitAnimStartTime > 0.3f) {
				slideFromLeftToRight(stripObj_3, 5.0f);
			}
			if(Time.time - exitAnimStartTime > 0.6f) {
				slideFromRightToLeft(stripObj_2, -5.5f);
			}
			if(Time.time - exitAnimStartTime > 0.9f) {
				slideFromLeftToRight(stripObj_1, 5.0f);
			}
			if(Time.time - exitAnimStartTime > 2.0f) {
				exitAnim = false;
			}
		}
	}

	/// <summary>
	/// Moves 0.5 toward endPos and then clamps, so going from x = -1.2 to 0 the steps are -0.7,
	/// -0.2, then 0.3 clamped to 0; a strip already past endPos snaps to it.
	/// </summary>
	void slideFromLeftToRight(GameObject strip, float endPos) {
		if(strip.transform.position.x < endPos) {
			strip.transform.position += new Vector3(SlideRate,0,0);	
		}
		if(strip.transform.position.x >= endPos) {
			strip.transform.position = new Vector3(endPos, strip.transform.position.y, strip.transform.position.z);
		}
	}

	/// <summary>
	/// Mirror of slideFromLeftToRight, stepping left and clamping at endPos.
	/// </summary>
	void slideFromRightToLeft(GameObject strip, float endPos) {
		if(strip.transform.position.x > endPos) {
			strip.transform.position += new Vector3(-SlideRate,0,0);	
		}
		if(strip.transform.position.x <= endPos) {
			strip.transform.position = new Vector3(endPos, strip.transform.position.y, strip.transform.position.z);
		}
	}

	public void resetPosition() {
		stripObj_1.transform.position = resetPos1;
		stripObj_2.transform.position = resetPos2;
		stripObj_3.transform.position = resetPos3;
		stripObj_4.transform.position = resetPos4;
	}
}
