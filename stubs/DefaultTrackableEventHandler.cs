// Stands in for Vuforia's tracked-target handler: the tracker is a camera and a library that can't
// be had here, so the start reports the target found or lost through SetTracked.
using UnityEngine;

public class DefaultTrackableEventHandler : MonoBehaviour
{
	public System.Action OnFound;
	public System.Action OnLost;

	public void SetTracked(bool found)
	{
		System.Action handler = found ? OnFound : OnLost;
		if (handler != null) handler();
	}
}
