/*
 * Plays the intro slideshow on a GUI texture in the selected language, then slides the menu in and
 * unlocks the intro controller. Each slide fades up to alpha 0.5 over 1 s, holds, then fades out
 * over 1 s. Textures swap only while the slide is invisible. A grey of 0.5 is the normal,
 * unmodified tint for a GUI texture.
 */
using UnityEngine;
using System.Collections;

public class PictureTransition : MonoBehaviour {
	
	public Texture[] textures;
	public Texture[] englishTextures;
	
	public GameObject menu;
	
	// Use this for initialization
	void Start () {
		
		if( LanguageSelection.LANGUAGE == "ar" )
			StartCoroutine(StartPictureTransitionAr());
		else
			StartCoroutine(StartPictureTransitionEn());
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// The Arabic sequence shows the object's current texture first, then textures[1] and
	/// textures[2], so the array needs at least three entries. With three slides, about 13 s pass
	/// before the unlock.
	/// </summary>
	IEnumerator StartPictureTransitionAr() {
		yield return new WaitForSeconds(1);
		iTween.ColorTo(gameObject, new Color(0.5f,0.5f,0.5f,0.5f), 1);
		yield return new WaitForSeconds(3);
		iTween.ColorTo(gameObject, new Color(0.5f,0.5f,0.5f,0), 1);
		yield return new WaitForSeconds(1);
		guiTexture.texture = textures[1];
		iTween.ColorTo(gameObject, new Color(0.5f,0.5f,0.5f,0.5f), 1);
		yield return new WaitForSeconds(3);
		iTween.ColorTo(gameObject, new Color(0.5f,0.5f,0.5f,0), 1);
		yield return new WaitForSeconds(1);
		guiTexture.texture = textures[2];
		iTween.ColorTo(gameObject, new Color(0.5f,0.5f,0.5f,0.5f), 1);		
		yield return new WaitForSeconds(3);
		iTween.ColorTo(gameObject, new Color(0.5f,0.5f,0.5f,0), 1);
		yield return new WaitForSeconds(1);		
		iTween.MoveTo(menu, Vector3.zero, 0.5f);		
		// Keyboard input stays locked until this point, so the menu ignores keys during the whole
		// slideshow.
		IntroScreenController.lockController = false;
	}
	
	/// <summary>
	/// The English sequence sets its first slide explicitly and shows two slides, so
	/// englishTextures needs two entries. About 9 s pass before the unlock.
	/// </summary>
	IEnumerator StartPictureTransitionEn() {
		guiTexture.texture = englishTextures[0];
		yield return new WaitForSeconds(1);
		iTween.ColorTo(gameObject, new Color(0.5f,0.5f,0.5f,0.5f), 1);
		yield return new WaitForSeconds(3);
		iTween.ColorTo(gameObject, new Color(0.5f,0.5f,0.5f,0), 1);
		yield return new WaitForSeconds(1);
		guiTexture.texture = englishTextures[1];
		iTween.ColorTo(gameObject, new Color(0.5f,0.5f,0.5f,0.5f), 1);
		yield return new WaitForSeconds(3);
		iTween.ColorTo(gameObject, new Color(0.5f,0.5f,0.5f,0), 1);
		yield return new WaitForSeconds(1);		
		iTween.MoveTo(menu, Vector3.zero, 0.5f);		
		IntroScreenController.lockController = false;		
	}
}
