/*
 * At start, scales the texture's authored pixel inset by screen height divided by 480. For
 * example, a 960 px tall screen doubles every inset value, so a 100-wide button becomes 200 wide.
 */
using UnityEngine;

public class FitButton : MonoBehaviour {
	
	float ratio;
	Rect inset;
	
	void Start () {	

		ratio = Screen.height/(480f);
		inset = gameObject.guiTexture.pixelInset;
		gameObject.guiTexture.pixelInset=new Rect(inset.x*ratio, inset.y*ratio, inset.width*ratio, inset.height*ratio);																					
		
	}
	
	void Update () {
	
		
	}
	
}
