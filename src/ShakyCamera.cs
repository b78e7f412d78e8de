using UnityEngine;
using System.Collections;

public class ShakyCamera : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine (StartShake ());
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	IEnumerator StartShake () {
		while (true) {
			// Each tween lasts 3 seconds and a new one starts every 3 seconds, so moves chain
			// without pause. z stays at -200.
			iTween.MoveTo (gameObject, iTween.Hash("position", new Vector3(Random.Range(-125f, 125f), Random.Range(-150f, 34f), -200), "easetype", iTween.EaseType.easeInSine, "time", 3f));
			yield return new WaitForSeconds(3f);
		}
	}
}
