/*
 * Draws a centered placeholder settings panel on every GUI pass, and its only button loads scene
 * 0.
 */
using System;
using UnityEngine;

[Serializable]
public class SettingsScript : MonoBehaviour
{
	private int rectHeight = 180;

	private int rectWidth = 180;

	public virtual void OnGUI()
	{
		// Offsetting the group origin by half its size centers the 180x180 panel; a 1280x720
		// screen gives x=550, y=270.
		GUI.BeginGroup(new Rect(Screen.width / 2 - rectWidth / 2, Screen.height / 2 - rectHeight / 2, rectWidth, rectHeight));
		GUI.Box(new Rect(0f, 0f, rectWidth, rectHeight), "vSR - Settings Menu");
		GUI.Label(new Rect(10f, 20f, 160f, 40f), "This feature is still in\ndevelopment.");
		if (GUI.Button(new Rect(30f, 150f, 120f, 25f), "Back to Main Menu"))
		{
			Application.LoadLevel(0);
		}
		GUI.EndGroup();
	}

	public virtual void Main()
	{
	}
}
