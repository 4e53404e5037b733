using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class menu {
	[Fact]
	public void a_new_install_gets_the_defaults_and_opens_the_environment_panel () {
		PlayerPrefs.DeleteAll ();
		Engine.objects.Clear ();
		var m = new GameObject ("menu").AddComponent<mainmenu> ();
		m.main = new GameObject ("main");
		m.envoirment = new GameObject ("envoirment");
		m.envoirment.SetActive (false);
		m.rb = new GameObject ("rb");
		Engine.Frame ();
		foreach (var key in new[] { "timemode", "elimmode", "checkmode", "lockme", "levelunlock" })
			Assert.Equal (1, PlayerPrefs.GetInt (key));
		Assert.True (PlayerPrefs.HasKey ("cash"));
		Assert.Equal (0, PlayerPrefs.GetInt ("cash"));
		Assert.False (m.main.activeSelf);
		Assert.True (m.envoirment.activeSelf);
	}
}
