/*
 * Each menu test starts on cleared PlayerPrefs, taps and waits through the host, and checks the
 * prefs, the exact lines show prints, Engine.quit, or what the stubs write to standard output for
 * links and sharing.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class menu : play {
	[Fact]
	public void a_new_install_gets_the_defaults_and_opens_the_environment_panel () {
		var screen = show ();
		foreach (var key in new[] { "timemode", "elimmode", "checkmode", "lockme", "levelunlock", "carselect" })
			Assert.Equal (1, PlayerPrefs.GetInt (key));
		Assert.True (PlayerPrefs.HasKey ("cash"));
		Assert.Equal (0, PlayerPrefs.GetInt ("cash"));
		Assert.Contains ("envoirment", screen);
		// show's lines are compared whole, so this looks for a line that is exactly "main", as a
		// panel without a sprite prints.
		Assert.DoesNotContain ("main", screen);
	}

	[Theory]
	[InlineData (0, true)]
	[InlineData (1, false)]
	public void back_home_the_menu_opens_on_main_and_hides_remove_ads_once_paid (int removead, bool button) {
		// The menu pref at 1 opens main instead of the environment panel; RemoveAD 1 hides rb.
		PlayerPrefs.SetInt ("menu", 1);
		PlayerPrefs.SetInt ("RemoveAD", removead);
		var screen = show ();
		Assert.Contains ("main", screen);
		Assert.DoesNotContain ("envoirment", screen);
		Assert.Equal (button, screen.Contains ("rb"));
	}

	[Fact]
	public void the_panels_lead_from_environment_to_car_mode_and_level_and_back () {
		// open, backtomenu and openmode are given a panel's name, which click turns into that
		// GameObject when the parameter asks for one.
		var screen = show ("click selectenvoirment 2", "click gotomain");
		Assert.Equal (2, PlayerPrefs.GetInt ("envoirment"));
		Assert.Contains ("carselection", screen);
		Assert.DoesNotContain ("envoirment", screen);
		screen = show ("click openmode carselection", "click levelselection");
		Assert.Contains ("levelpanel", screen);
		Assert.DoesNotContain ("mode", screen);
		Assert.DoesNotContain ("carselection", screen);
		screen = show ("click levelselectionback");
		Assert.Contains ("mode", screen);
		Assert.DoesNotContain ("levelpanel", screen);
		screen = show ("click openenvoiement mode", "click open morepanel");
		Assert.Contains ("envoirment", screen);
		Assert.Contains ("morepanel", screen);
		Assert.DoesNotContain ("mode", screen);
		screen = show ("click backtomenu morepanel", "click open main", "click opencar");
		Assert.Contains ("carselection", screen);
		Assert.DoesNotContain ("morepanel", screen);
		Assert.DoesNotContain ("main", screen);
	}

	[Fact]
	public void levels_above_the_chosen_modes_progress_are_locked () {
		PlayerPrefs.SetInt ("timemode", 5);
		PlayerPrefs.SetInt ("elimmode", 2);
		// Under mode 2, level locking follows elimmode: at 2, level2 keeps its own sprite and
		// level3 onward show locked, while timemode 5 plays no part.
		var screen = show ("click selectmode 2", "click levelselection");
		Assert.Contains ("level2 level2 1", screen);
		Assert.Contains ("level3 locked 1", screen);
		Assert.Contains ("level10 locked 1", screen);
	}

	[Theory]
	[InlineData (1, 2)]
	[InlineData (3, 3)]
	public void play_fills_the_loading_bar_then_opens_the_modes_race (int mode, int scene) {
		// wait 1.6 is 80 frames, with the bar at 0.2 and scene 1 still up; after 2 more seconds
		// mode 1 has opened scene 2 and mode 3 scene 3.
		var screen = show ("click selectmode " + mode, "click play 2", "wait 1.6");
		Assert.Equal (2, PlayerPrefs.GetInt ("lappref"));
		Assert.Contains ("scene 1", screen);
		Assert.Contains ("loading", screen);
		Assert.Contains ("bar bar 0.2", screen);
		Assert.Contains ("scene " + scene, show ("wait 2"));
	}

	[Fact]
	public void the_links_open_the_store_and_the_link_images_address () {
		PlayerPrefs.SetInt ("menu", 1);
		// run returns standard output, where the stub OpenURL writes each address, one line per
		// click in order.
		var output = run ("click more", "click rate", "click clickme");
		Assert.Equal (new[] {
			"https://play.google.com/store/apps/developer?id=Example+Studio",
			"https://play.google.com/store/apps/details?id=com.examplestudio.desertracing.uphill.traffic.offroadclimb",
			"https://example.com/" }, output.Split ('\n', System.StringSplitOptions.RemoveEmptyEntries));
	}

	[Fact]
	public void quit_asks_first_and_then_ends_the_game () {
		Assert.Contains ("quitpanel", show ("click quitclick"));
		Assert.DoesNotContain ("quitpanel", show ("click noquit"));
		Assert.False (Engine.quit);
		run ("click quit");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void share_hands_the_store_link_to_the_android_chooser () {
		var output = run ("click share");
		// The Android stub writes each Java call it gets, so the share is checked by that text,
		// ending with the chooser being started.
		Assert.Contains ("android.content.Intent.putExtra (android.content.Intent.EXTRA_TEXT, https://play.google.com/store/apps/details?id=com.examplestudio.desertracing.uphill.traffic.offroadclimb)", output);
		Assert.EndsWith ("currentActivity.startActivity (android.content.Intent.createChooser)\n", output);
	}

	[Fact]
	public void the_horse_runs_round_its_sprites_the_logo_loops_and_the_hint_hides () {
		// After 30 frames the horse is on its second sprite and the hint still shows; 2.6 s later
		// the horse is back on horse1 and the hint is gone.
		var screen = show ("wait .6");
		Assert.Contains ("horse horse2 1", screen);
		Assert.Contains ("hint \"choose a place to race\"", screen);
		Assert.True (host.find ("logo").GetComponent<Animation> ().isPlaying);
		screen = show ("wait 2.6");
		Assert.Contains ("horse horse1 1", screen);
		Assert.DoesNotContain ("hint \"choose a place to race\"", screen);
	}
}
