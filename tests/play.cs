/*
 * Each test class starts from cleared PlayerPrefs; the first run makes one host that later runs
 * reuse, and every run swaps the console writers to return standard output and add error output to
 * errors, with tests run one at a time since Engine and PlayerPrefs are static.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// A player on a new install: typed commands in, the game's output and screen back.
/// </summary>
public class play {
	protected host game;
	protected string errors = string.Empty;

	public play () {
		PlayerPrefs.DeleteAll ();
	}

	protected string run (params string[] commands) {
		var output = Console.Out;
		var error = Console.Error;
		var written = new StringWriter ();
		var logged = new StringWriter ();
		Console.SetOut (written);
		Console.SetError (logged);
		try {
			game ??= new host ();
			foreach (var command in commands)
				game.run (command);
		} finally {
			Console.SetOut (output);
			Console.SetError (error);
		}
		errors += logged;
		return written.ToString ();
	}

	protected string[] show (params string[] commands) {
		run (commands);
		// The commands run first and their output is dropped, so only the show's lines come back.
		return run ("show").Split ('\n', StringSplitOptions.RemoveEmptyEntries);
	}

	protected void race (int mode, int laps) {
		run ("click selectmode " + mode, "click play " + laps, "wait 8");
	}

	protected static void faces (string car, string target) {
		var from = host.find (car).transform;
		var way = (host.find (target).transform.position - from.position).normalized;
		Assert.Equal (way.x, from.forward.x, 3);
		Assert.Equal (way.z, from.forward.z, 3);
	}
}
