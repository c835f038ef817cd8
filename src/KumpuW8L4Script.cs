/*
 * Slides the object along its right axis at one unit per second and snaps it back to its start
 * position.
 */
using UnityEngine;

[System.Serializable]
public class KumpuW8L4Script : MonoBehaviour {

	public Vector3 positionStart;
	public Vector3 positionCurr;
	public float limitDist;

	void Start () {
		positionStart = transform.position;
		positionCurr = transform.position;
		limitDist = 400;
	}

	void FixedUpdate () {
		positionCurr = transform.position + transform.right * Time.fixedDeltaTime;
		// Comparing sqrMagnitude with 400 means a distance of 20 units, with no square root
		// needed.
		if ((positionCurr - positionStart).sqrMagnitude < limitDist) {
			transform.position = positionCurr;
		} else {
			transform.position = positionStart;
		}
	}

}
