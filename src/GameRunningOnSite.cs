/*
 * Site-locks the web build. In the browser player, if the page URL contains none of the allowed
 * host names, the app quits and opens the studio's page. Every other build skips the check. Space
 * quits at any time.
 */
using UnityEngine;

public class GameRunningOnSite : MonoBehaviour {

	bool isPirated = true;
	
	// Use this for initialization
	void Start () {
	
		string currentSite = Application.absoluteURL;
		Debug.Log(currentSite);
		if(Application.isWebPlayer) {
			// Matching is a plain substring test on the full page URL.
			if( currentSite.Contains("gametako.com/") || currentSite.Contains("ungrounded.net/") || currentSite.Contains("gamejolt.com/") || currentSite.Contains("kongregate.com/") || currentSite.Contains("herokuapp.com/") ) {
				isPirated = false;
			}
	
			if( isPirated == true ) {
				Application.Quit();
				Application.OpenURL("http://www.studio.example/");
			}
		}
		else {
			isPirated = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		if( Input.GetKeyDown(KeyCode.Space) ) {
			Application.Quit();
		}
		
	}
}
