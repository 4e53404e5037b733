using UnityEngine;
/// <summary>
/// On every car: the checkpoints it has passed, how far it has driven, and its rank from measure.
/// </summary>
public class car_number : MonoBehaviour {
	public int number;
	public int carnumber;
	public int total;
	public float distance;
	Vector3 last;
	void Start () {
		last = transform.position;
	}
	void Update () {
		distance += Vector3.Distance (last, transform.position);
		last = transform.position;
	}
}
