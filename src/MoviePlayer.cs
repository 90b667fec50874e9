/*
 * Adds a centered GUITexture object, plays androidMovie full screen over black with full controls,
 * then loads the level numbered level from Update.
 */
using UnityEngine;

public class MoviePlayer : MonoBehaviour {
	
	private GameObject platno;
	public int level;
	public string iOSMovie;
	public string androidMovie;
	
	// Use this for initialization
	void Start () {
		platno = new GameObject("Platno_movie");
		platno.AddComponent("GUITexture");
		platno.transform.position = new Vector3 (0.5f, 0.5f, 0f);
		iPhoneUtils.PlayMovie(androidMovie, Color.black, iPhoneMovieControlMode.Full, iPhoneMovieScalingMode.AspectFit);
	}
	
	// Update is called once per frame
	void Update () {
		Application.LoadLevel(level);
	}
}
