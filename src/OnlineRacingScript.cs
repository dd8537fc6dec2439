/*
 * Draws a centered online racing box with a notice label and a single button that returns to the
 * main menu at build index 0.
 */
using UnityEngine;

[System.Serializable]
public class OnlineRacingScript : MonoBehaviour{
    int rectHeight = 180, rectWidth = 180;
    public void OnGUI()
    {
        GUI.BeginGroup(new Rect(Screen.width / 2 - rectWidth / 2, Screen.height / 2 - rectHeight / 2, rectWidth, rectHeight));
        GUI.Box(new Rect(0, 0, rectWidth, rectHeight), "vSR - Online Racing Menu");
        GUI.Label(new Rect(10, 20, 160, 40), "This feature is still in\ndevelopment.");
        if (GUI.Button(new Rect(30, 150, 120, 25), "Back to Main Menu"))
        {
            Application.LoadLevel(0);
        }
        GUI.EndGroup();
    }
	public void Main(){}
}
