using UnityEngine;

public class hider : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Hides this object three seconds after it starts.
		Invoke ("hideme",3f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void hideme(){
		gameObject.SetActive (false);
	}
}
