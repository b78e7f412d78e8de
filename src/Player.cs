/*
 * Drives the player hero: keyboard axes move it in FixedUpdate, and touch buttons move it through
 * SendMessage calls to MoveAny, StopMove and Shout. Each move picks a run clip and facing, and a
 * stop swaps the run clip for the matching idle clip. Trigger contacts start a death-and-respawn
 * sequence, record a checkpoint and move shawn ahead, or run the ending sequence and load the next
 * scene. isControlable is cleared during those sequences so input is ignored, canShoutAgain keeps
 * shout sequences from overlapping, and the static keyboardIsUsed tells TouchControl when the
 * keyboard is driving.
 */
using UnityEngine;
using System;
using System.Collections;

public class Player : MonoBehaviour {

	/// <summary>
	/// Set while a movement key is held and cleared once the idle clip is restored; TouchControl
	/// sends StopMove only while this is false.
	/// </summary>
	public static bool keyboardIsUsed = false;
	
	private tk2dAnimatedSprite anim;
	
	public AudioClip deathSound;
	public GameObject fadeEffect;
	public GameObject respawnPoint;
	public GameObject nextSpawnPoint;
	public GameObject shawn;
	public GameObject direction;
	
	public AudioClip[] sonSounds;
	public AudioClip[] dadSounds;
	
	public string[] dadSubtitle;
	
	/// <summary>
	/// Picks the dad clip, son clip and subtitle cyclically and grows by one per shout.
	/// </summary>
	private int shoutCount = 0;
	
	private float xTranslate;
	private float zTranslate;
	
	public AudioSource runningSound;
	/// <summary>
	/// Cleared by CollideWithEnemy and CollideWithEnd so that FixedUpdate and every Move method do
	/// nothing during those sequences.
	/// </summary>
	private bool isControlable = true;
	
	private bool canShoutAgain = true;
	
	public GUITexture instructions;
	
	public GUITexture shout;
	
	public GameObject arrowControls;
	public GameObject shoutControl;
	
	// Use this for initialization
	void Start () {
		anim = gameObject.GetComponent<tk2dAnimatedSprite>();
		PlayAnimation("HeroIdleFront");
		// Starts as shawn itself; a checkpoint later replaces it with a found respawn object, or
		// with null if none is found for count 6 or more.
		nextSpawnPoint = shawn;
	}
	
	void Stop () {
		anim.Stop();
	}

	void Update () {
		// Space and the touch Shout button use the same flag, so only one ShoutAtSon runs at a
		// time until it resets the flag about 5.5 seconds later.
		if (Input.GetKeyDown (KeyCode.Space) && canShoutAgain) {
			canShoutAgain = false;
			StartCoroutine (ShoutAtSon ());
		}
	}
	
	void Shout () {
		if (canShoutAgain) {
			canShoutAgain = false;
			StartCoroutine(ShoutAtSon ());
		}
	}

	/// <summary>
	/// With 3 dad clips, the fourth shout (shoutCount 3) replays clip 0. An empty array makes the
	/// modulo throw.
	/// </summary>
	IEnumerator ShoutAtSon(){
		this.gameObject.audio.clip = dadSounds[shoutCount % dadSounds.Length];
		shawn.audio.clip = sonSounds[shoutCount % sonSounds.Length];
		Subtitle.SetText(dadSubtitle[shoutCount % dadSubtitle.Length]);
			
		
		shoutCount++;
		this.gameObject.audio.Play();
		iTween.MoveTo(shout.gameObject, new Vector3(1f, -0.5f, 0), 0.5f);
		yield return new WaitForSeconds (2f);
		shawn.audio.Play();
		tk2dSprite sprite = direction.GetComponent<tk2dSprite>();
		// The sprite is made opaque and then goes black at once; its alpha drops by deltaTime per
		// step, so a fade from 1 takes about one second.
		sprite.color = new Color (1f, 1f, 1f, 1f);
		while(sprite.color.a > 0) {
			sprite.color = new Color (0, 0, 0, sprite.color.a - Time.deltaTime);
			yield return new WaitForSeconds(Time.deltaTime);
		}
		yield return new WaitForSeconds (2f);
		iTween.MoveTo(shout.gameObject, new Vector3(1f, 0, 0), 0.5f);
		yield return new WaitForSeconds (0.5f);
		canShoutAgain = true;
	}
	
