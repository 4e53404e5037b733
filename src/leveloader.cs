/*
 * Fills a loading bar image from 0.1 to 1 in tenths, with the first step after one second and each
 * later step half a second apart, about five and a half seconds in all.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class leveloader : MonoBehaviour {
	public Image green;
	// Use this for initialization
	void Start () {
	
		StartCoroutine (imager ());

	}
	
	// Update is called once per frame
	void Update () {
	}
	IEnumerator imager(){
		yield return new WaitForSeconds (1f);
		green.fillAmount = .1f;
		yield return new WaitForSeconds (.5f);
		green.fillAmount = .2f;
		yield return new WaitForSeconds (.5f);
		green.fillAmount = .3f;
		yield return new WaitForSeconds (.5f);
		green.fillAmount = .4f;
		yield return new WaitForSeconds (.5f);
		green.fillAmount = .5f;
		yield return new WaitForSeconds (.5f);
		green.fillAmount = .6f;
		yield return new WaitForSeconds (.5f);
		green.fillAmount = .7f;
		yield return new WaitForSeconds (.5f);
		green.fillAmount = .8f;
		yield return new WaitForSeconds (.5f);
		green.fillAmount = .9f;
		yield return new WaitForSeconds (.5f);
		green.fillAmount = 1f;
	}
}
