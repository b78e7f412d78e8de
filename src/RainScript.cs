using UnityEngine;
using System.Collections;

public class RainScript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		StartCoroutine(RainEffect());
	}
	
	// Update is called once per frame
	void Update () {
		// Texture offset follows time, so the rain scrolls continuously.
		renderer.material.SetTextureOffset ("_MainTex", new Vector2(-Time.time/2, -Time.time*2));
	}
	
	IEnumerator RainEffect() {
		while (true) {
			// Integer Range gives x from -50 to 49, once a minute.
			transform.position = new Vector3(Random.Range(-50, 50), transform.position.y, transform.position.z);
			yield return new WaitForSeconds(60);
		}
	}
}
