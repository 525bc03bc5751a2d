/*
 * Animates the menu's bonus coin and spawns the flying coin. While MenuScript marks the coin
 * ready, its x scale swings back and forth each frame to look like a spin; otherwise x is held at
 * 0.07. While a payout runs, one AnimatedCoinPrefab instance is created.
 */
using UnityEngine;

public class coinRotate : MonoBehaviour {

	/// <summary>
	/// 1 when the bonus coin is ready, 0 otherwise; MenuScript.Update writes it every frame.
	/// </summary>
	public int rotateCoinFlag;
	private float scaleVal = 0.01f;
	public MenuScript _menuScript;
	public GameObject AnimatedCoinPrefab;
	/// <summary>
	/// Once this is set, createAnimatedCoins creates no more instances while it stays true.
	/// </summary>
	public bool animCoinAliveFlag;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		rotateCoin ();	
		createAnimatedCoins ();
	}

	void createAnimatedCoins()
	{
		if (_menuScript.m_bCoinToIncrease) {
			if(!animCoinAliveFlag)
			{
				GameObject tempCoinObject = Instantiate(AnimatedCoinPrefab) as GameObject;
				tempCoinObject.GetComponent<coinAnimationScript>().callerName = "Menu";
				tempCoinObject.GetComponent<coinAnimationScript>().SetStartPos();
				tempCoinObject.SetActive(true);
				animCoinAliveFlag = true;
			}
		}
	}
	void rotateCoin()
	{
		if (rotateCoinFlag == 1) {

			// x steps by 0.01 per frame and reverses after passing ±0.075, so it swings between
			// about -0.08 and 0.08. For example, at 0.08 the step turns to -0.01 and x falls
			// toward -0.08.
			if (this.transform.localScale.x < -0.075 || this.transform.localScale.x > 0.075) {
					scaleVal = -scaleVal;
			}
					this.transform.localScale += new Vector3 (scaleVal, 0, 0);
		} 

		if (rotateCoinFlag == 0) {
			
			// Adding the difference snaps x to 0.07 in a single frame.
			float val = (0.07f - this.transform.localScale.x);
			this.transform.localScale += new Vector3 (val, 0, 0);
		}
	}
}
