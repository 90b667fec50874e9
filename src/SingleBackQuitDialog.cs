/*
 * Escape loads LevelToLoad when it is zero or more; otherwise it toggles a quit dialog and flips
 * the active state of every DisabledObjects entry each time. While the dialog is shown, a
 * full-screen button with no style catches clicks behind the window, whose Back and Quit buttons
 * close the dialog or quit.
 */
using UnityEngine;

public class SingleBackQuitDialog : MonoBehaviour
{
	public GUISkin CustomSkin;
	public string WindowText;
	public string WindowName;
	public string BackButtonText;
	public string QuitButtonText;
	public GameObject[] DisabledObjects;
	public Rect DialogRect;
	public Rect TextRect;
	public Rect ButtonQuitRect;
	public Rect ButtonBackRect;
	
	public int LevelToLoad = 1;
	private bool ShowQuit;

	void Start()
	{
		// DialogRect is given as screen fractions and converted to pixels once; the text and
		// button rects stay fractions of the dialog's size.
		DialogRect.x *= Screen.width;
		DialogRect.width *= Screen.width;
		
		DialogRect.y *= Screen.height;
		DialogRect.height *= Screen.height;
	}

	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(LevelToLoad>=0) 
			{
				Debug.Log("SingleBackQuitDialog: loading level "+LevelToLoad);
				Application.LoadLevel(LevelToLoad);
			}
			else
			{
				Debug.Log("SingleBackQuitDialog: Application.Quit");
				SwitchQuit();
			}			
		}
	}
	
	void OnGUI()
	{		
		GUI.skin=CustomSkin;
		
		if(ShowQuit)
		{
			if (GUI.Button(new Rect(0,0, Screen.width, Screen.height),  string.Empty, GUIStyle.none)) {
		    }
			
			DialogRect = GUI.Window(0, DialogRect, DoDialogWindow, "Quit Dialog");			   
		}		
	}
	
	void SwitchQuit()
	{
		TogleObjects(DisabledObjects);
		ShowQuit=!ShowQuit;
	}
	
	void TogleObjects(GameObject[] gos)
	{
		foreach (GameObject go in gos)
			go.active=!go.active;
	}
	
	void DoDialogWindow(int windowID)
	{
		// TextRect (0.1, 0.2, 0.8, 0.3) in a 400×200 dialog gives (40, 40, 320, 60).
		GUI.Label(new Rect(TextRect.x*DialogRect.width, TextRect.y*DialogRect.height, TextRect.width*DialogRect.width, TextRect.height*DialogRect.height), WindowText);
		
		if (GUI.Button(new Rect(ButtonBackRect.x*DialogRect.width, ButtonBackRect.y*DialogRect.height, ButtonBackRect.width*DialogRect.width, ButtonBackRect.height*DialogRect.height), BackButtonText)) {
			SwitchQuit();
		}
		
		if (GUI.Button(new Rect(ButtonQuitRect.x*DialogRect.width, ButtonQuitRect.y*DialogRect.height, ButtonQuitRect.width*DialogRect.width, ButtonQuitRect.height*DialogRect.height), QuitButtonText)) {
			Application.Quit();
		}
	}	
}
