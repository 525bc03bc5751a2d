using UnityEngine;

/// <summary>
/// Assign the texture to plane for first time.
/// </summary>
public class simplePlaneManager : MonoBehaviour {

	public Texture MainTexture;
	// Use this for initialization
	void Start () {
	
	}

	void Update () {
	
	}


	/// <summary>
	/// Uses MainTexture as it is at call time; Start never calls this.
	/// </summary>
	public void AssignTexture()
	{
		renderer.material.mainTexture	= MainTexture;
	}
}
