using UnityEngine;

public class OnOffControl : MonoBehaviour {
	
	public GameObject ControlledObject;
	private bool CurState;
	
	// Use this for initialization
	void Start () {
		// Mirrors the object's state at start, so the first menu press inverts it instead of
		// forcing a value.
		CurState = ControlledObject.active;
	}
	
	// The phone's menu key sends the menu button.
	void Update () {
		if(Input.GetKeyDown(KeyCode.Menu)) OnMenuButton(0);
	}
	
	void OnMenuButton (int param) {
		CurState = !CurState;
		ControlledObject.active = CurState;
	}
}
