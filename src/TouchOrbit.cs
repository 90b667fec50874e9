using System;
using UnityEngine;

[System.Serializable]
public class ZoomGroup
{
	public bool enable;
	public float distance = 10;
	public float distanceMin = 3;
	public float distanceMax = 15;
	public int speed = 10;	
}

[System.Serializable]
public class LimitsGroup
{
	public bool xEnable;
	public bool yEnable;
	public float xMin;
	public float xMax;
	/// <summary>
	/// Vertical orbit defaults allow from 20 below to 80 above.
	/// </summary>
	public float yMin = -20;
	public float yMax = 80;
}

[System.Serializable]
public class SettingsGroup
{
	public bool vertical_mirror;
	public bool horizontal_mirror;		
	public bool showCursor;
}

[System.Serializable]
public class SpeedsGroup
{
	public float xOrbit = 250f;
	public float yOrbit = 120f;
	public float brake = 10f;
    public float minSpeed = 0.01f;
}

[System.Serializable]
public class RotTowardGroup
{
	public float Accelerate;
	public float Decelerate;
	public float EndSnap;
}

/// <summary>
/// Orbits the camera round target at zoom.distance: a one-finger drag turns it, a two-finger pinch
/// zooms it.
/// </summary>
public class TouchOrbit : MonoBehaviour
{
	public Transform target;
	public ZoomGroup zoom = new ZoomGroup();
	public LimitsGroup limits = new LimitsGroup();
	public SettingsGroup settings = new SettingsGroup();
	public SpeedsGroup speeds = new SpeedsGroup();
	
	private float x;
	private float y;
	private float xSpeed;
	private float ySpeed;
	
	void Start ()
	{
		Vector3 angles = transform.eulerAngles;
		x = angles.y;
		y = angles.x;
		Screen.showCursor = settings.showCursor;
	}
	
	// After Update, so the camera follows the target that Selector moved this frame.
	void LateUpdate ()
	{
		if(TouchManager.touchCount == 1 && TouchManager.EventType == TouchManager.EEventType.Drag && TouchManager.GetTouch(0).phase != TouchPhase.Ended)
		{
			// Dragging one screen width turns the orbit by xOrbit degrees, one screen height by yOrbit.
			Vector2 delta = TouchManager.GetTouch(0).deltaPosition;
			xSpeed = delta.x / Screen.width * speeds.xOrbit * (settings.horizontal_mirror ? -1 : 1);
			ySpeed = delta.y / Screen.height * speeds.yOrbit * (settings.vertical_mirror ? -1 : 1);
		}
		else
		{
			// After release the turn slows down until it stops.
			xSpeed = Mathf.Lerp(xSpeed, 0, speeds.brake * Time.deltaTime);
			ySpeed = Mathf.Lerp(ySpeed, 0, speeds.brake * Time.deltaTime);
			if(Mathf.Abs(xSpeed) < speeds.minSpeed) xSpeed = 0;
			if(Mathf.Abs(ySpeed) < speeds.minSpeed) ySpeed = 0;
		}
		
		x += xSpeed;
		y -= ySpeed;
		if(limits.xEnable) x = Mathf.Clamp(x, limits.xMin, limits.xMax);
		if(limits.yEnable) y = Mathf.Clamp(y, limits.yMin, limits.yMax);
		
		if(zoom.enable && TouchManager.touchCount == 2)
		{
			// Fingers moving apart by one screen width bring the camera zoom.speed units closer.
			FakeTouch t0 = TouchManager.GetTouch(0);
			FakeTouch t1 = TouchManager.GetTouch(1);
			float prevDist = ((t0.position - t0.deltaPosition) - (t1.position - t1.deltaPosition)).magnitude;
			float curDist = (t0.position - t1.position).magnitude;
			zoom.distance = Mathf.Clamp(zoom.distance + (prevDist - curDist) / Screen.width * zoom.speed, zoom.distanceMin, zoom.distanceMax);
		}
		
		Quaternion rotation = Quaternion.Euler(y, x, 0);
		transform.rotation = rotation;
		transform.position = rotation * new Vector3(0, 0, -zoom.distance) + target.position;
	}
}
