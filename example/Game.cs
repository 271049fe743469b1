// The game's start on the stand-in engine: it does the host's part that Unity's player does, loading
// scene 0 and then playing from commands typed one a line (see README.md).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Game {
	private static TextWriter output;

	public static void Main() {
		Start(Console.Out);
		string line;
		while ((line = Console.ReadLine()) != null && Do(line)) {
		}
	}

	/// <summary>A new start of the program: the engine forgets everything and scene 0 opens.</summary>
	public static void Start(TextWriter writer) {
		output = writer;
		Engine.Out = writer;
		Engine.Reset();
		Engine.levelCount = 26;
		Engine.BuildScene = Scenes.Build;
		Scenes.MakeAssets();
		Engine.Load(0);
	}

	/// <summary>Carries out one command; false when it is quit.</summary>
	public static bool Do(string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float seconds = words.Length == 2 ? Number(words[1]) : float.NaN;
		if (words.Length == 0) {
		} else if (words[0] == "wait" && !float.IsNaN(seconds)) {
			for (int frame = 0; frame < Math.Round(seconds / Time.deltaTime); frame++)
				Engine.Frame();
		} else if (words[0] == "click" && (words.Length == 2 || words.Length == 4)) {
			Click(words[1], words.Length == 4 ? Number(words[2]) : 0.5f, words.Length == 4 ? Number(words[3]) : 0.5f);
		} else if (words[0] == "drive" && words.Length > 1) {
			Drive(string.Join(" ", words.Skip(1)));
		} else if (words[0] == "crash" && words.Length == 1) {
			Drive(null);
		} else if (words[0] == "show" && words.Length == 1) {
			Show();
		} else if (words[0] == "quit" && words.Length == 1) {
			return false;
		} else {
			output.WriteLine("Unknown command: " + line + " (try wait S, click NAME [U V], drive NAME, crash, show, quit)");
		}
		return true;
	}

	private static float Number(string word) {
		float number;
		return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? number : float.NaN;
	}

	/// <summary>Presses for one frame at U, V across NAME's box, on the nearest camera that sees it.</summary>
	private static void Click(string name, float u, float v) {
		GameObject target = GameObject.Find(name);
		if (target == null || target.collider == null || float.IsNaN(u) || float.IsNaN(v)) {
			output.WriteLine("There is no " + name + " to click here (U and V are numbers from 0 to 1)");
			return;
		}
		Collider box = target.collider;
		Vector3 point = box.transform.position + new Vector3((u - 0.5f) * box.size.x, (v - 0.5f) * box.size.y, 0);
		Vector3[] seen = Engine.Objects.Where(o => o.camera != null).Select(o => o.camera.WorldToScreenPoint(point))
			.Where(p => p.z > 0 && p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height).OrderBy(p => p.z).ToArray();
		if (seen.Length == 0) {
			output.WriteLine(name + " is in front of no camera now");
			return;
		}
		Engine.Press(seen[0]);
		Engine.Frame();
	}

	/// <summary>Rides the bike onto NAME and runs a frame; with no NAME the bike crashes.</summary>
	private static void Drive(string name) {
		GameObject bike = GameObject.Find("bike");
		GameObject place = name == null ? bike : GameObject.Find(name);
		if (bike == null || place == null) {
			output.WriteLine(bike == null ? "There is no bike in this scene" : "There is no " + name + " here");
			return;
		}
		if (name == null)
			PlayerPrefs.SetInt("ads", 2);
		bike.transform.position = place.transform.position;
		Engine.Frame();
	}

	/// <summary>The screen as text.</summary>
	private static void Show() {
		output.WriteLine("scene " + Application.loadedLevel);
		foreach (GameObject o in Engine.Objects) {
			UISprite sprite = o.GetComponent<UISprite>();
			if (sprite != null && sprite.spriteName != null && sprite.spriteName != "NONE")
				output.WriteLine("sprite " + o.name + ": " + sprite.spriteName);
			if (o.renderer != null && o.renderer.enabled)
				output.WriteLine("renderer " + o.name + ": " + o.renderer.material.name + " " + o.renderer.material.color);
			if (o.camera != null || o.name == "bike" || o.name == "spinner")
				output.WriteLine(o.name + " at " + o.transform.position + " turned " + o.transform.rotation.eulerAngles);
		}
		output.WriteLine("quality " + QualitySettings.names[QualitySettings.GetQualityLevel()] + ", volume " + AudioListener.volume);
		foreach (string label in Engine.Labels)
			output.WriteLine("label " + label);
	}
}
