/*
 * Counts laps with trigger volumes, each flagged as a start, center or finish trigger, writing
 * into the static arrays laps and countpos on cars, where index 0 is the player and 1 to 8 match
 * the "racer1" to "racer8" tags. The static center and finish flags are shared by all instances. A
 * player lap counts only when the player crosses start, then center, then start again; crossing a
 * finish trigger after start clears center and voids that lap. The race ends when the player
 * reaches the lap total or every rival has, setting gamefinished if any rival has at least as many
 * laps and gamenext otherwise.
 */
using UnityEngine;

public class lapcounter : MonoBehaviour {

	public bool isstart;
	public bool isfinish;
	public bool isceneter;
	int kl;
	bool gamecomplete;
	bool isfirsttime;
	public static bool finish;

	public static bool center;
	public static bool positions;
	/// <summary>
	/// Records rival tag numbers in the order they cross the start with two laps already done;
	/// sized from "cars".
	/// </summary>
	public static int[] carposition;
	int lapstotal;
	int pos;
	// Use this for initialization
	void Start () {
		lapstotal = PlayerPrefs.GetInt ("lappref");
		finish = false;
		center = false;
		carposition = new int[PlayerPrefs.GetInt ("cars")];
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnTriggerEnter(Collider cl){
		if (isstart) {
			if (cl.gameObject.tag == "racer1") {
				// A rival whose count is 2 before this crossing gets the next carposition slot;
				// pos counts per trigger instance.
				if (cars.laps [1] == 2) {
					carposition [pos] = 1;
					pos++;
				}
				cars.laps [1]++;
				cars.countpos [1] = 0;
			} else if (cl.gameObject.tag == "racer2") {
				if (cars.laps [2] == 2) {
					carposition [pos] = 2;
					pos++;
				}
				cars.laps [2]++;
				cars.countpos [2] = 0 ;
			} else if (cl.gameObject.tag == "racer3") {
				if (cars.laps [3] == 2) {
					carposition [pos] = 3;
					pos++;
				}
				cars.laps [3]++;
				cars.countpos [3] = 0;
			} else if (cl.gameObject.tag == "racer4") {
				if (cars.laps [4] == 2) {
					carposition [pos] = 4;
					pos++;
				}
				cars.laps [4]++;
				cars.countpos [4] = 0;
			} else if (cl.gameObject.tag == "racer5") {
				if (cars.laps [5] == 2) {
					carposition [pos] = 5;
					pos++;
				}
				cars.laps [5]++;
				cars.countpos [5] = 0;
			} else if (cl.gameObject.tag == "racer6") {
				if (cars.laps [6] == 2) {
					carposition [pos] = 6;
					pos++;
				}
				cars.laps [6]++;
				cars.countpos [6] = 0;
			} else if (cl.gameObject.tag == "racer7") {
				if (cars.laps [7] == 2) {
					carposition [pos] = 7;
					pos++;
				}
				cars.laps [7]++;
				cars.countpos [7] = 0;
			} else if (cl.gameObject.tag == "racer8") {
				if (cars.laps [8] == 2) {
					carposition [pos] = 8;
					pos++;
				}
				cars.laps [8]++;
				cars.countpos [8] = 0;
			}
			if (cl.gameObject.tag == "Player") {
				if (finish) {
					cars.laps [0] = cars.laps [0] + 1;
					if (cars.laps [0] == lapstotal ) {
						for (int yy = 1; yy <= PlayerPrefs.GetInt ("cars"); yy++) {
							if (cars.laps [yy] > cars.laps [0]) {
								gamecode.noofwinner++;
							}
						}
						gamecode.noofwinner = 0;
						// The count restarts here and takes in ties, so if the player has just
						// reached 3 and one rival also has 3, noofwinner is 1 and the race is
						// lost.
						for (int mm = 1; mm <= PlayerPrefs.GetInt ("cars"); mm++) {
							if (cars.laps [mm] >= cars.laps [0]) {
								gamecode.noofwinner++;
							}
						}
						if (gamecode.noofwinner>0) {
							gamecode.gamefinished = true;
						} else  {
							gamecode.gamenext = true;
						}
						
					}
				}
				// Arms the center trigger, which then sets finish for the next start crossing.
				center = true;
				finish = false;
			}
			// Together these loops leave gamecomplete true only when every rival has reached
			// lapstotal; with no rivals it keeps its previous value.
			for (int k = 1; k <= PlayerPrefs.GetInt ("cars"); k++) {
				
				if (cars.laps [k] >= lapstotal) {
					gamecomplete = true;
				} 
			}
			for (int j = 1; j <= PlayerPrefs.GetInt ("cars"); j++) {
				if (cars.laps [j] < lapstotal) {
					gamecomplete = false;   
				} 
			}

			if (gamecomplete)
			{
				for (int yy = 1; yy <= PlayerPrefs.GetInt ("cars"); yy++) {
					if (cars.laps [yy] > cars.laps [0]) {
						gamecode.noofwinner++;
					}
				}
				if (gamecode.noofwinner>0) {
					gamecode.gamefinished = true;
				} else  {
					gamecode.gamenext = true;
				}
			}
		}
		else if (isfinish) {
			if (cl.gameObject.tag == "Player") {
				center = false;
			}
		}
		else if (isceneter) {
			if (cl.gameObject.tag == "Player") {
				if (center) {
					finish = true;
				}
			}
		}
	}

}
