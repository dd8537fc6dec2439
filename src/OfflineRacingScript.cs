/*
 * Draws a centered 180x180 offline racing menu that loads the one-player or two-player scene, or
 * returns to the main menu at build index 0.
 */
using UnityEngine;

[System.Serializable]
public class OfflineRacingScript : MonoBehaviour{
    int rectHeight = 180, rectWidth = 180;
    public void OnGUI()
    {
        // The group origin is the screen center minus half the box size, and the button rectangles
        // below are relative to it.
        GUI.BeginGroup(new Rect(Screen.width / 2 - rectWidth / 2, Screen.height / 2 - rectHeight / 2, rectWidth, rectHeight));
        GUI.Box(new Rect(0, 0, rectWidth, rectHeight), "vSR - Offline Racing Menu");
        if (GUI.Button(new Rect(30, 50, 120, 25), "1 Player"))
        {
            Application.LoadLevel(4);
        }
        if (GUI.Button(new Rect(30, 80, 120, 25), "2 Players"))
        {
            Application.LoadLevel(5);
        }
        if (GUI.Button(new Rect(30, 150, 120, 25), "Back to Main Menu"))
        {
            Application.LoadLevel(0);
        }
        GUI.EndGroup();
    }
	public void Main(){}
}
