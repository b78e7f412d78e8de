// The host: does what the engine's player does. It loads "Language", then reads commands from
// standard input, one a line, and runs the frames for each.
using System;
using System.Globalization;
using UnityEngine;

public static class Program {
	public static void Main () {
		// Builders must be registered before the first load, because Engine.Load finds a scene
		// only by its key and builds nothing for an unknown one.
		Scenes.Register();
		Engine.Load("Language");
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) Command(line);
	}

	public static void Command (string line) {
		// Splitting on spaces with empty entries removed lets words be separated by any run of
		// spaces.
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Blank lines and lines starting with # run nothing.
		if (words.Length == 0 || words[0].StartsWith("#")) return;
		KeyCode key = KeyCode.None;
		bool isKey = words.Length > 1 && Enum.TryParse(words[1], out key);
		float number, x = 0, y = 0;
		// All three tests run for every command. isNumber looks only at the last word, so for
		// "touch 100 200" it parses the y, which then goes unused because the stationary phase
		// gets 0 frames.
		bool isNumber = Number(words[words.Length - 1], out number);
		bool isPoint = words.Length > 2 && Number(words[1], out x) && Number(words[2], out y);
		if (words[0] == "press" && words.Length == 2 && isKey) {
			Hold(key, 1);
		}
		else if (words[0] == "hold" && words.Length == 3 && isKey && isNumber) {
			Hold(key, Frames(number));
		}
		else if (words[0] == "touch" && (words.Length == 3 || words.Length == 4) && isPoint && isNumber) {
			Vector2 position = new Vector2(x, y);
			Touch(position, TouchPhase.Began, 1);
			Touch(position, TouchPhase.Stationary, words.Length == 4 ? Frames(number) : 0);
			Touch(position, TouchPhase.Ended, 1);
		}
		else if (words[0] == "wait" && words.Length == 2 && isNumber) {
			Run(Frames(number));
		}
		else if (words[0] == "show" && words.Length > 1) {
			// Substring(5) drops "show" and the one space after it, and the second Trim takes any
			// further spaces, so a name may itself contain spaces.
			Show(line.Trim().Substring(5).Trim());
		}
		else {
			Console.WriteLine("unknown command: " + line.Trim());
		}
	}

	static bool Number (string word, out float value) {
		return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	static int Frames (float seconds) {
		// Seconds become whole frames at the fixed step: 0.5 s at 0.02 gives 25 frames, and a
		// negative time gives a negative count, which Run treats as none.
		return (int)Math.Round(seconds / Time.deltaTime);
	}

	static void Run (int frames) {
		for (int i = 0; i < frames && !Engine.quit; i++) Engine.Frame();
	}

	// The key is down on the first frame and held for all of them.
	static void Hold (KeyCode key, int frames) {
		Input.held.Add(key);
		// Engine.Frame clears pressed at the end of each frame, so GetKeyDown is true only on the
		// first frame, while GetKey stays true until the removal below.
		Input.pressed.Add(key);
		Run(frames);
		Input.held.Remove(key);
	}

	static void Touch (Vector2 position, TouchPhase phase, int frames) {
		// Only one touch exists at a time, and it is cleared afterwards, so later frames see
		// touchCount 0.
		Input.touches = new Touch[] { new Touch { position = position, phase = phase } };
		Run(frames);
		Input.touches = new Touch[0];
	}

	// One line: the object's position and the state of its parts.
	static void Show (string name) {
		GameObject go = GameObject.Find(name);
		if (go == null) {
			Console.WriteLine("no object: " + name);
			return;
		}
		string line = name + " at " + go.transform.position;
		// A w of 1 means no turn. Otherwise the turned z axis is shown, for example (0, -1, 0) for
		// the Father's rotation set in Scenes.
		if (go.transform.rotation.w != 1) line += " facing " + go.transform.rotation * new Vector3(0, 0, 1);
		foreach (Component c in go.GetComponents<Component>()) {
			if (c is GUITexture) {
				GUITexture t = (GUITexture)c;
				line += "; texture " + (t.texture == null ? "none" : t.texture.name) + " colour " + t.color + " inset " + t.pixelInset;
			}
			else if (c is GUIText) {
				line += "; text \"" + c.guiText.text + "\" size " + c.guiText.fontSize + " colour " + c.guiText.material.color;
			}
			else if (c is AudioSource) {
				line += "; sound " + (c.audio.clip == null ? "none" : c.audio.clip.name) + " volume " + Engine.Number(c.audio.volume);
			}
			else if (c is tk2dAnimatedSprite) {
				tk2dAnimatedSprite a = (tk2dAnimatedSprite)c;
				line += "; clip " + (a.CurrentClip == null ? "none" : a.CurrentClip.name) + " scale " + go.transform.localScale;
			}
			else if (c is tk2dSprite) {
				tk2dSprite s = (tk2dSprite)c;
				line += "; sprite " + s.CurrentSprite.name + " colour " + s.color;
			}
			else if (c is Renderer) {
				line += "; texture offset " + c.renderer.material.mainTextureOffset;
			}
		}
		Engine.Print(line);
	}
}
