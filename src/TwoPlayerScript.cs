/*
 * Draws a centered placeholder two-player panel on every GUI pass, and its button loads scene 2.
 */
using System;
using UnityEngine;

[Serializable]
public class TwoPlayerScript : MonoBehaviour
{
	private int rectHeight = 180;

	private int rectWidth = 180;

	public virtual void OnGUI()
	{
		GUI.BeginGroup(new Rect(Screen.width / 2 - rectWidth / 2, Screen.height / 2 - rectHeight / 2, rectWidth, rectHeight));
		GUI.Box(new Rect(0f, 0f, rectWidth, rectHeight), "vSR - 2 Player Menu");
		GUI.Label(new Rect(10f, 20f, 160f, 40f), "This feature is still in\ndevelopment.");
		// The button spans 170 of the group's 180 pixels, leaving 5 on each side for its longer
		// label.
		if (GUI.Button(new Rect(5f, 150f, 170f, 25f), "Back to Offline Racing Menu"))
		{
			Application.LoadLevel(2);
		}
		GUI.EndGroup();
	}

	public virtual void Main()
	{
	}
}
