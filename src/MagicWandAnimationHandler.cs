using UnityEngine;

/// <summary>
/// Moves a wand and trail around an ellipse placed over a row of blocks.
/// </summary>
public class MagicWandAnimationHandler : MonoBehaviour {

	public GameObject Wand;
	public GameObject WandParticles;
	public GameObject MagicTrial;
	
	/// <summary>
	/// constructEllipsePath writes up to i+5 entries, so 200 slots hold about 125 steps of 0.05 rad
	/// plus the extra points.
	/// </summary>
	private Vector3[] EllipsePath = new Vector3[200];// max of 200 path positions
	private Vector3  wandPath;
	private float EllipseCenterXpos,EllipseCenterYpos;
	private float majorAxisLength,minorAxisLength,EllipseAlphaAngle;
	private int EllipsePathCount,pathUpdateIndx;
	private float nextUpdateTime, deActivateTime;
	
	public bool StartMagicWandAnimationFlag;
	public GamePlayManagerScript GamePlayScript;
	
	// Use this for initialization
	void Start () 
	{
	}
	// Update is called once per frame
	void Update () 
	{
		// Play the wand animation while the puzzle is displaying ellipse shape
		if(StartMagicWandAnimationFlag && Time.time >= nextUpdateTime)
		{
			// path using Time.deltatime
			wandPath = new Vector3(EllipsePath[pathUpdateIndx].x - 0.2f , EllipsePath[pathUpdateIndx].y - 0.2f,EllipsePath[pathUpdateIndx].z - 1);
			Wand.transform.position = wandPath;
			MagicTrial.transform.position = EllipsePath[pathUpdateIndx];
			// Steps three points per update, trading smoothness for speed.
			pathUpdateIndx = pathUpdateIndx + 3;
			if(pathUpdateIndx >= EllipsePathCount)
			{
				 pathUpdateIndx = 0;
			}
			// The delay is tiny, so the wand in effect moves every frame.
			nextUpdateTime = Time.time + (Time.deltaTime*0.0001f);
		}
	}//Update
	// Creating the ellipse path positions
	private void constructEllipsePath()
	{
		// Incrementing the degrees(in terms of radians) can be done at the end
		EllipseAlphaAngle = 0;
		// Main path for loop
		for(int i=0; i<200; i++)
		{
			EllipsePath[i].x = EllipseCenterXpos + majorAxisLength*Mathf.Cos(EllipseAlphaAngle);
			EllipsePath[i].y = EllipseCenterYpos + minorAxisLength*Mathf.Sin(EllipseAlphaAngle);
			EllipsePath[i].z = -7.0f;
			// Angle decreases, so the path runs clockwise; a full loop is about 2π/0.05 ≈ 126
			// steps.
			EllipseAlphaAngle = EllipseAlphaAngle - 0.05f;
			// End the path creation when it has come round to its starting position
			if((i > 50) && (EllipseAlphaAngle <= -2*Mathf.PI))
			{
				// Generating few more points once the initial position is reached for smoothness
				for(int j=i+1;j < i+6; j++)
				{
					EllipsePath[j].x = EllipseCenterXpos + majorAxisLength*Mathf.Cos(EllipseAlphaAngle);
					EllipsePath[j].y = EllipseCenterYpos + minorAxisLength*Mathf.Sin(EllipseAlphaAngle);
					EllipsePath[j].z = -7.0f;
					EllipseAlphaAngle = EllipseAlphaAngle - 0.05f;
					EllipsePathCount = j;
				}
				return;
			}
		}//for
	}//constructEllipsePath
	
	public void activateMagicWandAnimation(Vector3 firstBlock, Vector3 midBlock, int blockCount)
	{
		// to start the animation for the first time
		if(StartMagicWandAnimationFlag == false)
		{
			EllipseAlphaAngle = 0;
			EllipseCenterYpos = midBlock.y;
			// The spread between the first and middle block sets the ellipse width; the height is
			// one third of it.
			float distFromFirstToMidBlock = Vector3.Distance(firstBlock,midBlock);
			if(blockCount%2 == 0)
			{
				// Even counts put the centre between two blocks, so the centre is shifted and the
				// ellipse widened.
				EllipseCenterXpos = midBlock.x + 0.2f;
				majorAxisLength = distFromFirstToMidBlock + 0.5f;
			}
			else
			{
				EllipseCenterXpos = midBlock.x;
				majorAxisLength = distFromFirstToMidBlock + 0.3f;
			}
			minorAxisLength = majorAxisLength/3.0f;
			constructEllipsePath();
			StartMagicWandAnimationFlag  = true;
			nextUpdateTime = Time.time;
		}
	}//activateMagicWandAnimation
}//class
