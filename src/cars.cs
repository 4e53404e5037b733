using UnityEngine;
/// <summary>
/// Laps and checkpoints passed this lap, one slot per racer: 0 the player, 1 to 8 racer1 to racer8.
/// </summary>
public class cars : MonoBehaviour {
	public static int[] laps;
	public static int[] countpos;
	void Awake () {
		laps = new int[9];
		countpos = new int[9];
	}
}