	void FixedUpdate () {
		if (isControlable) {
			// Full axis input gives 200 units per second; with a 0.02 s step that is 4 units per
			// FixedUpdate.
			xTranslate = Input.GetAxis ("Horizontal") * 200* Time.deltaTime;
			zTranslate = Input.GetAxis ("Vertical") * 200 * Time.deltaTime;
			PlayerMovement ();
		}
	}
	
	/// <summary>
	/// Touch input gives a normalized vector, which moves the body in its own X/Y plane. The
	/// dominant axis picks the clip, and a side clip also sets the scale sign. Equal magnitudes
	/// leave the clip unchanged, and vertical moves keep the right-facing default scale.
	/// </summary>
	void MoveAny (Vector3 direction){
		if (isControlable) {
			direction = direction * 200 * Time.deltaTime;
			rigidbody.velocity = Vector3.zero;
			rigidbody.transform.Translate (direction);
			
			xTranslate = zTranslate = 0;
			
			transform.localScale = new Vector3 (-1, 1, 200);
			
			if (Mathf.Abs (direction.x) > Mathf.Abs (direction.y)) {
				if (direction.x > 0) {
					transform.localScale = new Vector3 (-1, 1, 200);
					PlayAnimation ("HeroRunSide");
				} else {
					transform.localScale = new Vector3 (1, 1, 200);
					PlayAnimation ("HeroRunSide");
				}
			} else if (Mathf.Abs (direction.x) < Mathf.Abs (direction.y)) {
				if (direction.y > 0) {
					PlayAnimation ("HeroRunBack");
				} else {
					PlayAnimation ("HeroRunFront");
				}
			}
		}
	}
	
	/// <summary>
	/// MoveRight, MoveLeft, MoveUp and MoveDown each set one axis for a single step and hand off to
	/// PlayerMovementMouse, which clears it again.
	/// </summary>
	void MoveRight () {
		if (isControlable) {
			xTranslate = 200 * Time.deltaTime;
			PlayerMovementMouse ();

			transform.localScale = new Vector3 (-1, 1, 200);
			PlayAnimation("HeroRunSide");
		}
	}
	
	void MoveLeft () {
		if (isControlable) {
			xTranslate = -200 * Time.deltaTime;
			PlayerMovementMouse ();
			
			transform.localScale = new Vector3 (1, 1, 200);
			PlayAnimation("HeroRunSide");
		}
	}
	
	void MoveUp () {
		if (isControlable) {
			zTranslate = 200 * Time.deltaTime;
			PlayerMovementMouse ();
			
			PlayAnimation("HeroRunBack");
		}
	}
	
	void MoveDown () {
		if (isControlable) {
			zTranslate = -200 * Time.deltaTime;
			PlayerMovementMouse ();
			
			PlayAnimation("HeroRunFront");		
		}
	}
	
	/// <summary>
	/// Only the three run clips map to an idle clip; other clips stay as they are, and the running
	/// sound is always stopped.
	/// </summary>
	void StopMove () {
		if (anim.CurrentClip.name == "HeroRunBack") {
			PlayAnimation("HeroIdleBack");
		} else if (anim.CurrentClip.name == "HeroRunFront") {
			PlayAnimation("HeroIdleFront");
		} else if (anim.CurrentClip.name == "HeroRunSide") {
			PlayAnimation("HeroIdleSide");
		}
		runningSound.Stop();
	}
	
	void PlayerMovementMouse () {
		rigidbody.velocity = Vector3.zero;
		
		// Both axes are scaled by sin(45°) ≈ 0.707, so a diagonal is no faster than a straight
		// move: 4 and 4 become about 2.83 each, a length of 4.
		if (xTranslate != 0 && zTranslate != 0) {
			xTranslate = xTranslate * Mathf.Sin (Mathf.PI / (180f / 45f));
			zTranslate = zTranslate * Mathf.Sin (Mathf.PI / (180f / 45f));
		}
		
		rigidbody.transform.Translate (new Vector3(xTranslate, zTranslate, 0));
		xTranslate = zTranslate = 0;
	}
	
