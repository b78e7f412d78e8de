/*
 * Runs the intro menu through static flags shared with other scripts. isPlay picks play or info.
 * lockController blocks keys until the picture transition clears it. lockController2 marks the
 * about panel as open, so Escape backs out instead of quitting. Enter on play counts a stat, hides
 * the buttons, fades to black and loads the story scene. Enter on info slides the GUI group aside;
 * another Enter slides it back. Touch buttons reach the same actions through the message-named
 * methods.
 */
using UnityEngine;
using System.Collections;

public class IntroScreenController : MonoBehaviour {

	/// <summary>
	/// These are static, so they keep their values across instances and scene reloads, and
	/// ChangeOption, BackgroundMusic and PictureTransition read them directly.
	/// </summary>
	public static bool isPlay = true;
	public static bool lockController2 = false;
	public static bool lockController = true;
	
	public GameObject whitePixel;
	
	public GUITexture playButton;
	public GUITexture infoButton;
	public GUITexture logo;
	public GUITexture aboutInfo;
	public GUITexture backButton;
	
	public GameObject allGUI;
	public GameObject cameraGUI;
	
	public AudioClip clickSound;
	public AudioClip moveSound;
	public AudioClip domSound;
	
	public Texture audioOn;
	public Texture audioOff;
	
	public GameObject audioOnOff;
	
	// Use this for initialization
	void Awake () {
	}
	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(!lockController) {
			if( Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.DownArrow) ) {
				isPlay = !isPlay;
				AudioSource.PlayClipAtPoint(moveSound, Vector3.zero);		
			}
			else if( (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) && isPlay) {
				lockController = true;				
				AudioSource.PlayClipAtPoint(domSound, Vector3.zero);		
				
				// Counts a play with the same hashed-key scheme as the end screen. The request
				// runs in the background.
				string secretKey = "YOUR_SECRET_KEY";
		 		 string secretVerifier = Md5.Md5Sum("http://stats.example/counter/set.php?q=1" + secretKey);
				  WWW www = new WWW("http://stats.example/counter/set.php?q=1" + "&key=" + secretVerifier);	
				StartCoroutine(WaitThenLoadLevel());
			}
			else if( (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) && !isPlay ) {
				AudioSource.PlayClipAtPoint(clickSound, Vector3.zero);		
				iTween.MoveTo(allGUI.gameObject, new Vector3(2,0,0), 0.5f);
				lockController = true;
				lockController2 = true;
			}
		}
		else if( lockController && !isPlay ) {
			if( Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter) ) {
				lockController = false;
				lockController2 = false;
				AudioSource.PlayClipAtPoint(clickSound, Vector3.zero);
				iTween.MoveTo(allGUI.gameObject, new Vector3(0,0,0), 0.5f);
			}
		}
		
	}
	
	void AudioOnOff() {
		// Any nonzero volume counts as on and gets muted. Zero volume is restored to 0.28.
		if( BackgroundMusic.Instance.audio.volume == 0 ) {
			BackgroundMusic.Instance.audio.volume = 0.28f;
			audioOnOff.guiTexture.texture = audioOn;
		}
		else {
			BackgroundMusic.Instance.audio.volume = 0;
			audioOnOff.guiTexture.texture = audioOff;
		}
	}
	
	void AboutBack() {
		lockController = false;
		lockController2 = false;
		AudioSource.PlayClipAtPoint(clickSound, Vector3.zero);		
		iTween.MoveTo(allGUI.gameObject, new Vector3(0,0,0), 0.5f);
	}
	
	void AboutClick() {
		AudioSource.PlayClipAtPoint(clickSound, Vector3.zero);				
		iTween.MoveTo(allGUI.gameObject, new Vector3(2,0,0), 0.5f);
		lockController = true;
		lockController2 = true;
	}
	
	
	
	void ClickedPlay() {
		lockController = true;		
		AudioSource.PlayClipAtPoint(domSound, Vector3.zero);		
		
		string secretKey = "YOUR_SECRET_KEY";
		string secretVerifier = Md5.Md5Sum("http://stats.example/counter/set.php?q=1"+secretKey);
		WWW www = new WWW("http://stats.example/counter/set.php?q=1&key="+secretVerifier);
		
		StartCoroutine(WaitThenLoadLevel());
	}
	
	/// <summary>
	/// Alpha rises by 0.02 every 0.16 s, so starting from zero it becomes opaque after 50 steps,
	/// about 8 seconds.
	/// </summary>
	IEnumerator FadeToBlack() {
		tk2dSprite sprite = whitePixel.GetComponent<tk2dSprite>();
		while( sprite.color.a < 1f ) {
			sprite.color = new Color(0,0,0, sprite.color.a+0.02f);
			yield return new WaitForSeconds(0.16f);
		}		
	}
	
	IEnumerator WaitThenLoadLevel() {
		
		iTween.ShakePosition(logo.gameObject, new Vector3(0.005f, 0.005f, 0.005f), 4);		
		iTween.ColorTo(logo.gameObject, new Color(1,1,1,0), 3);	
		// GUI textures sit in 0–1 viewport coordinates, so moving these to (2,2,2) puts them off
		// screen.
		playButton.transform.position = Vector3.one*2;
		infoButton.transform.position = Vector3.one*2;
		audioOnOff.transform.position = Vector3.one*2;
		
		tk2dSprite sprite = whitePixel.GetComponent<tk2dSprite>();
		// Alpha rises by the frame time each step, so the fade takes about one second at any frame
		// rate. A 2 s pause follows before the load.
		while( sprite.color.a < 1f ) {
			sprite.color = new Color(0,0,0, sprite.color.a+Time.deltaTime);
			yield return new WaitForSeconds(Time.deltaTime);
		}
		
		

		yield return new WaitForSeconds(2);
		Application.LoadLevel("Story");
		
	}
}
