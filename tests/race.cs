/*
 * Each race test reaches the race through the menu, mostly with play's race, then drives cars
 * through the triggers and reads the show lines, PlayerPrefs and a few components directly.
 */
using UnityEngine;
using Xunit;

public class race : play {
	[Fact]
	public void a_race_starts_with_the_chosen_car_the_menus_laps_and_a_countdown () {
		// Car 2, mode 1, three laps; 3.5 s after play the race is up with the first countdown
		// image.
		run ("click selectcar 2", "click selectmode 1", "click play 3", "wait 3.5");
		var screen = show ();
		Assert.Contains ("scene 2", screen);
		Assert.True (host.find ("car2").activeSelf);
		Assert.False (host.find ("car1").activeSelf);
		Assert.Contains ("lap \"1/3\"", screen);
		Assert.Contains ("timeimage", screen);
		Assert.Contains ("arrows arrows 1", screen);
		Assert.Contains ("three three 1", screen);
		// Each further second moves the countdown on one image, one of the four shown at a time; a
		// second after go none is.
		foreach (var image in new[] { "two", "one", "go" }) {
			screen = show ("wait 1");
			Assert.Contains (image + " " + image + " 1", screen);
			Assert.Single (screen, line => line.EndsWith (" 1") && "three two one go".Contains (line.Split (' ') [0]));
		}
		Assert.DoesNotContain ("go go 1", show ("wait 1"));
	}

	[Fact]
	public void a_lap_counts_only_through_centre_and_then_finish () {
		race (1, 3);
		// Reaching finish before centre leaves the count at 1/3; a full lap through centre then
		// finish makes it 2/3.
		Assert.Contains ("lap \"1/3\"", show ("drive car1 start finish centre start"));
		Assert.Contains ("lap \"2/3\"", show ("lap car1"));
	}

	[Theory]
	[InlineData (1, "timemode")]
	[InlineData (2, "elimmode")]
	[InlineData (3, "checkmode")]
	public void finishing_ahead_of_every_ai_car_wins_10000_and_the_modes_next_level (int mode, string progress) {
		PlayerPrefs.SetInt ("cash", 500);
		// From cash 500, beating the four racers adds 10000, shown as 10500$, and raises the
		// mode's progress pref from 1 to 2.
		race (mode, 1);
		var screen = show ("drive car1 start", "lap car1");
		Assert.Contains ("winpanel", screen);
		Assert.DoesNotContain ("loosepanel", screen);
		Assert.Contains ("wonprice \"10500$\"", screen);
		Assert.Equal (2, PlayerPrefs.GetInt (progress));
	}

	[Fact]
	public void a_modes_progress_stops_at_10 () {
		PlayerPrefs.SetInt ("timemode", 10);
		race (1, 10);
		run ("drive car1 start");
		for (int i = 0; i < 10; i++)
			run ("lap car1");
		Assert.Contains ("winpanel", show ());
		Assert.Equal (10, PlayerPrefs.GetInt ("timemode"));
	}

	[Fact]
	public void an_ai_car_with_as_many_laps_makes_it_a_loss () {
		race (1, 1);
		// racer1 completes its lap first, so the player's lap ends the race as a loss.
		var screen = show ("drive car1 start", "lap racer1", "lap car1");
		Assert.Contains ("loosepanel", screen);
		Assert.DoesNotContain ("winpanel", screen);
	}

	[Fact]
	public void positions_follow_the_checkpoints_and_the_panel_ranks_the_cars_by_distance () {
		race (1, 1);
		// racer1 two checkpoints ahead at equal laps makes the player 2nd; a third checkpoint for
		// car1 brings it back to 1st.
		Assert.Contains ("playerpos \"2\"", show ("drive racer1 checkpoint1 checkpoint2"));
		Assert.Contains ("playerpos \"1\"", show ("drive car1 start checkpoint1 checkpoint2 checkpoint3"));
		// After a full lap car1 has driven further than racer1, so the panel lists it first.
		var screen = show ("drive car1 checkpoint4 centre checkpoint5 checkpoint6 checkpoint7 checkpoint8 finish start");
		Assert.Contains ("position1 \"car1\"", screen);
		Assert.Contains ("position2 \"racer1\"", screen);
	}

