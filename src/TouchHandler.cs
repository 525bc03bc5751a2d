/*
 * Lets a single pointer drag word tiles. On press it raycasts from the pointer's world point and
 * picks up a tile named "QuestionBlock(Clone)" whose text is enabled. While the tile is held it
 * follows the pointer, and GamePlayManagerScript is told each frame. On release the tile eases to
 * the x position the manager chooses, at its starting y, and the manager checks the word.
 */
using UnityEngine;

public class TouchHandler : MonoBehaviour {

	public Camera _ReleativeCam;
	public float _RayCastDepth = 50.0f;
	RaycastHit mRaycastHit;

	GameObject m_ptrSelectedGameObject;
	Vector3 Ini_pos;

	public bool m_bIsLetterSelected;
	public GameObject PlaySoundEffect;
	void Start () {
	
	}
	
	void Update () 
	{
		// With more than one touch the whole frame is skipped, so a held tile stops following
		// until only one touch remains.
		if(Input.touchCount > 1)
			return;

		
		if (Input.GetMouseButtonDown(0)) { //Touch detection
			// The gameplay lock is checked only on press; a tile already held can still be dragged
			// and dropped.
			if(gameObject.GetComponent<GamePlayManagerScript>().m_bIsTouchDisabled == true)
				return;
			Vector3 mousePos = Input.mousePosition;
			m_ptrSelectedGameObject = IsObjectSelected(_ReleativeCam.ScreenToWorldPoint(mousePos));
			
			if(m_ptrSelectedGameObject != null && m_ptrSelectedGameObject.name == "QuestionBlock(Clone)") {
				if(m_ptrSelectedGameObject.GetComponent<QuestionScript>().m_bIsTextEnabled == false) {
					m_ptrSelectedGameObject = null;
					return;
				}
				PlaySoundEffect.GetComponent<PlaySoundEffectScr>().PlaySoundClip(2);
				m_bIsLetterSelected = true;
				Ini_pos = m_ptrSelectedGameObject.transform.position;
				gameObject.GetComponent<GamePlayManagerScript>().setSelectedIndexInitialPos(Ini_pos.x,m_ptrSelectedGameObject);
			}
		}
	
		// Release is handled before the follow step below, so a dropped tile is not moved again in
		// the same frame.
		if(Input.GetMouseButtonUp(0)) {
			if(m_ptrSelectedGameObject != null && m_ptrSelectedGameObject.name == "QuestionBlock(Clone)" ) {
				m_ptrSelectedGameObject.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,10));
				m_ptrSelectedGameObject.GetComponent<QuestionScript>().MoveWithEaseActions(new Vector3(gameObject.GetComponent<GamePlayManagerScript>().getSelectedIndexFinalPos(),Ini_pos.y,m_ptrSelectedGameObject.transform.position.z));
				m_ptrSelectedGameObject = null;
				m_bIsLetterSelected = false;
				gameObject.GetComponent<GamePlayManagerScript>().CheckForCorrectWord();
			}
		}
		
		if(m_ptrSelectedGameObject != null && m_ptrSelectedGameObject.name == "QuestionBlock(Clone)") {
			m_ptrSelectedGameObject.transform.position = Camera.main.ScreenToWorldPoint(
				new Vector3(Input.mousePosition.x,Input.mousePosition.y,8.0f));
			// Keeps the tile at or below y = -0.4 while it is dragged.
			if(m_ptrSelectedGameObject.transform.position.y > -0.4f) {
				m_ptrSelectedGameObject.transform.position = new Vector3(m_ptrSelectedGameObject.transform.position.x,-0.4f,m_ptrSelectedGameObject.transform.position.z);
			}
			gameObject.GetComponent<GamePlayManagerScript>().ChangePosOfSelectedObj();
		}
	}
	GameObject IsObjectSelected(Vector3 pos)    //Found out which block is selected
	{
		//The fwd vector we have taken to send raycast and get info out from it
		Vector3 fwd = transform.TransformDirection (Vector3.forward);
		
		if (Physics.Raycast (pos,fwd, out mRaycastHit, _RayCastDepth)) {
			if(mRaycastHit.collider.gameObject!= null) {
				return mRaycastHit.collider.gameObject;
			}
		}
		
		return null;
	}

	public GameObject getSelectedGameObject()
	{
		return m_ptrSelectedGameObject;
	}

}
