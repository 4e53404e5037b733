using UnityEngine;
using System.Collections;

public class horsseanim : MonoBehaviour {
	public float speed;
	public Sprite[] tx;
	int i;
	// Use this for initialization
	void Start () {
		StartCoroutine (cycle ());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Cycles the sprites forever; i wraps to 0 after the last one, so the loop condition stays
	/// true.
	/// </summary>
	IEnumerator cycle(){
		while (i<=tx.Length) {
			GetComponent<UnityEngine.UI.Image> ().sprite = tx [i];
			yield return new WaitForSeconds (speed);
			if (i != tx.Length - 1) {
				i++;
			} else {
				i = 0;
			}
		}
	}
}
