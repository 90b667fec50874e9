/*
 * Shows one model at a time from gameObjects, picked by the SelectionSlider, scales all of them
 * with a vertical on-screen slider, and cycles skinObject's material with a button. Start hooks
 * its handlers onto the trackable and the slider, records each model's original scale and applies
 * the current scale. OnFound and OnLost toggle every renderer under the trackable, and OnSelect
 * reapplies that state after switching models.
 */
using UnityEngine;

public class Reactor : MonoBehaviour {
		
	public GUISkin GuiSkin;
	
	public DefaultTrackableEventHandler trackable;
	public SelectionSlider selectionSlider;
	public bool trackableActive;
	public GameObject[] gameObjects;
	/// <summary>
	/// Parallel to gameObjects. Rescaling always multiplies these stored originals, so repeated
	/// slider moves don't compound.
	/// </summary>
	public Vector3[] origScale;
	public GameObject skinObject;
	public Material[] skinMaterials;
	private int currSkinMat;
	public float scaleMin;
	public float scaleMax;
	public float scale;
	public Rect rectSlider;
	public float sliderSizeTH;
	public Rect rectButton;
	private GameObject actualObject;
	
	// Use this for initialization
	void Start () {
			
		trackable.OnFound = OnFound;
		trackable.OnLost = OnLost;
		selectionSlider.OnSelect = OnSelect;
		
		scale = Mathf.Clamp(scale, scaleMin, scaleMax);
			
		origScale = new Vector3[gameObjects.Length];
	
		int i=0;
		foreach (GameObject ago in gameObjects) 
		{
			origScale[i] = ago.transform.localScale;
			ago.transform.localScale = origScale[i] * scale;
				
			ago.active = false;
			i++;
		}
			
		if (skinObject != null)
			if (skinMaterials != null)
				if (skinMaterials.Length > 0)
					skinObject.renderer.material = skinMaterials[0];
		
		// Shows the model of the icon that the strip selects at start.
		OnSelect(SelectionSlider.GetActiveItem());
	}
	
	/// <summary>
	/// Activates only the element whose index equals id; an id outside the array hides all of them.
	/// </summary>
	public	void OnSelect(int id)
	{
		int i=0;
		foreach (GameObject ago in gameObjects) 
		{
			if (i == id)
				ago.active = true;
			else
				ago.active = false;
					
			i++;
		}
			
		Renderer[] rs = trackable.GetComponentsInChildren<Renderer>();
		foreach (Renderer r in rs)
			r.enabled = trackableActive;
	}
	
	public Rect ScaleRect(Rect r)
	{
		return new Rect(r.x * Screen.width, r.y * Screen.height, r.width * Screen.width, r.height * Screen.height);
	}
	
    public void OnGUI()
    {

		GUI.skin = GuiSkin;
		
		float sc = scale;
		// Start is scaleMax and end is scaleMin, so the top of the vertical track is the largest
		// scale; sliderSizeTH is the thumb size.
		scale = GUI.Slider(ScaleRect(rectSlider), scale, sliderSizeTH, scaleMax, scaleMin, GUI.skin.verticalSlider, GUI.skin.verticalSliderThumb, false, GUIUtility.GetControlID(145267, FocusType.Native));
		if (sc != scale)
		{
			for (int i=0; i<gameObjects.Length;i++)
				gameObjects[i].transform.localScale = origScale[i] * scale;
		}
			
		if (GUI.Button(ScaleRect(rectButton), "?", "skinButton"))
		{
			if (skinObject != null)
				if (skinMaterials != null)
					if (skinMaterials.Length > 0)
					{
						// Wraps round: with three materials, index 2 steps to 3 % 3 = 0.
						currSkinMat++;
						currSkinMat %= skinMaterials.Length;
						skinObject.renderer.material = skinMaterials[currSkinMat];
					}
		}
    }
	
	public void OnFound()
	{
		trackableActive = true;
		Renderer[] rs = trackable.GetComponentsInChildren<Renderer>();
		foreach (Renderer r in rs)
			r.enabled = trackableActive;
	}
	
	public void OnLost()
	{
		trackableActive = false;
		Renderer[] rs = trackable.GetComponentsInChildren<Renderer>();
		foreach (Renderer r in rs)
			r.enabled = trackableActive;
	}
}
