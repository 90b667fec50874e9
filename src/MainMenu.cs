/*
 * Stretches the background each GUI pass to one of two scales, chosen by whether the screen is
 * wider than 1.4:1; osa true stretches x, false stretches y.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	
	public GUITexture backg;
	public float scale4ku3;
	public float scale16ku9;
	
	public bool osa;	
	
	private void OnGUI () {	
		if(osa) {				
			if((float) Screen.width / Screen.height > 1.4f) {	
				backg.transform.localScale = new Vector3(scale16ku9, 1f, 1f); 
			} else {		
				backg.transform.localScale = new Vector3(scale4ku3, 1f, 1f);
			}
		} else {						
			if((float) Screen.width / Screen.height > 1.4f) {
				backg.transform.localScale = new Vector3(1f, scale16ku9, 1f);
			} else {		
				backg.transform.localScale = new Vector3(1f, scale4ku3, 1f);
			}
		}
	}
}
