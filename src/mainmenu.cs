/*
 * Runs the menu scene: Start seeds default PlayerPrefs on first run and picks the opening panel
 * from "menu", which the race scene writes. The buttons store the chosen car, environment,
 * scenario and lap count in PlayerPrefs for the race scene to read, and play loads that scene
 * after a delay. levelselection locks each level button past the stored progress for the chosen
 * mode.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using Heyzap;

public class mainmenu : MonoBehaviour {
	public Sprite[] spss;
	public GameObject carselection;
	public GameObject main;
	public Sprite locked;
	public GameObject[] levels;
	public GameObject[] images;
	public GameObject image;
	public GameObject loading;
	public GameObject quitpanel;
	public GameObject levelpanel;
	public GameObject morepanel;
	public GameObject rb;
	public GameObject envoirment;
	public GameObject mode;
	public void backtomenu(GameObject gm){
		gm.SetActive (false);
	}

	public void open(GameObject gm){
		gm.SetActive (true);
	}
	public void opencar(){
		carselection.SetActive (true);
		main.SetActive (false);
	}
	void Start () {
		HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID",0);
		HZIncentivizedAd.Fetch ();
		// Only "timemode" is checked, but all three mode progress keys are set to 1 together on
		// first run.
		if (!PlayerPrefs.HasKey ("timemode")) {
			PlayerPrefs.SetInt ("timemode",1);
			PlayerPrefs.SetInt ("elimmode",1);
			PlayerPrefs.SetInt ("checkmode",1);
		}
		if (!PlayerPrefs.HasKey ("cash")) {
			PlayerPrefs.SetInt ("cash",0);
		}
		if (!PlayerPrefs.HasKey ("carselect")) {
			PlayerPrefs.SetInt ("carselect",1);
		}
		if (!PlayerPrefs.HasKey ("lockme")) {
			PlayerPrefs.SetInt ("lockme",1);
		}
		Time.timeScale = 1f;
		// "menu" 1 opens the main panel; 0 or an unset key opens the environment panel.
		if (PlayerPrefs.GetInt ("menu") == 1) {
			main.SetActive (true);
			envoirment.SetActive (false);
		} else {
			main.SetActive (false);
			envoirment.SetActive (true);
		}
		if (!PlayerPrefs.HasKey ("levelunlock"))
			PlayerPrefs.SetInt ("levelunlock", 1);
		if (PlayerPrefs.GetInt ("RemoveAD") == 1) {
			rb.SetActive (false);
		}
	}
	public void openenvoiement(GameObject gm){
		envoirment.SetActive (true);
		gm.SetActive (false);
	}
	public void selectenvoirment(int en){
		PlayerPrefs.SetInt ("envoirment",en);
	}
	public void selectcar(int car){
		PlayerPrefs.SetInt ("carselect",car);
	}
	public void selectmode(int scenario){
		PlayerPrefs.SetInt ("scenario",scenario);
	}
	public void openmode(GameObject gm){
		mode.SetActive (true);
		gm.SetActive (false);
	}
	public void gotomain(){
		envoirment.SetActive (false);
		carselection.SetActive (true);
	}
	/// <summary>
	/// The lap count doubles as the level number: the race scene gives lap count × 100 seconds in
	/// time mode and compares it with the mode's progress.
	/// </summary>
	public void play(int laps){
		image.SetActive (true);
		loading.SetActive (true);
		PlayerPrefs.SetInt ("lappref",laps);
		// Alternates ad types: at 0 it shows an interstitial when the ads object's check passes
		// and flips to 1, and at 1 it shows a Unity Ads ad and flips back to 0; a failed check
		// leaves the state at 0.
		if (PlayerPrefs.GetInt ("racer2loose1") == 0) {
			if (GameObject.FindGameObjectWithTag ("ads").GetComponent<GoogleMobileAdsDemoScript> ().check ()) {
				GameObject.FindGameObjectWithTag ("ads").GetComponent<GoogleMobileAdsDemoScript> ().ShowIntersitial ();
				PlayerPrefs.SetInt ("racer2loose1",1);
			}
		} else if (PlayerPrefs.GetInt ("racer2loose1") == 1) {
			PlayerPrefs.SetInt ("racer2loose1",0);
			Advertisement.Show ();
		}

		// The 3.5 second delay keeps the loading image on screen before the scene loads.
		Invoke ("plzload", 3.5f);
	}
	void plzload(){
		// Scenario 3 runs in scene 3, and every other scenario runs in scene 2.
		if (PlayerPrefs.GetInt ("scenario") == 3) {
			Application.LoadLevel (3);
		} else {
			Application.LoadLevel (2);
		}
	}
	public void levelselection(){
		if (PlayerPrefs.GetInt("scenario") == 1) {
			// Button i unlocks once i + 1 is within the progress, so timemode 4 unlocks levels[0]
			// to levels[3] and locks the other six; levels and spss each need ten entries.
			for(int i=0;i<=9;i++){
				if (i + 1 > PlayerPrefs.GetInt ("timemode")) {
					levels [i].GetComponent<UnityEngine.UI.Image> ().sprite = locked;
					levels [i].GetComponent<UnityEngine.UI.Button> ().enabled = false;
				} else {
					levels [i].GetComponent<UnityEngine.UI.Image> ().sprite = spss[i];
					levels [i].GetComponent<UnityEngine.UI.Button> ().enabled = true;
				}
			}

		}
		if (PlayerPrefs.GetInt("scenario") == 2) {
			for(int i=0;i<=9;i++){
				if (i + 1 > PlayerPrefs.GetInt ("elimmode")) {
					levels [i].GetComponent<UnityEngine.UI.Image> ().sprite = locked;
					levels [i].GetComponent<UnityEngine.UI.Button> ().enabled = false;
				} else {
					levels [i].GetComponent<UnityEngine.UI.Image> ().sprite = spss[i];
					levels [i].GetComponent<UnityEngine.UI.Button> ().enabled = true;
				}
			}
		}
		if (PlayerPrefs.GetInt("scenario") == 3) {
			for(int i=0;i<=9;i++){
				if (i + 1 > PlayerPrefs.GetInt ("checkmode")) {
					levels [i].GetComponent<UnityEngine.UI.Image> ().sprite = locked;
					levels [i].GetComponent<UnityEngine.UI.Button> ().enabled = false;
				} else {
					levels [i].GetComponent<UnityEngine.UI.Image> ().sprite = spss[i];
					levels [i].GetComponent<UnityEngine.UI.Button> ().enabled = true;
				}
			}
		}
		levelpanel.SetActive (true);
		mode.SetActive (false);
	}
	private void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:


			break;
		case ShowResult.Skipped:


			break;
		case ShowResult.Failed:

			break;
		}
	}
	public void levelselectionback(){
		mode.SetActive (true);
		levelpanel.SetActive (false);

	}	
	// Update is called once per frame
	void Update () {
	}
	public void more(){
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
	}

	public void rate(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.examplestudio.desertracing.uphill.traffic.offroadclimb");
	}
	public void quitclick(){
		// Unless ads are removed, a rewarded video is shown if ready, and otherwise an
		// interstitial, before the quit panel opens.
		if (PlayerPrefs.GetInt ("RemoveAD") != 1) {
			if(Advertisement.IsReady("rewardedVideo")){
				var options = new ShowOptions { resultCallback = HandleShowResult };
				Advertisement.Show("rewardedVideo", options);
			}
			else
			{
				HZInterstitialAd.Show();
			}
		}
		quitpanel.SetActive (true);
	}
	public void share(){
		StartCoroutine (ShareAndroidText ());
		
	}
	/// <summary>
	/// Waits for the end of the frame, then builds an Android ACTION_SEND plain-text intent with a
	/// subject and store link, wraps it in a chooser and starts it from Unity's current activity;
	/// it relies on Android Java classes.
	/// </summary>
	IEnumerator ShareAndroidText(){
		yield return new WaitForEndOfFrame();
		
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject>("setType", "text/plain");
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "Cholistan Desert Safari : Jeep Rally 2018 ");
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"),"https://play.google.com/store/apps/details?id=com.examplestudio.desertracing.uphill.traffic.offroadclimb");
		
		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		
		AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Share Via");
		currentActivity.Call("startActivity", jChooser);
	}
	public void quit(){
		Application.Quit ();
	}
	public void noquit(){
		quitpanel.SetActive (false);
	}
	IEnumerator clickimages(){
		yield return null;
	}
}
