/*
 * Draws a centered one-player menu: Select a Car loads build index 6, and the bottom button
 * returns to the offline menu at index 2.
 */
using UnityEngine;

[System.Serializable]
public class OnePlayerScript : MonoBehaviour{
    int rectHeight = 180, rectWidth = 180;
    public void OnGUI()
    {
        GUI.BeginGroup(new Rect(Screen.width / 2 - rectWidth / 2, Screen.height / 2 - rectHeight / 2, rectWidth, rectHeight));
        GUI.Box(new Rect(0, 0, rectWidth, rectHeight), "vSR - 1 Player Menu");
        if (GUI.Button(new Rect(30, 30, 120, 25), "Select a Car"))
        {
            Application.LoadLevel(6);
        }
        if (GUI.Button(new Rect(30, 60, 120, 25), "Select a Track"))
        {
        }
        if (GUI.Button(new Rect(30, 90, 120, 25), "Select Opponents..."))
        {
        }
        if (GUI.Button(new Rect(30, 120, 120, 25), "Start Race"))
        {
        }
        // This button is 170 wide at x 5, so it spans nearly the whole 180-pixel group to fit its
        // longer label.
        if (GUI.Button(new Rect(5, 150, 170, 25), "Back to Offline Racing Menu") )
        {
            Application.LoadLevel(2);
        }
        GUI.EndGroup();
    }
	public void Main(){}
}