	[Fact]
	public void the_checkpoint_race_counts_out_of_laps_times_8_and_is_lost_once_every_ai_car_passes () {
		race (3, 2);
		// Mode 3 with two laps counts out of 2 × 8 = 16 checkpoints; two passed shows 2/16.
		Assert.Contains ("lap \"2/16\"", show ("drive car1 start checkpoint1 checkpoint2"));
		for (int i = 1; i <= 3; i++)
			run ("drive racer" + i + " checkpoint1 checkpoint2 checkpoint3");
		Assert.DoesNotContain ("loosepanel", show ());
		Assert.Contains ("loosepanel", show ("drive racer4 checkpoint1 checkpoint2 checkpoint3"));
	}

	[Fact]
	public void time_mode_gives_100_seconds_a_lap_and_then_the_race_is_lost () {
		race (1, 1);
		// The clock runs down from 100 for one lap: 99 after a second, not yet lost at 99, lost at
		// 100.
		Assert.Contains ("timer \"99\"", show ("wait 1"));
		Assert.DoesNotContain ("loosepanel", show ("wait 98"));
		Assert.Contains ("loosepanel", show ("wait 1"));
	}

	[Fact]
	public void in_elimination_an_ai_car_that_passes_the_player_loses_the_race () {
		race (2, 3);
		// Level with the player at checkpoint1, racer1 has not passed; its next checkpoint puts it
		// ahead and loses the race.
		Assert.DoesNotContain ("loosepanel", show ("drive car1 start checkpoint1", "drive racer1 checkpoint1"));
		Assert.Contains ("loosepanel", show ("drive racer1 checkpoint2"));
	}

	[Fact]
	public void pause_mutes_and_slows_the_race_and_the_panels_buttons_bring_it_back () {
		race (1, 3);
		var music = host.find ("music").GetComponent<AudioSource> ();
		// timeScale .01 makes the engine's coroutine waits a hundred times slower; unpause
		// restores 1 and the sound.
		Assert.Contains ("pausepanel", show ("click pause"));
		Assert.True (music.mute);
		Assert.Equal (.01f, Time.timeScale);
		Assert.DoesNotContain ("pausepanel", show ("click unpause"));
		Assert.False (music.mute);
		Assert.Equal (1f, Time.timeScale);
		run ("click pause", "click continuescene");
		Assert.False (music.mute);
		var screen = show ("click hideins");
		Assert.DoesNotContain ("instruction", screen);
		Assert.Contains ("three three 1", screen);
		Assert.DoesNotContain ("positionpanel", show ("drive car1 start", "lap car1", "lap car1", "lap car1", "click okbutton"));
	}

	[Fact]
	public void resumelevel_runs_the_race_again_and_next_and_home_go_back_to_the_menu () {
		race (1, 3);
		// resumelevel reloads the race, so a second later the lap count is back to 1/3 in scene 2.
		Assert.Contains ("lap \"1/3\"", show ("drive car1 start", "lap car1", "click resumelevel", "wait 1"));
		Assert.Contains ("scene 2", show ());
		// next and home both return to scene 1; next opens on the environment panel, home on main.
		Assert.Contains ("envoirment", show ("click next", "wait .1"));
		race (1, 3);
		var screen = show ("click home", "wait .1");
		Assert.Contains ("scene 1", screen);
		Assert.Contains ("main", screen);
	}

	[Fact]
	public void the_two_control_buttons_swap_the_controls () {
		race (1, 3);
		var screen = show ("click changecontrolacc");
		Assert.Contains ("tilt tilt 1", screen);
		Assert.DoesNotContain ("arrows arrows 1", screen);
		screen = show ("click changecontrolabutton");
		Assert.Contains ("arrows arrows 1", screen);
		Assert.DoesNotContain ("tilt tilt 1", screen);
	}

	[Fact]
	public void an_ai_car_turns_toward_its_next_checkpoint () {
		race (1, 3);
		faces ("racer1", "checkpoint1");
		run ("drive racer1 checkpoint1");
		faces ("racer1", "checkpoint2");
	}

	[Fact]
	public void the_camera_renders_without_fog_and_gives_the_scene_its_fog_back () {
		race (1, 3);
		var camera = host.find ("camera").GetComponent<noFog> ();
		Assert.True (RenderSettings.fog);
		Engine.Send (camera, "OnPreRender");
		Assert.False (RenderSettings.fog);
		Engine.Send (camera, "OnPostRender");
		Assert.True (RenderSettings.fog);
	}
}
