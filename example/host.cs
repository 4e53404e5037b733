// The game's start, standing in for the Unity player: it builds the game's scenes in code, as the
// Unity scenes hold them, runs the frame loop, and takes typed commands for a player's taps and the
// cars' crossings (see the README).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class host {
	/// <summary>
	/// Trigger names in driving order; race () puts track [i] at place i, so start is at 0 and
	/// finish at 10, and lap drives every name after start, then start again.
	/// </summary>
	static readonly string[] track = { "start", "checkpoint1", "checkpoint2", "checkpoint3", "checkpoint4", "centre", "checkpoint5", "checkpoint6", "checkpoint7", "checkpoint8", "finish" };

	/// <summary>
	/// Reads a command per line until input ends or Application.Quit sets Engine.quit; a command
	/// that throws, such as one missing its second word, goes to standard error and the loop goes
	/// on.
	/// </summary>
	public static void Main () {
		var game = new host ();
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			try {
				game.run (line);
			} catch (Exception e) {
				Console.Error.WriteLine (e.Message);
			}
		}
	}

	/// <summary>
	/// Engine.build must be set before Load (1) builds the menu; the Frame after it wakes and
	/// starts the scripts before the first command.
	/// </summary>
	public host () {
		Engine.build = build;
		Engine.quit = false;
		Engine.Load (1);
		Engine.Frame ();
	}

	/// <summary>
	/// Commands other than drive and lap end with one more frame after the switch; drive and lap
	/// return early because drive already runs a frame per trigger.
	/// </summary>
	public void run (string line) {
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		switch (words [0]) {
		case "click":
			click (words [1], words.Skip (2).FirstOrDefault ());
			break;
		case "wait":
			// At 0.02 s a frame, wait 1 gives round (50) = 50: 49 frames here and the one after
			// the switch; wait .01 rounds to 0 and still gets that one frame.
			for (int i = (int) Math.Round (float.Parse (words [1], CultureInfo.InvariantCulture) / Engine.frameTime); i > 1; i--)
				Engine.Frame ();
			break;
		case "drive":
			drive (words [1], words.Skip (2));
			return;
		case "lap":
			drive (words [1], track.Skip (1).Append ("start"));
			return;
		case "show":
			show ();
			break;
		default:
			Console.Error.WriteLine ("unknown command: " + words [0]);
			break;
		}
		Engine.Frame ();
	}

	public static GameObject find (string name) {
		return Engine.objects.First (o => o.name == name);
	}

	void click (string method, string arg) {
		// Like a tap: the first enabled script on an active object, in creation order, that itself
		// declares a public instance method of that name gets the call; inherited methods are not
		// found.
		foreach (var b in Engine.objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<MonoBehaviour> ())) {
			var m = b.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
			if (m == null || !b.enabled)
				continue;
			var type = m.GetParameters ().Select (p => p.ParameterType).FirstOrDefault ();
			// Only the first parameter is filled: a GameObject parameter is looked up by name, any
			// other is converted from the word, so "2" arrives as 2 for an int.
			Engine.Send (b, method, type == null ? new object[0] : new[] { type == typeof (GameObject) ? find (arg) : Convert.ChangeType (arg, type, CultureInfo.InvariantCulture) });
			return;
		}
		Console.Error.WriteLine ("nothing to click: " + method);
	}

	/// <summary>
	/// Stands in for physics: the car is moved onto each trigger, each script there gets
	/// OnTriggerEnter with the car's Collider, then a frame runs, whose car_number Update adds the
	/// jump to distance.
	/// </summary>
	void drive (string car, IEnumerable<string> triggers) {
		var c = find (car);
		foreach (var name in triggers) {
			var trigger = find (name);
			c.transform.position = trigger.transform.position;
			foreach (var b in trigger.components.OfType<MonoBehaviour> ().ToArray ())
				Engine.Send (b, "OnTriggerEnter", c.GetComponent<Collider> ());
			Engine.Frame ();
		}
	}

	void show () {
		Console.WriteLine ("scene " + Application.loadedLevel);
		// An active object prints as its name and quoted text if it has a Text, else as its name
		// with sprite name and fill if it has an Image with a sprite; objects with neither are
		// left out.
		foreach (var o in Engine.objects.Where (o => o.activeInHierarchy)) {
			var text = o.GetComponent<Text> ();
			var image = o.GetComponent<Image> ();
			if (text != null)
				Console.WriteLine (o.name + " \"" + text.text + "\"");
			else if (image != null)
				Console.WriteLine (o.name + (image.sprite == null ? "" : " " + image.sprite.name + " " + image.fillAmount.ToString (CultureInfo.InvariantCulture)));
		}
	}

	/// <summary>
	/// Level 1 is the menu; any other index builds the race, so scenes 2 and 3 share one layout.
	/// </summary>
	static void build (int level) {
		if (level == 1)
			menu ();
		else
			race ();
	}

	static GameObject make (string name, GameObject parent = null, bool active = true) {
		var o = new GameObject (name);
		o.transform.parent = parent == null ? null : parent.transform;
		if (!active)
			o.SetActive (false);
		return o;
	}

	static GameObject panel (string name, GameObject parent = null, bool active = false, string sprite = null) {
		var o = make (name, parent, active);
		o.AddComponent<Image> ().sprite = sprite == null ? null : art (sprite);
		return o;
	}

	static Text text (string name, GameObject parent = null) {
		return make (name, parent).AddComponent<Text> ();
	}

	static Sprite art (string name) {
		return new Sprite { name = name };
	}

	static void ads () {
		make ("ads").tag = "ads";
		find ("ads").AddComponent<GoogleMobileAdsDemoScript> ();
	}

	/// <summary>
	/// mainmenu's fields get the objects made here; main, rb, link, horse, logo and hint start
	/// shown, the other top-level panels hidden, and the level buttons and bar sit inside hidden
	/// panels.
	/// </summary>
	static void menu () {
		var m = make ("menu").AddComponent<mainmenu> ();
		m.main = panel ("main", null, true);
		m.rb = panel ("rb", m.main, true);
		panel ("link", m.main, true, "link").AddComponent<imageclicker> ().sting = "https://example.com/";
		m.envoirment = panel ("envoirment");
		m.carselection = panel ("carselection");
		m.mode = panel ("mode");
		m.levelpanel = panel ("levelpanel");
		m.levels = new GameObject[10];
		m.spss = new Sprite[10];
		for (int i = 0; i < 10; i++) {
			m.spss [i] = art ("level" + (i + 1));
			m.levels [i] = panel ("level" + (i + 1), m.levelpanel, true);
			m.levels [i].AddComponent<Button> ();
		}
		m.locked = art ("locked");
		m.quitpanel = panel ("quitpanel");
		m.morepanel = panel ("morepanel");
		m.image = panel ("image");
		m.loading = panel ("loading");
		var bar = panel ("bar", m.loading, true, "bar").GetComponent<Image> ();
		bar.fillAmount = 0;
		m.loading.AddComponent<leveloader> ().green = bar;
		var horse = panel ("horse", null, true, "horse1").AddComponent<horsseanim> ();
		horse.speed = .5f;
		horse.tx = new[] { art ("horse1"), art ("horse2"), art ("horse3") };
		var logo = panel ("logo", null, true, "logo");
		logo.AddComponent<Animation> ();
		logo.AddComponent<loopaniom> ();
		text ("hint").text = "choose a place to race";
		find ("hint").AddComponent<hider> ();
		ads ();
	}

	/// <summary>
	/// Fog starts on, so the camera's noFog has it to turn off and back on around each render.
	/// </summary>
	static void race () {
		RenderSettings.fog = true;
		var g = make ("race").AddComponent<gamecode> ();
		g.totalenemy = 4;
		g.positionpanel = panel ("positionpanel");
		g.positiontext = new Text[5];
		for (int i = 0; i < 5; i++)
			g.positiontext [i] = text ("position" + (i + 1), g.positionpanel);
		g.timeimage = panel ("timeimage");
		g.timer = text ("timer", g.timeimage);
		g.lap = text ("lap");
		g.playerpos = text ("playerpos");
		g.roundtext = text ("roundtext");
		g.winpanel = panel ("winpanel");
		g.wonprice = text ("wonprice", g.winpanel);
		g.loosepanel = panel ("loosepanel");
		g.pausepanel = panel ("pausepanel");
		g.instruction = panel ("instruction");
		g.wrong = panel ("wrong", null, false, "wrongway");
		g.hiderbutton = panel ("hiderbutton", null, true, "hiderbutton");
		g.buttons = new[] { panel ("tilt", null, false, "tilt"), panel ("arrows", null, false, "arrows") };
		g.images321 = new[] { "three", "two", "one", "go" }.Select (n => panel (n, null, false, n)).ToArray ();
		var checkpoints = new List<Transform> ();
		// The eight checkpoints get COUNTPOS and go, in driving order, to each racer's myai.cubes;
		// start, centre and finish get a lapcounter with the one matching flag set.
		for (int i = 0; i < track.Length; i++) {
			var t = make (track [i]);
			t.transform.position = at (i);
			if (track [i].StartsWith ("checkpoint")) {
				t.AddComponent<COUNTPOS> ();
				checkpoints.Add (t.transform);
			} else {
				var line = t.AddComponent<lapcounter> ();
				line.isstart = track [i] == "start";
				line.isceneter = track [i] == "centre";
				line.isfinish = track [i] == "finish";
			}
		}
		var m = make ("measure").AddComponent<measure> ();
		m.mycar = new car_number[3];
		m.cars = new car_number[5];
		g.cars1 = new GameObject[3];
		// Three player cars, one per choice, wait hidden just behind the line at place -0.1.
		for (int i = 0; i < 3; i++) {
			g.cars1 [i] = car ("car" + (i + 1), "Player", -.1f);
			g.cars1 [i].SetActive (false);
			m.mycar [i] = g.cars1 [i].GetComponent<car_number> ();
		}
		// Racers sit just past the line at 0.1 in measure's cars slots 1 to 4; the tag racerN is
		// what COUNTPOS turns into slot N.
		for (int i = 1; i <= 4; i++) {
			var ai = car ("racer" + i, "racer" + i, .1f);
			ai.AddComponent<myai> ().cubes = checkpoints.ToArray ();
			m.cars [i] = ai.GetComponent<car_number> ();
		}
		make ("cars").AddComponent<cars> ();
		var camera = make ("camera");
		g.rcccam = m.grs = camera.AddComponent<RCC_Camera> ();
		camera.AddComponent<AudioListener> ();
		camera.AddComponent<noFog> ();
		make ("music").AddComponent<AudioSource> ();
		ads ();
	}

	static GameObject car (string name, string tag, float place) {
		var c = make (name);
		c.tag = tag;
		c.transform.position = at (place);
		c.AddComponent<car_number> ();
		c.AddComponent<Collider> ();
		return c;
	}

	/// <summary>
	/// A place on the round track: 0 is the start line, 1 to 10 the triggers after it in track order.
	/// </summary>
	static Vector3 at (float place) {
		// Radius 60 and 0.57 radians a place: start at (0, 0, 60), checkpoint1 near (32.4, 0,
		// 50.5), finish at 5.7 radians, short of a full turn, with neighbours about 33.7 apart.
		return new Vector3 (60 * (float) Math.Sin (place * .57f), 0, 60 * (float) Math.Cos (place * .57f));
	}
}
