using UnityEngine;

public class LookAtObjective : MonoBehaviour {
	
	public Transform target;
	public GameObject player;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Turns to face the target, then snaps to the player's position.
		Vector3 relativePos = target.position - transform.position;
		Quaternion rotation = Quaternion.LookRotation(relativePos);
		transform.rotation = rotation;		
		transform.position = player.transform.position;
		
	}
}
