using UnityEngine;

/// <summary>
/// Picks one font for every skin from screen size, so all IMGUI text scales together.
/// </summary>
public class ChangeSkinFont : MonoBehaviour {
	
	public Font FontLD;
	public Font FontSD;
	public Font FontHD;
	
	public GUISkin[] GuiSkins ;
	
	// Use this for initialization
	void Start () {
		// The checks run in order, so the 1500 test overrides the 900 one; below both the LD font
		// stays.
		Font tmpFont = FontLD;
		// SD Monitor (1920x1200 - 16 : 10, 1920x1080 - 16 : 9)
		if (Screen.width > 900 || Screen.height > 900) {
			tmpFont = FontSD;
		}
		// HD Monitor 3840x2400 - 16 : 10, 3840x2160 - 16 : 9
		if (Screen.width > 1500 || Screen.height > 1500) {
			tmpFont = FontHD;
		}
		foreach(GUISkin skin in GuiSkins){
			skin.font = tmpFont;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
