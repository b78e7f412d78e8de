using UnityEngine;

public class StartGame : MonoBehaviour {

	/// <summary>
	/// Web player builds quit and open the site unless the page URL contains the allowed host.
	/// Other builds always pass.
	/// </summary>
	private bool isPirated = true;
	// Use this for initialization
	void Start () {
		string url = Application.absoluteURL;
		Debug.Log (url);
		if (Application.isWebPlayer) {
			if (url.Contains ("lannefen.com/")) {
				isPirated = false;
			}
			if (isPirated) {
				Application.Quit ();
				Application.OpenURL ("http://www.lannefen.com/");
			}
		} else {
			isPirated = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}
