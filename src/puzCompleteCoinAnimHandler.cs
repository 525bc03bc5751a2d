/*
 * Spawns an animated coin when the game manager has coins to add for a puzzle. animCoinAliveFlag,
 * false after Start, then blocks further spawns until it is cleared.
 */
using UnityEngine;

public class puzCompleteCoinAnimHandler : MonoBehaviour {

	public GamePlayManagerScript _gamePlayManager;
	public GameObject AnimatedCoinPrefab;
	public bool animCoinAliveFlag;

	// Use this for initialization

	void Start () 
	{
		animCoinAliveFlag = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// This is checked every frame, so a coin appears within one frame of coins becoming
		// pending.
		if ( _gamePlayManager.m_icoinToIncreaseOnPuzzle > 0 && !animCoinAliveFlag )
		{
			GameObject newAnimatedCoin = Instantiate (AnimatedCoinPrefab) as GameObject;
			newAnimatedCoin.GetComponent<coinAnimationScript>().callerName = "Puzzle";
			newAnimatedCoin.GetComponent<coinAnimationScript>().SetStartPos ();
			newAnimatedCoin.SetActive (true);
			animCoinAliveFlag = true;
		}
	}
}
