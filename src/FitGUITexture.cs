/*
 * Sizes the GUI texture to a 4:3 rectangle as tall as the screen. If the inset x is nonzero, the
 * rectangle is centred on its anchor; otherwise it starts at the anchor corner.
 */
using UnityEngine;

public class FitGUITexture : MonoBehaviour {
	
	float ratio;
	float currentWidth;
	
	void Start () {	

		ratio = 1024f/768f;
		// For example, a 768 px tall screen gives a width of 1024 px.
		currentWidth = Screen.height*ratio;
		if( gameObject.guiTexture.pixelInset.x != 0 ) {
			gameObject.guiTexture.pixelInset=new Rect(-currentWidth/2, -Screen.height/2f, currentWidth, Screen.height);																					
		}else {
			gameObject.guiTexture.pixelInset=new Rect(0, 0, currentWidth, Screen.height);																					
		}
		
	}
	
	void Update () {
	
		// After the first resize, the centred case keeps a negative x, so every frame picks the
		// same branch. The width stays the one computed from the height at Start.
		if( gameObject.guiTexture.pixelInset.x != 0 ) {
			gameObject.guiTexture.pixelInset=new Rect(-currentWidth/2, -Screen.height/2f, currentWidth, Screen.height);																					
		}else {
			gameObject.guiTexture.pixelInset=new Rect(0, 0, currentWidth, Screen.height);																					
		}
	}
	
}
