/*
 * Sets the Animator bool "isActive" from local x with a dead band: true at 2 or more, false at 0
 * or less, unchanged in between.
 */
using UnityEngine;

[System.Serializable]
public class ArrowLeftRightScript : MonoBehaviour {

	private Animator animator;

	void Awake () {
		animator = (Animator) GetComponent (typeof (Animator));
	}

	void Update () {
		if (transform.localPosition.x >= 2) {
			animator.SetBool("isActive", true);
		} else if (transform.localPosition.x <= 0) {
			animator.SetBool("isActive", false);
		}
	}

}
