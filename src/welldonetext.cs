/*
 * Colours the attached GUIText once at start with a fixed RGB colour.
 */
using UnityEngine;

public class welldonetext : MonoBehaviour 
{
	
	Color textcolor;

	void Start ()
	{
		textcolor =  new Color(0.596f, 0.38f, 0.14f, 1.0f);
		guiText.material.color = textcolor;
	}

	void Update ()
	{
	
	}
}
