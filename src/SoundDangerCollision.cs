using UnityEngine;

/// <summary>
/// Holds no logic. Player reacts to the "SoundDanger" tag, not to this component.
/// </summary>
public class SoundDangerCollision : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
