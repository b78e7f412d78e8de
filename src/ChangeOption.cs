/*
 * Each button follows the intro menu's shared isPlay flag. The play button shows its active
 * texture and runs its iTween animation while play is selected. Any other button does so while
 * play is not selected. Otherwise the button shows its idle texture and its animation is paused.
 */
using UnityEngine;

public class ChangeOption : MonoBehaviour {
	
	public bool isPlayButton;
	public bool isEnd;
	
	public Texture activeTexture;
	public Texture idleTexture;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if( isPlayButton ) {
			if( IntroScreenController.isPlay ) {
				guiTexture.texture = activeTexture;
				iTween.Resume(gameObject);
			}
			else {
				guiTexture.texture = idleTexture;
				iTween.Pause(gameObject);
			}
		}
		else {
			if( !IntroScreenController.isPlay ) {
				guiTexture.texture = activeTexture;
				iTween.Resume(gameObject);
			}
			else {
				guiTexture.texture = idleTexture;
				iTween.Pause(gameObject);
			}
		}
	}
}
