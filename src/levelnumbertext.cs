/*
 * Colours the attached GUIText once at start with a fixed RGB colour.
 */
using UnityEngine;

public class levelnumbertext : MonoBehaviour 
{
	Color textcolor;

	void Start ()
	{
		textcolor =  new Color(0.47f, 0.39f, 0.117f , 1.0f);
		guiText.material.color = textcolor;
	}

	void Update ()
	{
	
	}
}
