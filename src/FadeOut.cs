using UnityEngine;
using System.Collections;

public class FadeOut : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine(FadeFromBlack());
	}
	
	// Update is called once per frame
	void Update () {
		
		
	}
	
	/// <summary>
	/// Lowers alpha by the frame time each step, so a full fade takes about one second.
	/// </summary>
	IEnumerator FadeFromBlack() {
		tk2dSprite sprite = gameObject.GetComponent<tk2dSprite>();
		while( sprite.color.a > 0f ) {
			sprite.color = new Color(0,0,0, sprite.color.a-Time.deltaTime);
			yield return new WaitForSeconds(Time.deltaTime);
		}	
	}
}
