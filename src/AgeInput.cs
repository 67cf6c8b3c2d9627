/*
 * Lets the player type a number: tapping this object opens the on-screen number pad, and Update
 * copies the typed text into the text mesh once the keyboard reports done.
 */
using UnityEngine;

public class AgeInput : MonoBehaviour 
{
	public AgeWindow ageWindow;
	public tk2dTextMesh textMesh;
	public TouchScreenKeyboard currentKeyboard;
	bool writing;

	public static bool validAge = false;

	void Update()
	{
		if(writing && currentKeyboard.done == true)
		{
			writing = false;
			textMesh.text = currentKeyboard.text;
		}
	}
	void OnMouseDown()
	{
		writing = true;
		currentKeyboard = TouchScreenKeyboard.Open (string.Empty, TouchScreenKeyboardType.NumberPad, false, false, false, false, "Input here");
	}
}
