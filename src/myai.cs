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
		// Moves on to the next waypoint within 2 units, and from the last one back to the first.
		if (Vector3.Distance (transform.position, cubes [i].position) < 2f) {
			i = (i + 1) % cubes.Length;
		}
		transform.LookAt (cubes [i]);
	}
}
