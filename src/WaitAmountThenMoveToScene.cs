/*
 * Starts two timers at once: after waitTime seconds it loads sceneName, and after 1.8 seconds it
 * shows a subtitle line.
 */
using UnityEngine;
using System.Collections;

public class WaitAmountThenMoveToScene : MonoBehaviour {

	public string sceneName;
	public int waitTime;
	
	// Use this for initialization
	void Start () {
		StartCoroutine (WaitThenMove ());
		
		StartCoroutine (WaitThenShowText());
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	IEnumerator WaitThenMove () {
		// waitTime is a whole number of seconds; if it is under 1.8, the scene loads before the
		// subtitle appears.
		yield return new WaitForSeconds (waitTime);
		Application.LoadLevel(sceneName);
	}
	
	IEnumerator WaitThenShowText () {
		yield return new WaitForSeconds(1.8f);
		
		Subtitle.SetText("Dad: WALEED!!!");
	}
}
