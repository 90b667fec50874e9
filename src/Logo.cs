/*
 * Shows logo_texture on a GUITexture object through timed phases measured from Start: a wait, a
 * fade-in, a hold, a fade-out and a final wait, after which it closes itself and activates
 * next_object. When scipable is set, pressing and then releasing any key closes it early.
 */
using UnityEngine;

public class Logo : MonoBehaviour
{

	public Texture2D logo_texture;

	public float pre_time;
	public float fade_in_time;
	public float show_time;
	public float fade_out_time;
	public float post_time;

	public GameObject next_object;
	public bool scipable;

	private GameObject platno;
	private Color color;
	private float start_time;
	private bool enable = true;
	private bool skip;
	private Vector2 logo_scale;
	
	
	
	
	void Start ()
	{
		color = Color.gray;
		color.a = 0;
		platno = new GameObject ("Platno_logo");
		platno.AddComponent ("GUITexture");
		platno.guiTexture.texture = logo_texture;
		platno.transform.position = new Vector3 (0.05f, 0.4f, 10);
		platno.transform.localScale = new Vector3 (0, 0, 1);
		platno.guiTexture.color = color;
		start_time = Time.time;
	
	}
	
	void OnGUI ()
	{
		
	
		
		// Scales the logo by Screen.width/2000: a 400-pixel-wide texture on a 1000-pixel-wide
		// screen is drawn 200 pixels wide.
		platno.guiTexture.pixelInset = new Rect (0, 0, logo_texture.width / (2000.0f / Screen.width), logo_texture.height / (2000.0f / Screen.width));
		Debug.Log (Screen.width);
		GUI.depth = 10;
		
		if (Time.time - start_time > pre_time && enable) {
			
			// Alpha rises linearly to a cap of 0.5, so halfway through fade_in_time it is 0.25.
			color.a = Mathf.Min ((Time.time - start_time - pre_time) / fade_in_time * 0.5f, 0.5f);
			platno.guiTexture.color = color;
			
			if (Time.time - start_time - pre_time - fade_in_time > show_time) {
			
				// Alpha can fall below zero after fade_out_time, which the check below accepts
				// with <= 0.
				color.a = 0.5f - (Time.time - start_time - pre_time - fade_in_time - show_time) / fade_out_time * 0.5f;
				platno.guiTexture.color = color;
			
				if (color.a <= 0 && Time.time - start_time - pre_time - fade_in_time - show_time - fade_out_time > post_time) {

					Close_intro ();
					
				}
				
			}
			
		}
		
		if (Input.anyKey && scipable) {
			
			skip = true;
			
		}
		
		// Closes only once every key is released, not on the press itself.
		if (!Input.anyKey && skip) {
			
			Close_intro ();
			
		}
		
	}
	
	
	void Close_intro ()
	{
		
		Destroy (platno);
		next_object.active = true;
		Destroy (gameObject);
		
	}
	
}
