using UnityEngine;

public class loopaniom : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Calls Play every frame, so the animation restarts as soon as it ends.
		GetComponent<Animation> ().Play ();
	}
}
