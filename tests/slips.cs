/*
 * Each test sets up a race through the inherited helpers, feeds text commands through run or show,
 * then asserts on the shown output, the saved PlayerPrefs or the collected errors.
 */
using UnityEngine;
using Xunit;

public class slips : play {
	[Fact]
	public void an_ai_car_goes_on_from_its_first_checkpoint_after_its_last () {
		race (1, 3);
		run ("lap racer1");
		faces ("racer1", "checkpoint1");
		Assert.DoesNotContain ("Exception", errors);
	}

	[Fact]
	public void a_timed_race_shows_its_whole_time_before_the_first_tick () {
		race (1, 2);
		Assert.Contains ("timer \"200\"", show ());
	}

	[Fact]
	public void winning_a_level_below_the_modes_progress_unlocks_nothing () {
		// Stored progress 2 sits above the level won here, so the win must leave it at 2.
		PlayerPrefs.SetInt ("timemode", 2);
		race (1, 1);
		Assert.Contains ("winpanel", show ("drive car1 start", "lap car1"));
		Assert.Equal (2, PlayerPrefs.GetInt ("timemode"));
	}

	[Fact]
	public void a_race_run_again_from_between_centre_and_start_counts_no_lap_at_its_first_start () {
		race (1, 3);
		// The car stops at centre after the last checkpoint, then the level resumes, so its next
		// start crossing must read lap 1/3.
		run ("drive car1 start checkpoint1 checkpoint2 checkpoint3 checkpoint4 centre", "click resumelevel", "wait 1");
		Assert.Contains ("lap \"1/3\"", show ("drive car1 start"));
	}
}
