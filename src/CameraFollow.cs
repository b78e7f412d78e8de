using UnityEngine;

public class CameraFollow : MonoBehaviour {
	
	public GameObject follow;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// The camera takes the followed object's x and z, limited to plus or minus 2550 and 1900,
		// and keeps its own height.
		camera.transform.position = new Vector3(Mathf.Clamp(follow.transform.position.x, -2550, 2550), transform.position.y, Mathf.Clamp(follow.transform.position.z, -1900, 1900));		
		
	}
}