	void PlayerMovement () {
		rigidbody.velocity = Vector3.zero;
		
		if (xTranslate != 0 && zTranslate != 0) {
			xTranslate = xTranslate * Mathf.Sin (Mathf.PI / (180f / 45f));
			zTranslate = zTranslate * Mathf.Sin (Mathf.PI / (180f / 45f));
		}
		
		rigidbody.transform.Translate (new Vector3(xTranslate, zTranslate, 0));
		
		// Up is checked before down, then right, then left, so a diagonal shows a vertical clip.
		if (Input.GetKey (KeyCode.UpArrow) || Input.GetKey (KeyCode.W)) {
			PlayAnimation("HeroRunBack");
			keyboardIsUsed = true;
		} else if (Input.GetKey (KeyCode.DownArrow) || Input.GetKey(KeyCode.S)) {
			PlayAnimation("HeroRunFront");
			keyboardIsUsed = true;
		} else if (Input.GetKey (KeyCode.RightArrow) || Input.GetKey (KeyCode.D)) {
			transform.localScale = new Vector3 (-1, 1, 200);
			PlayAnimation("HeroRunSide");
			keyboardIsUsed = true;
		} else if (Input.GetKey (KeyCode.LeftArrow) || Input.GetKey (KeyCode.A)) {
			transform.localScale = new Vector3 (1, 1, 200);
			PlayAnimation("HeroRunSide");
			keyboardIsUsed = true;
		} else if (anim.CurrentClip != null && keyboardIsUsed){
			if (anim.CurrentClip.name == "HeroRunBack") {
				PlayAnimation("HeroIdleBack");
			} else if (anim.CurrentClip.name == "HeroRunFront") {
				PlayAnimation("HeroIdleFront");
			} else if (anim.CurrentClip.name == "HeroRunSide") {
				PlayAnimation("HeroIdleSide");
			}
			runningSound.Stop();
			keyboardIsUsed = false;
		}
		xTranslate = zTranslate = 0;
	}
	
	/// <summary>
	/// A clip restarts only if it is not already playing; each new clip also starts runningSound,
	/// which is why callers that switch to idle stop it right after.
	/// </summary>
	void PlayAnimation (string animationName) {
		if (!anim.IsPlaying(animationName)){
			anim.Play (animationName);
			runningSound.Play();
		}
	}
	
