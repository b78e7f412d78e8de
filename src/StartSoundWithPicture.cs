using UnityEngine;
using System.Collections;

public class StartSoundWithPicture : MonoBehaviour {

	public AudioSource startSource;
	
	// Use this for initialization
	void Start () {
		startSource.Play ();
		StartCoroutine (EndMusic ());
	}
	
	IEnumerator EndMusic () {
		// After 12.65 seconds the object named "BackgroundMusic" is destroyed, ending that music.
		yield return new WaitForSeconds (12.65f);
		Destroy (GameObject.Find ("BackgroundMusic"));
	}
	
	// Update is called once per frame
	void Update () {
	}
}
