/*
 * Draws a centered main menu box whose buttons load scenes by build index (1, 2 and 3) or quit the
 * application.
 */
using UnityEngine;

[System.Serializable]
public class MainMenuScript : MonoBehaviour{
    int rectHeight = 180, rectWidth = 120;
    public void OnGUI()
    {
        // Centers the 120x180 group, so on a 1920x1080 screen its corner sits at (900, 450); the
        // button rectangles below are relative to that corner.
        GUI.BeginGroup(new Rect(Screen.width / 2 - rectWidth / 2, Screen.height / 2 - rectHeight / 2, rectWidth, rectHeight));
        GUI.Box(new Rect(0, 0, rectWidth, rectHeight), "vSR - Main Menu");
        if (GUI.Button(new Rect(10, 30, 100, 25), "Online Racing"))
        {
            Application.LoadLevel(1);
        }
        if (GUI.Button(new Rect(10, 60, 100, 25), "Offline Racing"))
        {
            Application.LoadLevel(2);
        }
        if (GUI.Button(new Rect(10, 105, 100, 25), "Settings"))
        {
            Application.LoadLevel(3);
        }
        if (GUI.Button(new Rect(10, 150, 100, 25), "Exit vSR"))
        {
            Application.Quit();
        }
        GUI.EndGroup();
    }
	public void Main(){}
}
