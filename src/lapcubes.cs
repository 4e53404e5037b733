using UnityEngine;
/// <summary>
/// Holds trigger flags, but entering the trigger does nothing.
/// </summary>
public class lapcubes : MonoBehaviour {
	public bool isstart;
	public bool iscenter;
	public bool isfinish;
	bool center;
	bool start;
	bool finish;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnTriggerEnter(Collider cl){
		if (isstart) {
			if (center && finish) {
			} 
		}
	}
	
}
