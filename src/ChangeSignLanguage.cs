using UnityEngine;

public class ChangeSignLanguage : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
		// Only English swaps sprites; the Arabic sprite stays as placed.
		if( LanguageSelection.LANGUAGE == "en" ) {
			
			string signId = gameObject.GetComponent<tk2dSprite>().CurrentSprite.name;
			// The English sprite is named "Sign" plus the last character of the current name, so
			// that character must match.
			char c = signId[signId.Length-1];
			
			
			gameObject.GetComponent<tk2dSprite>().spriteId = gameObject.GetComponent<tk2dSprite>().GetSpriteIdByName("Sign"+c);
			
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
