/*
 * Runs one race scene: Awake activates the chosen car, Start reads the mode and lap count from
 * PlayerPrefs and plays a countdown, and Update refreshes the lap readout and watches for the end
 * of the race. The race ends through two static flags, gamefinished for a loss and gamenext for a
 * win, which lapcounter, the countdown timer and Update's own checks set. Update handles either
 * flag once, guarded by adkey: it shows the standings, saves progress and cash, and shows an ad.
 * Pausing and the end panels drop Time.timeScale to .01 and mute every AudioSource, and the leave
 * and resume buttons restore both before loading a scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class gamecode : MonoBehaviour {
	public GameObject positionpanel;
	public Text[] positiontext;
	/// <summary>
	/// Start fills this with every car_number in the scene, and Update reads the first five entries
	/// to fill the standings.
	/// </summary>
	public car_number[] carfornumber;
	public Text wonprice;
	public GameObject timeimage;
	/// <summary>
	/// Seconds left in time mode, starting at lap count × 100, so 3 laps give 300.
	/// </summary>
	public int time;
	public Text timer;
	public bool isstart;
	public bool isfinish;
	public bool iscenter;
	public 	int laps;
	public int totallap;
	public bool istime;
	public RCC_Camera rcccam;
	/// <summary>
	/// Update shows the wrong-way sign while this is true; Start clears it.
	/// </summary>
	public static bool wrongways1;
	public GameObject[] buttons;
	/// <summary>
	/// Awake stores this under "cars", which lapcounter uses to size its arrays and bound its
	/// loops.
	/// </summary>
	public int totalenemy;
	public int enemypassed;
	public bool isterminator;
	/// <summary>
	/// Switched by changecontrolacc and changecontrolabutton; buttons[0] is shown while it is true
	/// and buttons[1] while it is false.
	/// </summary>
	public static bool isacc;
	public GameObject[] images321;
	public static bool isplay;
	public GameObject wrong;
	public GameObject imagepanel;
	public GameObject[] images;
	public GameObject championpanel;
	public GameObject hiderbutton;
	public GameObject instruction;
	public Text lap;
	public GameObject[] cars1;
	public GameObject player;
	public static int totalvehicle;
	int mypos;
	public static bool gamefinished;
	public static bool gamenext;
	/// <summary>
	/// Number of rivals lapcounter finds level with or ahead of the player at the finish; any
	/// positive count means a loss.
	/// </summary>
	public static int noofwinner;
	/// <summary>
	/// One-shot guard so the end-of-race handling in Update runs only once per scene load.
	/// </summary>
	bool adkey;
	public GameObject winpanel;
	public GameObject loosepanel;
	public GameObject pausepanel;
	public Text playerpos;
	public Text roundtext;
	void Awake () {
		// "carselect" counts from 1, so selection 2 activates cars1[1].
		cars1 [PlayerPrefs.GetInt ("carselect")-1].SetActive (true);
		// Awake runs before any Start in the scene, so lapcounter.Start already sees this count.
		PlayerPrefs.SetInt ("cars", totalenemy);
		}
	void Start () {
		// Objects come back in no set order, so Update places each one by its carnumber rather
		// than by its index.
		carfornumber = FindObjectsOfType<car_number> ();
		print (carfornumber.Length);

		gamefinished = false;
		gamenext = false;
		adkey = true;
		totallap = PlayerPrefs.GetInt ("lappref");
		time = totallap * 100;
		timer.text = time.ToString ();
		// Scenario 1 is the timed mode and 2 the elimination mode; scenario 3 is loaded as scene 3
		// by the menu.
		if (PlayerPrefs.GetInt ("scenario") == 1) {
			istime = true;
			timeimage.SetActive (true);
		} else if (PlayerPrefs.GetInt ("scenario") == 2) {
			isterminator = true;	
		}
		Time.timeScale = 1f;
		isstart = false;
		isfinish = false;
		iscenter = false;
		Time.timeScale = 1f;
		wrongways1 = false;
		Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID",0);
		Heyzap.HZInterstitialAd.Fetch ();
		Time.timeScale = .01f;
		buttons [1].SetActive (true);
		isacc = false;
		isplay = false;
		AudioListener[] listeners =FindObjectsOfType<AudioListener> ();
		for(int i=0;i< listeners.Length;i++){ 
			listeners[i].enabled=true;
		}
		isplay = true;
		Time.timeScale = 1f;
		StartCoroutine (counter ());
	}
	/// <summary>
	/// With timeScale at .1, each scaled wait of .1 s lasts about one real second, so the four
	/// images show for about four seconds while the cars barely move; only afterwards is full speed
	/// restored and the timer started.
	/// </summary>
	IEnumerator counter(){
		Time.timeScale = .1f;
		images321 [0].SetActive (true);
		yield return new WaitForSeconds (.1f);
		images321 [1].SetActive (true);
		images321 [0].SetActive (false);
		yield return new WaitForSeconds (.1f);
		images321 [2].SetActive (true);
		images321 [1].SetActive (false);
		yield return new WaitForSeconds (.1f);
		images321 [3].SetActive (true);
		images321 [2].SetActive (false);
		yield return new WaitForSeconds (.1f);
		images321 [3].SetActive (false);
		Time.timeScale = 1f;
		if(istime){
			StartCoroutine (timechange ());
		}

	}
	/// <summary>
	/// Counts down once per scaled second and, at zero, sets gamefinished, which Update treats as a
	/// loss.
	/// </summary>
	IEnumerator timechange(){
		while (time > 0) {
			yield return new WaitForSeconds (1f);
			time -= 1;
			timer.text = time.ToString ();
		}
		gamefinished = true;
	}
	public void changecontrolacc(){
		isacc = true;
		buttons [0].SetActive (true);
		buttons [1].SetActive (false);
	}
	public void changecontrolabutton(){
		isacc = false;
		buttons [1].SetActive (true);
		buttons [0].SetActive (false);
	}
	IEnumerator STARTUP(){
		yield return new WaitForSeconds (0f);
		Time.timeScale = 1f;
		isplay = true;
	}
	public void hideins(){
		Time.timeScale = 1f;
		instruction.SetActive (false);
		StartCoroutine (counter ());
	}
	void Update () {
		// Scene 3 shows the car's car_number.number out of eight per lap; other scenes show the
		// player's lap from 1, so laps[0] = 0 with totallap 3 reads "1/3".
		if (Application.loadedLevel != 3) {
			lap.text = (cars.laps [0] + 1) + "/" + totallap;
		}
		else 
		{
			lap.text = cars1 [PlayerPrefs.GetInt ("carselect") - 1].GetComponent<car_number> ().number + "/" + (totallap * 8);
						
		}
		// In time mode or scene 3, passing every enemy sets gamefinished, the same flag the timer
		// sets.
		if (istime ||Application.loadedLevel==3) {
			if (enemypassed>=totalenemy) {
				gamefinished = true;
			}
		}
		// In elimination mode a single passed enemy is enough to set gamefinished.
		if (isterminator) {
			if (enemypassed != 0) {
				gamefinished = true;
			}
		}
		if (wrongways1)
			wrong.SetActive (true);
		else
			wrong.SetActive (false);
		if (PlayerPrefs.GetInt ("level") == 6) {
			hiderbutton.SetActive (false);
		}
		roundtext.text = string.Empty;
		if (gamefinished &&adkey) {
			positionpanel.SetActive (true);
			// measure gives the leading car carnumber 1, so a car with carnumber 3 is written to
			// positiontext[2]; the scene needs at least five car_number objects.
			for (int jillu = 0; jillu < 5; jillu++) {
				positiontext [carfornumber [jillu].carnumber-1].text = carfornumber [jillu].gameObject.name;
			}
			PlayerPrefs.SetInt ("racer2",2);
			loosepanel.SetActive (true);
			gamefinished = false;
			adkey = false;
			// Unless ads are removed, the ads object's interstitial is shown when its check
			// passes, and otherwise a Unity Ads ad.
			if (PlayerPrefs.GetInt ("RemoveAD") != 1) {
				if (GameObject.FindGameObjectWithTag ("ads").GetComponent<GoogleMobileAdsDemoScript> ().check ()) {
					GameObject.FindGameObjectWithTag ("ads").GetComponent<GoogleMobileAdsDemoScript> ().ShowIntersitial ();
				} else {
					Advertisement.Show ();
				}
			}
			// Nearly freezes the race behind the loss panel until a button restores the time
			// scale.
			Time.timeScale = .01f;
		}
		if (gamenext &&adkey) {
			positionpanel.SetActive (true);
			for (int jillu = 0; jillu < 5; jillu++) {
				positiontext [carfornumber [jillu].carnumber-1].text = carfornumber [jillu].gameObject.name;
			}
			// Progress for the mode rises by one when the level just won is at least the stored
			// progress, capped at 10 to match the ten level buttons in mainmenu; for example,
			// timemode 3 with totallap 3 becomes 4.
			if (istime) {
				if (totallap >= PlayerPrefs.GetInt ("timemode")) {
					if (PlayerPrefs.GetInt ("timemode") < 10) {
						PlayerPrefs.SetInt ("timemode", PlayerPrefs.GetInt ("timemode") + 1);
					}
				}
			}
			if (isterminator) {
				if (totallap >= PlayerPrefs.GetInt ("elimmode")) {
					if (PlayerPrefs.GetInt ("elimmode") < 10) {
						PlayerPrefs.SetInt ("elimmode", PlayerPrefs.GetInt ("elimmode") + 1);
					}
				}
			}
			if (Application.loadedLevel == 3) {
				if (totallap >= PlayerPrefs.GetInt ("checkmode")) {
					if (PlayerPrefs.GetInt ("checkmode") < 10) {
						PlayerPrefs.SetInt ("checkmode", PlayerPrefs.GetInt ("checkmode") + 1);
					}
				}
			}
			// Adds 10000 per win, and wonprice shows the new total.
			PlayerPrefs.SetInt ("cash",PlayerPrefs.GetInt("cash")+10000);
			wonprice.text =PlayerPrefs.GetInt("cash")+"$";

			if (PlayerPrefs.GetInt ("lappref") <= PlayerPrefs.GetInt ("levelunlock"))
				PlayerPrefs.SetInt ("levelunlock", PlayerPrefs.GetInt ("levelunlock") + 1);
			winpanel.SetActive (true);
			gamenext = false;
			adkey = false;
			if (PlayerPrefs.GetInt ("RemoveAD") != 1) {
				if (Advertisement.IsReady ()) {
					Advertisement.Show ();
				} else {
					GameObject.FindGameObjectWithTag ("ads").GetComponent<GoogleMobileAdsDemoScript> ().ShowIntersitial ();
				}
				Time.timeScale = .01f;
			}
		}
		playerpos.text = COUNTPOS.playerposition.ToString ();
	}
	public void okbutton(){
		positionpanel.SetActive (false);
	}
	/// <summary>
	/// "menu" 0 makes the menu scene open on its environment panel, while home stores 1 for the
	/// main panel. Time.timeScale persists across scene loads, so it is reset here first.
	/// </summary>
	public void next(){
		PlayerPrefs.SetInt ("menu", 0);
		Time.timeScale = 1f;

		AudioSource[] aud =FindObjectsOfType<AudioSource> ();
		for(int i=0;i< aud.Length;i++){ 
			aud[i].mute=false;
		}
		Application.LoadLevel (1);
	}
	public void home(){
		PlayerPrefs.SetInt ("menu", 1);
		Time.timeScale = 1f;
		AudioSource[] aud =FindObjectsOfType<AudioSource> ();
		for(int i=0;i< aud.Length;i++){ 
			aud[i].mute=false;
		}
		Application.LoadLevel (1);
	}
	public void continuescene(){
		AudioSource[] aud =FindObjectsOfType<AudioSource> ();
		for(int i=0;i< aud.Length;i++){ 
			aud[i].mute=false;
		}
		if (Advertisement.IsReady("rewardedVideo")) {
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show("rewardedVideo", options);
		}
		
		else{


		}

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
	/// <summary>
	/// "racer2" is set to 2 while paused or lost and back to 1 on unpause.
	/// </summary>
	public void pause(){
		PlayerPrefs.SetInt ("racer2",2);
		Time.timeScale = .01f;
		if (PlayerPrefs.GetInt ("RemoveAD") != 1) {
			if(Heyzap.HZIncentivizedAd.IsAvailable()){
				Heyzap.HZIncentivizedAd.Show ();}
			else
			{ GameObject.FindGameObjectWithTag ("ads").GetComponent<GoogleMobileAdsDemoScript> ().ShowIntersitial ();}
		}
		AudioSource[] aud =FindObjectsOfType<AudioSource> ();
		for(int i=0;i< aud.Length;i++){ 
			aud[i].mute=true;
		}
		pausepanel.SetActive (true);
	}
	public void unpause(){
		PlayerPrefs.SetInt ("racer2",1);
		Time.timeScale = 1f;
		pausepanel.SetActive (false);
		AudioSource[] aud =FindObjectsOfType<AudioSource> ();
		for(int i=0;i< aud.Length;i++){ 
			aud[i].mute=false;
		}
	}
	/// <summary>
	/// Reloads the current scene to restart the race.
	/// </summary>
	public void resumelevel(){
		AudioSource[] aud =FindObjectsOfType<AudioSource> ();
		for(int i=0;i< aud.Length;i++){ 
			aud[i].mute=false;
		}
		Time.timeScale = 1f;
		Application.LoadLevel (Application.loadedLevel);
	}

	public void calculatepos(){

	}
}
