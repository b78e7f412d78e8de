/*
 * Registers its own object as the shared subtitle text, sizes the font to the screen width and
 * shows fading English subtitles.
 */
using UnityEngine;

public class Subtitle : MonoBehaviour {
	
	public static GameObject textSubtitle = null;
	
	// Use this for initialization
	void Start () {
		textSubtitle = gameObject;

		if (Screen.width >= 960) {
			textSubtitle.guiText.fontSize = 30;
		} else if (Screen.width <= 480) {
			textSubtitle.guiText.fontSize = 15;
		} else {
			// Integer math between 480 and 960 pixels: width 720 gives 240/32 = 7, so the size is
			// 22.
			textSubtitle.guiText.fontSize = (Screen.width - 480) / 32 + 15;
		}
	}
	
	// Update is called once per frame
	void Update () {	
	}
	
	public static void SetText (string subtitle) {
		// Needs Start to have run first, because textSubtitle stays null until then.
		if (LanguageSelection.LANGUAGE == "en") {
			textSubtitle.guiText.text = subtitle;
			textSubtitle.guiText.material.color = new Color(1, 1, 1, 1);
			iTween.ColorTo(textSubtitle, new Color(1, 1, 1, 0), 2f);
		}
	}
}
