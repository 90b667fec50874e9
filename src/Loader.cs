using UnityEngine;

public class Loader : MonoBehaviour {
	
	public GUISkin skin;
		
	// Use this for initialization
	void Start () {
		// erase logo scene
		if(Application.loadedLevel==0 || Application.loadedLevel==5){
			Application.LoadLevel(1);
		}
	}
	
	// draw menu button
	void OnGUI () {
		// add menu button to gallery
		if(Application.loadedLevel==2) {
			GUI.skin = skin;
			// Lower depth draws on top, so the button sits above gallery GUI at depth 1.
			GUI.depth = -50;
			if(GUI.Button(new Rect(0,0,Screen.width*0.2f,Screen.height*0.05f), "MENU")) {
				Application.LoadLevel(5);
			}
		}
	}
}
