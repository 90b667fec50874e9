using UnityEngine;

/// <summary>
/// Shows only the selected object's collider renderer and pulses the shared material's alpha on it.
/// </summary>
public class Illuminator : MonoBehaviour {

	public Selector selector;				// Selector Component
	public GameObject collMesh;		// empty GameObject with coll. boxes as childs
	public Material material;		// mat to illuminate with intensity to reach
	
	private Renderer currentRenderer;		// object hit
	private Renderer lastRenderer;			// object hit but 1 frame ago
	private Renderer[] renderers;
	
	private float alpha;					// alpha value for fade
	private float tick;
	private Color color;
	private int fadeDirection = 1;
	
	private void Start () {
		
		// disable collider meshes
		Renderer[] aRenderers = collMesh.GetComponentsInChildren<Renderer>();
		// Collider meshes stay hidden until selected.
		foreach(Renderer r in aRenderers)
			r.enabled = false;
		color = material.color;
	}

	// Update is called once per frame
	private void Update () {
		
		if(selector.selected) {
			currentRenderer = selector.selected.renderer;
		} else {
			currentRenderer = null;
		}
		
		// Renderers are toggled only when the selection changes.
		if(currentRenderer != lastRenderer) {
			if(currentRenderer)
				currentRenderer.enabled = true;
			if(lastRenderer)
				lastRenderer.enabled = false;
			
			lastRenderer = currentRenderer;
		}
		
		if(currentRenderer) {
			// fade effect
			alpha += fadeDirection * Time.deltaTime * 3f;
			// Alpha rises at 3 per second past 0.8, falls to 0, holds for one second, then rises
			// again.
			if(alpha>0.8f)
				fadeDirection = -1;
			if(alpha<=0) fadeDirection = 0;
			if(fadeDirection == 0){
				tick+=Time.deltaTime;
				if(tick>1f) {
					fadeDirection = 1;
					tick = 0;
				}
			}
			
			color.a = alpha;
			material.color = color;
		}
	}
}
