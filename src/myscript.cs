using UnityEngine;

public class myscript : MonoBehaviour {
	Vector3 startposition;
	Vector3 vc1;
	// Use this for initialization
	void Start () {
		// Stores the starting position.
		startposition = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
