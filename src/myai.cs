using UnityEngine;

public class myai : MonoBehaviour {
	public Transform[] cubes;
	int i;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		print (Vector3.Distance (transform.position, cubes [i].position).ToString ());
		// Moves on to the next waypoint within 2 units. There is no wrap, so passing the last one
		// goes out of range.
		if (Vector3.Distance (transform.position, cubes [i].position) < 2f) {
			i++;
		}
		transform.LookAt (cubes [i]);
	}
}
