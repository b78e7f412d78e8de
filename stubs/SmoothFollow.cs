// Small working replacement of the SmoothFollow camera script, written from what the game sets:
// each LateUpdate the camera eases to height above its target and keeps distance behind it.
using UnityEngine;

public class SmoothFollow : MonoBehaviour {
	public Transform target;
	public float distance = 10;
	public float height = 5;
	public float heightDamping = 2;
	public float rotationDamping = 3;

	void LateUpdate () {
		if (target == null) return;
		Vector3 wanted = target.position + new Vector3(0, height, -distance);
		Vector3 current = transform.position;
		float step = Mathf.Clamp(heightDamping * Time.deltaTime, 0, 1);
		transform.position = current + (wanted - current) * step;
	}
}
