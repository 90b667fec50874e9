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
