/*
 * Each instance is one on-screen touch button, set up by its flags. Touches inside it send Shout,
 * or a normalized MoveAny direction measured from a fixed centre. The static isMoving, shared by
 * every button, lets any of them send StopMove once no touch is moving and the keyboard is idle.
 */
using UnityEngine;

public class TouchControl : MonoBehaviour {

	public GameObject player;
	public bool up, down, right, left, shout;
	private bool youCanMove;
	public static bool isMoving = false;
	
	private Vector2 center = Vector2.zero;
	
	// Use this for initialization
	void Start () {
		// The button starts full-screen and is then resized by the first true flag; with no flag
		// set it stays full-screen.
		gameObject.guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		// Example: with a screen height of 640 the centre is (160,160), so a touch at (260,160)
		// normalizes to (1,0) and the hero moves right.
		center = new Vector2(Screen.height / 4f, Screen.height / 4f);
		if (up) {
				gameObject.guiTexture.pixelInset = new Rect(- Screen.width/4, -Screen.height/2, Screen.width/2, Screen.height);
			} else if (down) {
				gameObject.guiTexture.pixelInset = new Rect(- Screen.width/4, 0, Screen.width/2, Screen.height/2);
			} else if (shout) {
				gameObject.guiTexture.pixelInset = new Rect(- Screen.height * 2.5f / 8f, Screen.height / 8f, Screen.height / 4f, Screen.height / 4f);
			} else if (right) {
				gameObject.guiTexture.pixelInset = new Rect(0, 0, Screen.height / 2f, Screen.height / 2f);
			} else if (left) {
				gameObject.guiTexture.pixelInset = new Rect(0, - Screen.height/2, Screen.width/4, Screen.height);
			}
	}
	
	void FixedUpdate () {
		foreach (Touch touch in Input.touches) {
			if (touch.phase == TouchPhase.Began) {
				if (guiTexture.HitTest(touch.position)) {
					gameObject.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.3f);
					if (shout) {
						player.SendMessage("Shout");
					}
				}
			}
			
			if ((touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary) && guiTexture.HitTest(touch.position) && Input.touchCount == 1) {
				gameObject.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.3f);
				if (!shout) {
					youCanMove = true;
				}
			} else if (touch.phase == TouchPhase.Ended && Input.touchCount == 1 || Input.touchCount > 1) {
				isMoving = false;
				youCanMove = false;
				gameObject.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.15f);
			}
			
			if (youCanMove && Input.touchCount == 1) {
				Vector3 position = touch.position - center;
				
				position.Normalize();
				
				player.SendMessage("MoveAny", position);
				
				isMoving = true;
			}
		}
		
		if (!isMoving && !Player.keyboardIsUsed) {
			player.SendMessage("StopMove");
		}
	}
	
}
