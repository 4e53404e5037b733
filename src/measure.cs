/*
 * Each frame ranks the cars by distance, with the player's selected car placed in slot 0 at Start.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.Vehicles.Car;
public class measure : MonoBehaviour {
	public car_number[] mycar;
	public RCC_Camera grs;
	public car_number[] cars;
	public Transform[] cubes;
	int k;
	// Use this for initialization
	void Start () {
		cars [0] = mycar [PlayerPrefs.GetInt ("carselect") - 1];
	}
	
	// Update is called once per frame
	void Update () {
		for (int j = 0; j < cars.Length; j++) {
			cars [j].total = 0;
		for (int i = 0; i < cars.Length; i++) {
				if ((j != i) && (cars [j].distance) > (cars [i].distance)) {
					cars [j].total++;
				}
			}
			// A car that beats all others in distance counts Length - 1, so it gets carnumber 1;
			// for example, with 5 cars, the leader beats 4 and gets 1.
			cars [j].carnumber = cars.Length - (cars [j].total);
	}
	}
	IEnumerator inna(){
		while (k < 100) {
			yield return new WaitForSeconds (1f);
		}
	}
}
