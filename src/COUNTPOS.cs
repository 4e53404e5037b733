/*
 * A car tagged Player or racerN entering this checkpoint raises its cars.countpos slot (0 or N)
 * and its car_number.number; the player's rank is then recounted as 1 plus each racer, up to the
 * "cars" pref, with more laps, or more checkpoints at equal laps, and gamecode.enemypassed gets
 * the rank minus 1.
 */
using UnityEngine;
/// <summary>
/// A checkpoint: counts the cars through it and works out the player's position.
/// </summary>
public class COUNTPOS : MonoBehaviour {
	public static int playerposition;
	void Awake () {
		playerposition = 1;
	}
	void OnTriggerEnter (Collider cl) {
		int slot;
		if (cl.gameObject.tag == "Player") {
			slot = 0;
		} else if (cl.gameObject.tag.StartsWith ("racer")) {
			slot = int.Parse (cl.gameObject.tag.Substring (5));
		} else {
			return;
		}
		cars.countpos [slot]++;
		cl.GetComponent<car_number> ().number++;
		playerposition = 1;
		for (int k = 1; k <= PlayerPrefs.GetInt ("cars"); k++) {
			if (cars.laps [k] > cars.laps [0] || (cars.laps [k] == cars.laps [0] && cars.countpos [k] > cars.countpos [0])) {
				playerposition++;
			}
		}
		FindObjectOfType<gamecode> ().enemypassed = playerposition - 1;
	}
}
