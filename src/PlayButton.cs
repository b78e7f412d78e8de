using UnityEngine;

/// <summary>
/// Holds no logic; it only marks the object.
/// </summary>
public class PlayButton : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
