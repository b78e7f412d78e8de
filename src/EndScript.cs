/*
 * Runs one option of the end-screen menu. Input is ignored for 20 seconds. Then the button slides
 * to the origin and takes its active or idle look. Up or Down flips isActive on every instance, so
 * two instances that start with opposite values stay opposite. Enter on the active wiki option
 * pings a stats counter and opens an encyclopedia page in the chosen language. Enter on the other
 * active option fades to black and reloads the intro. OpenWiki and Replay give the same actions to
 * message senders.
 */
using UnityEngine;
using System.Collections;

public class EndScript : MonoBehaviour {
	
	bool lockController = true;
	public bool isWiki; 
	public bool isActive = true;
	
	public Texture activeTexture;
	public Texture idleTexture;
	
	public AudioClip moveSound;
	public AudioClip clickSound;
	
	public GameObject fadeEffect;	

	// Use this for initialization
	void Start () {
		StartCoroutine(UnlockControl());
		if( isActive ) {
			guiTexture.texture = activeTexture;
		}
		else {
			guiTexture.texture = idleTexture;
		}
	}
	
	IEnumerator UnlockControl() {
		// The look is reapplied only after the 0.5 s slide has had time to finish. After that,
		// keyboard control unlocks.
		yield return new WaitForSeconds(20);
		iTween.MoveTo(gameObject, Vector3.zero, 0.5f);
		yield return new WaitForSeconds(0.5f);
		if( isActive ) {
			guiTexture.texture = activeTexture;
			iTween.Resume(gameObject);
		}
		else {
			guiTexture.texture = idleTexture;
			iTween.Pause(gameObject); 
		}
		lockController = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(!lockController) {
			if( Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.DownArrow) ) {
				isActive = !isActive;
				AudioSource.PlayClipAtPoint(moveSound, Vector3.zero);
				if( isActive ) {
					guiTexture.texture = activeTexture;
					iTween.Resume(gameObject);
				}
				else {
					guiTexture.texture = idleTexture;
					iTween.Pause(gameObject);
				}
			}
			else if( Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter) ) {
			
				AudioSource.PlayClipAtPoint(clickSound, Vector3.zero);
				if( isWiki && isActive ) {
					string secretKey = "YOUR_SECRET_KEY";
		 		 	// Only an MD5 of the counter URL with the key appended is sent, never the key
		 		 	// itself. The request starts in the background and is never awaited.
		 		 	string secretVerifier = Md5.Md5Sum("http://stats.example/counter/set.php?q=4" + secretKey);
				  	WWW www = new WWW("http://stats.example/counter/set.php?q=4" + "&key=" + secretVerifier);
					if( LanguageSelection.LANGUAGE == "ar" )
						Application.OpenURL("http://ar.wikipedia.org/wiki/%D9%81%D8%B5%D8%A7%D9%85");
					else
						Application.OpenURL("http://en.wikipedia.org/wiki/Schizophrenia");
				}
				else if( !isWiki && isActive ) {
					StartCoroutine(ExitPlan());
				}
				
			}
		}
	}
	
	/// <summary>
	/// This is the message-driven version of the Enter branch. It does not check lockController, so
	/// it works even while keys are locked.
	/// </summary>
	void OpenWiki() {
		AudioSource.PlayClipAtPoint(clickSound, Vector3.zero);
		if( isWiki && isActive ) {
			string secretKey = "YOUR_SECRET_KEY";
	 		string secretVerifier = Md5.Md5Sum("http://stats.example/counter/set.php?q=4" + secretKey);
			WWW www = new WWW("http://stats.example/counter/set.php?q=4" + "&key=" + secretVerifier);
			if( LanguageSelection.LANGUAGE == "ar" )
				 Application.OpenURL("http://ar.wikipedia.org/wiki/%D9%81%D8%B5%D8%A7%D9%85");
			else
				 Application.OpenURL("http://en.wikipedia.org/wiki/Schizophrenia");				
		}
	}
	
	/// <summary>
	/// Replays whether or not this option is active or input is locked.
	/// </summary>
	void Replay() {	
		AudioSource.PlayClipAtPoint(clickSound, Vector3.zero);				
		StartCoroutine(ExitPlan());
	}
	
	IEnumerator ExitPlan() {
		// Relocking first stops further key presses from starting a second exit during the
		// 2-second fade.
		lockController = true;
		fadeEffect.transform.position = new Vector3(0, 0, 2);
		iTween.ColorTo(fadeEffect.gameObject, Color.black, 1);		
		yield return new WaitForSeconds(2);		
		Application.LoadLevel("Intro");
	}
}
