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

	public static Vector3 Where(string name) => GameObject.Find(name).transform.position;
}
