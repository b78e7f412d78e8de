/*
 * In English mode the button uses its English texture. When a single-finger touch begins over the
 * texture, it sends the configured message name to the target object.
 */
using UnityEngine;

public class ClickButton : MonoBehaviour {
	
	public GameObject target;
	public string message;
		
	public Texture enTexture;
	
	// Use this for initialization
	void Start () {
	
		if( LanguageSelection.LANGUAGE == "en" ) {
			guiTexture.texture = enTexture;
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
		foreach(Touch touch in Input.touches) {
            if(touch.phase == TouchPhase.Began && ( guiTexture.HitTest(touch.position) ) && Input.touchCount == 1 ) {
				
				Debug.Log("HOLA2");
				target.SendMessage(message);
            }
        }
	
	}
	
	void OnMouseDown() {
		Debug.Log("HOLA");
	}
}
