using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the game through the player, as a person types commands, and hands back what it printed.
public sealed class Session {
	readonly StringWriter output = new StringWriter();
	int read;
	public readonly string Prefs;

	public Session(string prefs = null) {
		Prefs = prefs ?? Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Engine.Out = output;
		Game.Start(Prefs);
	}

	// Runs the commands and returns what they printed.
	public string Do(params string[] commands) {
		foreach (var command in commands) Game.Command(command);
		var text = output.ToString().Substring(read);
		read += text.Length;
		return text;
	}

	// From the title, with these stages cleared, starts the stage: the click's second frame is the loading screen's first.
	public static Session AtStage(int stage, int cleard) {
		var first = new Session();
		PlayerPrefs.SetInt("Cleard", cleard);
		PlayerPrefs.SetInt("Selected", stage);
		var session = new Session(first.Prefs);
		Game.Command("click 300 1200");
		return session;
	}

	public static void InOrder(string text, params string[] parts) {
		int at = 0;
		foreach (var part in parts) {
			at = text.IndexOf(part, at);
			Assert.True(at >= 0, part + " missing or out of order in:\n" + text);
		}
	}

	public static Vector3 Where(string name) => GameObject.Find(name).transform.position;
	public static T Get<T>(string name) where T : Component => (T)GameObject.Find(name).GetComponent(typeof(T));
}
