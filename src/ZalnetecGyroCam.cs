using UnityEngine;

/// <summary>
/// Turns the rocket's camera with the phone's gyroscope, so tilting the phone turns Raketa's heading.
/// </summary>
public class ZalnetecGyroCam : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		Input.gyro.enabled = true;
	}
	
	// Update is called once per frame
	void Update () {
		transform.rotation = Input.gyro.attitude;
	}
}
