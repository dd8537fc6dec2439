/*
 * Draws a title bar, a car name label and a bottom toolbar whose back button loads build index 4.
 */
using UnityEngine;

[System.Serializable]
public class SelectaCarScript : MonoBehaviour{
    int rectHeight = 50, rectWidth = 350;
    public void OnGUI()
    {
        GUI.Box(new Rect(0, 0, Screen.width, 25), "vSR - Select a Car Menu");
        GUI.Label(new Rect(10, 30, 120, 25), "Ferrari 360 RED");

        // The toolbar group is 35 pixels tall and pinned to the bottom edge of the screen.
        GUI.BeginGroup(new Rect(0, Screen.height - 35, Screen.width, 35));
        GUI.Box(new Rect(0, 0, Screen.width, 35), string.Empty);
        if (GUI.Button(new Rect(10, 5, 120, 25), "<< Previous Car"))
        {
			
			GameObject go = GameObject.Find("CarCenter");
			// All ten moves run within one click, so CarCenter ends at (0,0,9) and each index is
			// logged.
			for(int i = 0; i < 10; i++)
{
    go.transform.position = new Vector3(0,0,i);
 
    Debug.Log(i);
}
		}
        if (GUI.Button(new Rect(Screen.width - 130, 5, 120, 25), "Next Car >>"))
        {
        }
        if (GUI.Button(new Rect(Screen.width / 2 - 80, 5, 160, 25), "Back to 1 Player Menu"))
        {
            Application.LoadLevel(4);
        }
        GUI.EndGroup();
    }
	public void Main(){}
}
