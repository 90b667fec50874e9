using UnityEngine;

/// <summary>
/// A tap on a collider listed in infoTable shows that row's name and text in a window at the bottom
/// right.
/// </summary>
public class InfoWindow : MonoBehaviour {
	
	// TextAsset with information table
	public TextAsset infoTable;
	
	// windowskin - color set into style GUI color for adjust transpatrenting
	public GUISkin windowSkin;
	
	// head font and font for information have different size
	public Font[] fonts;
	public GUITexture pinTexture;
	
	// percentage value from screen resolution
	public Vector2 winSize;
	
	// top padding. The window show on center height of 3D object
	public Vector2 windowOffset;
	
	// We have one texture for head of window and second for body
	public Texture2D[] windowBackgroundTexture;

	// pointers
	//	current camera
	public GameObject camera;
	
	// info window data
	private string[] infos;			//information id
	private string infoName;			
	private string info;
	
	// mouse click position
	private Vector3 mousePos;
	
	// this variable stings raycast collision points
	private RaycastHit hit;
	
	// show window if true and click to specified object
	private bool showWindow;
	
	// vector for position of info window
	private Vector2 windowPos;
	
	// dummy game object for setup info window position
	private GameObject dummyTarget;
	
	private LineRender lineRender;

	// object clicked
	public Selector selector;
	
	// precalculate window sizes
	private Vector2 windowSize;
	
	//this is offset for info window head because head of info window has different height
	private float headY;
	
	// percentage value from screen resolution for specify head height
	public float headSize = 0.08f;
	
	// actual selected object
	private string actualSelection = string.Empty;
	
	// info window has been closing after one second.
	private bool fade;
	// this float value use for alpha value during closing
	private float windowAlpha = 1;
	
	/// <summary>
	/// Screen position at touch Began, compared at Ended to tell a tap from a drag.
	/// </summary>
	private Vector3 touchBegan;
	
	// Use this for initialization
	private void Start () {
		
		// create dummy game object. This object is reference to set info window position
		dummyTarget = new GameObject("InfoWindowTarget");
		
		// get the reference to current camera because we use multiple cameras in this application
		GameObject tmpCam = Camera.main.gameObject;
		lineRender = tmpCam.GetComponent<LineRender>();
		
		// Widths up to 1190 take fonts 0 and 2, larger ones 1 and 3, so fonts needs at least four
		// entries.
		if(Screen.width <= 1190) {
			// Small resolution (e.g. 1024x768)
			windowSkin.box.font = fonts[0];
			windowSkin.label.font = fonts[2];
		}  else {
			// Big resolution (e.g. 1920x1200)
			windowSkin.box.font = fonts[1];
			windowSkin.label.font = fonts[3];
		}
		
	}
	
	// show info text and hide if click on other place
	private void LateUpdate()
	{	
		// do only if this camera is active
		if(camera.active) {
			// Once the tapped point is out of sight, the window fades out.
			if(showWindow && !TargetIsVisible()) {
				fade = true;
			}
			// Windows builds use the mouse; a click counts only when released at the exact press
			// position.
			if(Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer) {
				// on mouse is click reserved mouse position
				if(Input.GetMouseButtonDown(0)) {
					mousePos = Input.mousePosition;
				}
				// if happen click event and mouse position is same from previs position show window
				if(Input.GetMouseButtonUp(0) && Input.mousePosition == mousePos) {
					CheckTouch();
				}
			} else if(Input.touchCount==1) {
				Touch touch = Input.GetTouch(0);
				if(touch.phase == TouchPhase.Began) {
					touchBegan = touch.position;
				} 
				else if(touch.phase == TouchPhase.Ended && Vector3.Distance(touchBegan, touch.position)<10) {
					CheckTouch();
				}
			}
		}
	}
	
