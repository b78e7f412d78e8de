// Small working replacement of the tk2d sprite kit's tk2dSprite and tk2dAnimatedSprite, written
// from what the game calls: a sprite is a name in its collection, a clip a name in its library.
using System;
using UnityEngine;

public class tk2dSpriteDefinition {
	public string name;
}

public class tk2dSpriteAnimationClip {
	public string name;
}

public class tk2dSprite : MonoBehaviour {
	// The sprite names of the collection, set by the scene.
	public string[] spriteNames = new string[0];
	public int spriteId;
	public Color color = Color.white;

	public tk2dSpriteDefinition CurrentSprite {
		get { return new tk2dSpriteDefinition { name = spriteNames[spriteId] }; }
	}

	public int GetSpriteIdByName (string name) {
		return Array.IndexOf(spriteNames, name);
	}
}

public class tk2dAnimatedSprite : tk2dSprite {
	// The clip names of the library, set by the scene.
	public string[] clipNames = new string[0];
	tk2dSpriteAnimationClip currentClip;
	bool playing;

	public tk2dSpriteAnimationClip CurrentClip {
		get { return currentClip; }
	}

	public void Play (string name) {
		if (Array.IndexOf(clipNames, name) < 0) return;
		currentClip = new tk2dSpriteAnimationClip { name = name };
		playing = true;
	}

	public void Stop () {
		playing = false;
	}

	public bool IsPlaying (string name) {
		return playing && currentClip.name == name;
	}
}
