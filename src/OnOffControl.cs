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
	
	void OnMenuButton (int param) {
		CurState = !CurState;
		ControlledObject.active = CurState;
	}
}
