/*
 * Sets the Animator bool "isActive" from local y with a dead band: true at 6 or more, false at 5
 * or less, unchanged in between.
 */
using UnityEngine;

[System.Serializable]
public class ArrowUpDownScript : MonoBehaviour {

	private Animator animator;

	void Awake () {
		animator = (Animator) GetComponent (typeof (Animator));
	}

	void Update () {
		if (transform.localPosition.y >= 6) {
			animator.SetBool("isActive", true);
		} else if (transform.localPosition.y <= 5) {
			animator.SetBool("isActive", false);
		}
	}

}