	void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "SoundDanger") {
			StartCoroutine(CollideWithEnemy(other.gameObject));
		} else if (other.gameObject.tag == "CheckPoint") {
			respawnPoint = other.gameObject;
			// Example: a checkpoint named "Point1-A" gives digit 1, so count is 3 and
			// "RespawnPoint3-A" is looked up. "Point4-B" gives 6, so "RespawnPoint6" is looked up,
			// and shawn stays put if that is not found. Digit 0 gives 2, so nothing moves. The
			// last character of the first part must be a digit, or int.Parse throws.
			String[] info = respawnPoint.name.Split(new char[]{'-'});
			int count = int.Parse(info[0].Substring(info[0].Length-1, 1)) + 2;
			if (count < 6 && count > 2) {
				nextSpawnPoint = GameObject.Find("RespawnPoint" + count + "-" + info[1]);
				shawn.transform.position = nextSpawnPoint.transform.position;
			} else if (count >= 6) {
				nextSpawnPoint = GameObject.Find("RespawnPoint" + count);
				if (nextSpawnPoint != null) {
					shawn.transform.position = nextSpawnPoint.transform.position;
				}
			}
		} else if (other.gameObject.tag == "Finish") {
			StartCoroutine(CollideWithEnd(other.gameObject));
		}
	}
	
	/// <summary>
	/// Needs respawnPoint to be set before the hazard is hit, because the body is moved there after
	/// the four-second fade.
	/// </summary>
	IEnumerator CollideWithEnemy (GameObject collidedObject) {
		isControlable = false;
		
		if (anim.CurrentClip != null) {
			if (anim.CurrentClip.name == "HeroRunBack") {
				PlayAnimation ("HeroIdleBack");
			} else if (anim.CurrentClip.name == "HeroRunFront") {
				PlayAnimation ("HeroIdleFront");
			} else if (anim.CurrentClip.name == "HeroRunSide") {
				PlayAnimation ("HeroIdleSide");
			}
			runningSound.Stop ();
		}
		
		string secretKey = "YOUR_SECRET_KEY";
		string secretVerifier = Md5.Md5Sum ("http://stats.example/game/set.php?q=2" + secretKey);
		WWW www = new WWW ("http://stats.example/game/set.php?q=2&key=" + secretVerifier);
		
		Debug.Log ("http://stats.example/game/set.php?q=2");
		
		iTween.MoveTo (arrowControls, new Vector3 (0, -0.5f, 0), 0.5f);
		iTween.MoveTo (shoutControl, new Vector3 (1f, -0.5f, 0), 0.5f);
		
		// The follow script is removed so that iTween can fly the camera above the hazard; the
		// same setup is rebuilt after the respawn.
		Destroy (Camera.mainCamera.GetComponent<SmoothFollow> ());
		iTween.MoveTo (Camera.mainCamera.gameObject, new Vector3(collidedObject.transform.position.x, 1000, collidedObject.transform.position.z), 1f);
		AudioSource.PlayClipAtPoint (deathSound, gameObject.transform.position);
		
		iTween.ColorTo (fadeEffect, Color.black, 3f);
		yield return new WaitForSeconds(4f);
		gameObject.transform.position = respawnPoint.transform.position;
		SmoothFollow sf = Camera.mainCamera.gameObject.AddComponent<SmoothFollow> ();
		sf.distance = 10f;
		sf.height = 1000;
		sf.heightDamping = 2f;
		sf.rotationDamping = 3f;
		sf.target = transform;
		iTween.ColorTo(fadeEffect, new Color(0f, 0f, 0f, 0f), 3f);
		
		// Control returns while the fade-in is still running, before the on-screen controls slide
		// back.
		isControlable = true;
		yield return new WaitForSeconds(1f);
		iTween.MoveTo (arrowControls, new Vector3 (0f, 0f, 0f), 0.5f);
		iTween.MoveTo (shoutControl, new Vector3 (1f, 0f, 0f), 0.5f);
		yield return new WaitForSeconds(2f);
		iTween.ColorTo(instructions.gameObject, Color.white, 3f);
		yield return new WaitForSeconds(5f);
		iTween.ColorTo(instructions.gameObject, new Color(1, 1, 1, 0f), 3f);
	}

	/// <summary>
	/// Mirrors the death sequence without a respawn: the scene loads after 4 seconds, before the
	/// 5-second fade has finished.
	/// </summary>
	IEnumerator CollideWithEnd (GameObject collidedObject) {
		isControlable = false;
		
	    iTween.MoveTo (arrowControls, new Vector3 (0f, -0.5f, 0f), 0.5f);
	    iTween.MoveTo (shoutControl, new Vector3 (1f, -0.5f, 0f), 0.5f);
		
		if (anim.CurrentClip != null) {
			if (anim.CurrentClip.name == "HeroRunBack") {
				PlayAnimation ("HeroIdleBack");
			} else if (anim.CurrentClip.name == "HeroRunFront") {
				PlayAnimation ("HeroIdleFront");
			} else if (anim.CurrentClip.name == "HeroRunSide") {
				PlayAnimation ("HeroIdleSide");
			}
			runningSound.Stop ();
		}

		string secretKey = "YOUR_SECRET_KEY";
		string secretVerifier = Md5.Md5Sum ("http://stats.example/game/set.php?q=3" + secretKey);
		WWW www = new WWW ("http://stats.example/game/set.php?q=3&key=" + secretVerifier);

		Destroy (Camera.mainCamera.GetComponent<SmoothFollow> ());
		iTween.MoveTo (Camera.mainCamera.gameObject, new Vector3(collidedObject.transform.position.x, 1000, collidedObject.transform.position.z), 3f);
		
		iTween.ColorTo (fadeEffect, Color.black, 5f);
		yield return new WaitForSeconds (4f);
		Application.LoadLevel ("After Story");
	}
}
