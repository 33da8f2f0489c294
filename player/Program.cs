// The host's part, as Unity's player does it on the phone: it loads the scenes, runs the frames and
// takes input, here as commands from standard input, one a line.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Game {
	static void Main(string[] args) {
		// The prefs path is used only when the arguments are exactly "--prefs PATH"; any other
		// arguments fall back to the default file.
		Start(args.Length == 2 && args[0] == "--prefs" ? args[1] : "PlayerPrefs.txt");
		Run(Console.In);
	}

	// Launches the game: the stage models are registered and the first scene, "Title", is shown.
	public static void Start(string prefsPath) {
		// Reset runs first so assets, input and time from an earlier start are gone before the
		// models are registered again.
		Engine.Reset();
		PlayerPrefs.path = prefsPath;
		Engine.BuildScene = Scenes.Build;
		Engine.Build(Scenes.RegisterModels);
		Engine.LoadScene("Title");
		// One frame runs so the title's scripts start and its GUI is printed before any command.
		Engine.Frame();
	}

	public static void Run(TextReader input) {
		for (string line; (line = input.ReadLine()) != null;) {
			try {
				Command(line);
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
				Engine.Print(Usage);
			}
		}
	}

	const string Usage = "commands: wait SECONDS, tilt X Y, key [NAME], click X Y [BUTTON], drag X1 Y1 X2 Y2, touch X1 Y1 X2 Y2, where NAME";

	public static void Command(string line) {
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		float F(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
		switch (w[0]) {
			case "wait":
				// For example, "wait 1" runs 1 / 0.02 = 50 frames.
				for (int frames = (int)Math.Round(F(1) / Engine.FrameTime); frames > 0; frames--) Engine.Frame();
				break;
			case "tilt":
				Input.Tilt(F(1), F(2));
				break;
			case "key":
				// Every key is released except the named one, so "key" alone releases all keys.
				foreach (KeyCode key in Enum.GetValues(typeof(KeyCode))) Input.HoldKey(key, w.Length > 1 && key.ToString() == w[1]);
				break;
			case "click":
				int button = w.Length > 3 ? int.Parse(w[3]) : 0;
				Input.PressMouse(button, F(1), F(2), true);
				Engine.Frame();
				// The release comes a frame after the press, so scripts see the button go down and
				// up on separate frames.
				Input.ReleaseMouse(button);
				Engine.Frame();
				break;
			case "drag":
				// A drag is not offered to the GUI as a click.
				Input.PressMouse(0, F(1), F(2), false);
				Engine.Frame();
				Input.MoveMouse(F(3), F(4));
				Input.ReleaseMouse(0);
				Engine.Frame();
				break;
			case "touch":
				Input.SetTouch(TouchPhase.Began, F(1), F(2));
				Engine.Frame();
				Input.SetTouch(TouchPhase.Moved, F(3), F(4));
				Engine.Frame();
				Input.SetTouch(TouchPhase.Ended, F(3), F(4));
				Engine.Frame();
				break;
			case "where":
				var go = GameObject.Find(w[1]);
				Engine.Print(go == null ? "no " + w[1] : w[1] + " at " + go.transform.position + " turned " + go.transform.eulerAngles);
				break;
			default:
				Engine.Print(Usage);
				break;
		}
	}
}
