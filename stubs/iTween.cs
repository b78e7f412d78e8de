// Small working replacement of iTween, written from what the game calls: MoveTo, ColorTo and
// ShakePosition run as a component on the object they change, end exactly on their target, and
// can be paused; a new tween of the same kind on an object replaces the one running.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear, easeInSine }

	string kind;
	float time, elapsed;
	EaseType easeType;
	Vector3 fromPosition, toPosition;
	Color fromColor, toColor;
	bool paused;

	public static Hashtable Hash (params object[] args) {
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo (GameObject target, Vector3 position, float time) {
		Begin(target, "move", time).toPosition = position;
	}

	public static void MoveTo (GameObject target, Hashtable args) {
		iTween tween = Begin(target, "move", Convert.ToSingle(args["time"]));
		tween.toPosition = (Vector3)args["position"];
		if (args.ContainsKey("easetype")) tween.easeType = (EaseType)args["easetype"];
	}

	public static void ColorTo (GameObject target, Color color, float time) {
		iTween tween = Begin(target, "color", time);
		tween.fromColor = tween.color;
		tween.toColor = color;
	}

	// Jitters the object within amount, then puts it back.
	public static void ShakePosition (GameObject target, Vector3 amount, float time) {
		Begin(target, "shake", time).toPosition = amount;
	}

	public static void Pause (GameObject target) {
		foreach (iTween tween in target.GetComponents<iTween>()) tween.paused = true;
	}

	public static void Resume (GameObject target) {
		foreach (iTween tween in target.GetComponents<iTween>()) tween.paused = false;
	}

	static iTween Begin (GameObject target, string kind, float time) {
		foreach (iTween old in target.GetComponents<iTween>()) {
			if (old.kind == kind) Destroy(old);
		}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.time = time;
		tween.fromPosition = target.transform.position;
		return tween;
	}

	// The colour of the GUITexture, else the GUIText's material, else the Renderer's material.
	Color color {
		get {
			if (guiTexture != null) return guiTexture.color;
			if (guiText != null) return guiText.material.color;
			return renderer.material.color;
		}
		set {
			if (guiTexture != null) guiTexture.color = value;
			else if (guiText != null) guiText.material.color = value;
			else renderer.material.color = value;
		}
	}

	void Update () {
		if (paused) return;
		elapsed += Time.deltaTime;
		bool done = elapsed >= time - 0.0001f;
		float t = done ? 1 : elapsed / time;
		if (easeType == EaseType.easeInSine) t = 1 - (float)Math.Cos(t * Math.PI / 2);
		if (kind == "move") {
			transform.position = fromPosition + (toPosition - fromPosition) * t;
		}
		else if (kind == "color") {
			Color c = new Color(fromColor.r + (toColor.r - fromColor.r) * t, fromColor.g + (toColor.g - fromColor.g) * t, fromColor.b + (toColor.b - fromColor.b) * t, fromColor.a + (toColor.a - fromColor.a) * t);
			color = c;
		}
		else {
			Vector3 a = toPosition;
			transform.position = done ? fromPosition : fromPosition + new Vector3(UnityEngine.Random.Range(-a.x, a.x), UnityEngine.Random.Range(-a.y, a.y), UnityEngine.Random.Range(-a.z, a.z));
		}
		if (done) Destroy(this);
	}
}
