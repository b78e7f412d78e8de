/*
 * Keeps a single music object alive across scene loads and handles the Escape key. On the intro
 * scene, Escape closes the about panel if it is open; otherwise it quits the app. On any other
 * scene, Escape returns to the intro.
 */
using UnityEngine;

public class BackgroundMusic : MonoBehaviour {
	
	static BackgroundMusic instance = null;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
			
		if( Input.GetKeyDown( KeyCode.Escape )  ) {
			
			if( Application.loadedLevelName == "Intro" ) {
				if(IntroScreenController.lockController2) {
					GameObject.FindGameObjectWithTag("GameController").SendMessage("AboutBack");
				}
				else {
					Application.Quit();
				}
			}
			else {
				Application.LoadLevel("Intro");
			}
		}
			
	}
	
	public static BackgroundMusic Instance {
		get {
			return instance;
		}
	}
		
	// Use this for initialization
	void Awake () {
		// When a reloaded scene brings its own copy, that copy destroys itself, so the first
		// instance keeps playing.
		if( instance != null && instance != this ) {
			Destroy( this.gameObject );
			return;
		}
		else {
			instance = this;
		}
		
		 DontDestroyOnLoad( this.gameObject );
		
	}
}
