/*
 * Draws one centered link button on each GUI pass while enabled, and pressing it opens a web page;
 * ShowAbout sets the flag that allows drawing.
 */
using UnityEngine;

public class About : MonoBehaviour {

    public GUISkin guiskin;
    bool skip = false;
    int x = 0;
    Vector2 startTouch, endTouch;
    bool enable = true;

    void OnGUI()
    {
        if (enable)
        {
            GUI.skin = guiskin;
            // The left edge is half the width minus an eighth, which centers a quarter-width
            // button; at 800 px wide it spans 300 to 500.
            if (GUI.Button(new Rect((Screen.width / 2) - (Screen.width / 8), Screen.height * 0.55f, Screen.width / 4, 40), "WWW.GAMESTUDIO.EXAMPLE"))
            {
                Application.OpenURL("http://www.gamestudio.example");
            }
        }
    }

    public void ShowAbout()
    {
        enable = true;
    }
}
