/*
 * Marks this object to survive level loads, or destroys it on Awake if more than one
 * SinglePersistent exists.
 */
using UnityEngine;

public class SinglePersistent : MonoBehaviour {

	void Awake() {
       Object[] objs = FindObjectsOfType(typeof(SinglePersistent));
		
		Debug.Log("cnt: "+objs.Length);
       if (objs.Length > 1)
           Destroy(this.gameObject);
       else
           DontDestroyOnLoad(this.gameObject);
	}
}
