/*
 * Power-up button helper that holds a count label, dims its GUI texture by a scaled alpha and
 * shows or hides its object.
 */
using UnityEngine;

public class PowerUpButtonScript : MonoBehaviour {

	public GUIText _CountText;

	void start()
	{
	
	}

	public void changeOpacityOfGUI(float AlphaValue)
	{
		guiTexture.color = new Color(0.5f,0.5f,0.5f,0.5f * AlphaValue);
	}


	public void ActivateGameObject(bool isActive)
	{
		gameObject.SetActive(isActive);
	}
}
