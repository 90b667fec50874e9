using UnityEngine;

public class Intro : MonoBehaviour {
	
	private GameObject platno;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Switches to scene 1 on the first Update, so this scene only shows briefly.
		Application.LoadLevel(1);
	}
}
