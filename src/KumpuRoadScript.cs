/*
 * Scrolls every listed transform along local x at one unit per second and wraps any of them past
 * positionXEnd back to 0.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class KumpuRoadScript : MonoBehaviour {

	public float positionXEnd;
	public List<Transform> listKumpu;

	void Start () {
		// This overwrites any value set in the Inspector with 30.
		positionXEnd = 30;
	}

	void FixedUpdate () {
		foreach (Transform k in listKumpu) {
			k.localPosition = new Vector3 ((k.localPosition.x + Time.fixedDeltaTime), k.localPosition.y, k.localPosition.z);
		}
		// All items move first, then wrap. Example: 29.99 plus 0.02 gives 30.01, which is reset to
		// 0.
		foreach (Transform k in listKumpu) {
			if (k.localPosition.x > positionXEnd) {
				k.localPosition = new Vector3 (0, k.localPosition.y, k.localPosition.z);
			}
		}
	}

}
