using UnityEngine;

public class SwitchImageBecauseOfLanguage : MonoBehaviour {

	public Texture enTexture;
	// Use this for initialization
	void Start () {
		// For English the texture is replaced. Other languages keep the scene's texture.
		if (LanguageSelection.LANGUAGE == "en") {
			guiTexture.texture = enTexture;	
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
