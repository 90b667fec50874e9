/*
 * Turns a short click or single tap into a focus move. MakeFocus raycasts from the press position,
 * and over the next frames Update slides cameraTarget and TouchOrbit's zoom distance toward the
 * hit object, or toward fixed default values on a miss. All of this runs only while camera is
 * active; otherwise selected is cleared each frame.
 */
using UnityEngine;

public class Selector : MonoBehaviour
{
	public GameObject selected;	
	Vector3 clickPosStart = new Vector3(-10000,-10000,-10000); 
	Touch touch;
	public GameObject cameraTarget;
	public GameObject camera;
	public TouchOrbit touchOrbit;
	
	bool moveTarget;
	float tick;
	float startDistance;
	float targetDistance;	
	Vector3 startTargetPos;
	Vector3 endTargetPos;
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(camera.active) 
		{
			if((Application.platform == RuntimePlatform.WindowsEditor)||(Application.platform == RuntimePlatform.WindowsPlayer))
			{				
				if(Input.GetMouseButtonDown(0))
				{				
					clickPosStart = Input.mousePosition;
				}
				
				// Counts as a click only if the release lies within 10 px of the press; touches
				// allow 15.
				if(Input.GetMouseButtonUp(0) &&Vector2.Distance(clickPosStart, Input.mousePosition) < 10)
				{
					MakeFocus();
				}
			}
			else 
			{
				if(Input.touchCount == 1)
				{
					touch = Input.GetTouch (0);
					
					if(touch.phase == TouchPhase.Began)
					{
						clickPosStart = touch.position;
					}
				
					if(touch.phase == TouchPhase.Ended && Vector2.Distance(clickPosStart, touch.position)<15)
					{
						MakeFocus();
					}
				}
			}
			
			if(moveTarget)
			{
				// A fixed step per frame, so the move takes about 20 frames whatever the frame
				// time; once tick passes 1, the end values are set directly.
				tick+=0.05f;
				if(tick>1)
				{				
					tick=0;
					moveTarget=false;
					// The last step lands on the end values, which float rounding can skip.
					cameraTarget.transform.position = endTargetPos;
					touchOrbit.zoom.distance = targetDistance;
				}
				else 
				{				
					cameraTarget.transform.position = Vector3.Lerp(startTargetPos, endTargetPos, tick);
					touchOrbit.zoom.distance = Mathf.Lerp(startDistance, targetDistance, tick);
				}
			}
		}
		else 
		{
			// MakeFocus also checks camera.active, so here it does nothing.
			selected=null;
			MakeFocus();			
		}
	}
	
	GameObject GetSelectedObj(Vector3 clickPos)
	{
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay(clickPos);
		
    	if (Physics.Raycast(ray, out hit, 100)) 
		{                       
        	return hit.collider.gameObject;
        }
		
		return null;
	}
	
	/// <summary>
	/// Largest extent of the renderer bounds: bounds of 2×5×3 give 5, so the focus distance becomes
	/// 10.
	/// </summary>
	float GetObjSize(GameObject gameObject)
	{
		Vector3 objSize = gameObject.renderer.bounds.size;	    
		float size = objSize.x;
		
		if(objSize.y>size) 
			size = objSize.y;
		
		if(objSize.z>size) 
			size = objSize.z;
		
		return size;
	}
	
	
	void MakeFocus()
	{
		if(camera.active) 
		{
			selected = GetSelectedObj(clickPosStart);
			moveTarget=true;			
			tick=0;
			startTargetPos = cameraTarget.transform.position;			
			startDistance = touchOrbit.zoom.distance;
			
			if(selected)
			{
				targetDistance = GetObjSize(selected) * 2; 
				endTargetPos = selected.transform.position;
			}
			else 
			{
				targetDistance = 45;				
				endTargetPos = new Vector3(-18.9f, 2.4f, 0);	
			}	
		}
	}
}
