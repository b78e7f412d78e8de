/*
 * Keeps the attached GUI texture stretched over the whole screen, every frame.
 */
using UnityEngine;

public class AdjustDimentionsGUI : MonoBehaviour {
	
	void Start () {	
	
	}
	
	void Update () {
		gameObject.guiTexture.pixelInset=new Rect(0,0,Screen.width,Screen.height);																					
	
		
	}
	
}