	private void OnGUI()
	{	
		// Calculate head height and window sizes
		headY = Screen.height * headSize;
		windowSize.x = winSize.x * Screen.width;
		windowSize.y = winSize.y * Screen.height;
		
		
		// info stays null until the first selection, so no position is computed before then.
		if(info != null) {
			// set position
			windowPos.x = Screen.width - windowSize.x;
			// Height grows by 0.57 pixels per text character. With 200 characters and headY 64,
			// the window starts 178 pixels above the bottom.
			windowPos.y = Screen.height - (info.Length * 0.57f + headY);
		}
		
		// draw only if is this gui camera activ and have to be visible info window
		lineRender.enabled = camera.active && showWindow && selector.selected;
		if(lineRender.enabled) {
			// The leader line runs from the tapped point on screen to the window.
			lineRender.SetLinePos(Camera.main.WorldToScreenPoint(dummyTarget.transform.position), windowPos);
			// do only when information selecting
			if(fade) {
				// opacity setup. Glow out
				windowAlpha = windowAlpha - 0.01f;
				// Alpha drops by 0.01 per OnGUI call, so fade time depends on GUI event count; it
				// is reset to 1 for the next showing.
				if(windowAlpha <= 0) {
					showWindow = false;
					fade = false;
					windowAlpha = 1;
				}
			}
			
			// prepare color and setting them int GUI 
			Color alpha = Color.white;
			alpha.a = windowAlpha;
			GUI.color = alpha;
			
			// setup style 
			GUI.skin = windowSkin;

			// window
			GUI.BeginGroup(new Rect(windowPos.x, windowPos.y, windowSize.x, info.Length * 0.60f + headY));
				
				// head of group a bottom group
				GUI.skin.box.normal.background = windowBackgroundTexture[0];
				GUI.Box(new Rect(0, 0, windowSize.x, headY), infoName);
				// The box style belongs to the shared skin, so its background is swapped between
				// the head and body boxes.
				GUI.skin.box.normal.background = windowBackgroundTexture[1];
				GUI.Box(new Rect(0, headY, windowSize.x, info.Length * 0.57f), string.Empty);
				
				// information + name offset on y-value 20 pixels because information box scrolling if we click on head (scrollbox use aditional 20 pixels)
				GUI.Label(new Rect(5, headY-10, windowSize.x-10, windowSize.y-20), info);
				
			GUI.EndGroup();
		}
	}
	
	
	// If an object is selected show information window
	private void RenderWindow()
	{
		if(selector.selected) {
			showWindow = true;
			pinTexture.enabled = true;
		}
	}
	
	// close out this window
	private void CloseWindow()
	{
		showWindow = false;
		pinTexture.enabled = false;
	}
	
	// if target is visible show window
	private bool TargetIsVisible()
	{
		// Cast a ray from target object to camera position
		Ray ray = new Ray(dummyTarget.transform.position, Camera.main.transform.position - dummyTarget.transform.position);
		
		// center offset we have to transform global 3D position to local position. All screen have position [0,0] on edge.
		Vector3 targetScreenPos = Camera.main.WorldToScreenPoint(dummyTarget.transform.position);
		// With nothing hit, visibility rests only on the screen-bounds test.
		if(!Physics.Raycast(ray, out hit, 100)) {
			// if the object is behind camera so the screen has not edges we can not compare values
			if(targetScreenPos.x > 0 && targetScreenPos.x < Screen.width && targetScreenPos.y > 0 && targetScreenPos.y < Screen.height) {	// if the object is visible return TRUE
				return true;
			} else {
				return false;
			}
		}
		// if there is a collision with out target object return TRUE
		if(hit.collider.name == actualSelection) {
			return true;
		}
		
		// default return FALSE
		return false;
	}
	
	// Check touch position with collision test
	private void CheckTouch()
	{
		// check each collider for touching
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		if(Physics.Raycast(ray, out hit, 100)) {
			// i counts table rows in step with Column's entries and is passed to Cell as the row.
			int i = 1;
			foreach(string s in TableReader.Column(infoTable, 1)) {
				if(s == hit.collider.name) {
					
					// Every matching row is applied, so the last match wins.
					actualSelection = s;
					infoName = TableReader.Cell(infoTable, i, 2);
					info = TableReader.Cell(infoTable, i, 3);

					// Setup dummy object for specify new position for info window
					dummyTarget.transform.position = hit.point;
					// Parenting makes the anchor follow the selected object.
					dummyTarget.transform.parent = hit.collider.transform;

					RenderWindow();
				}
				i++;
			}
		}
		else
		{	
			// A tap on empty space closes the window.
			CloseWindow();
		}
	}
}
