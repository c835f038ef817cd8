/*
 * Tracks whether an item lies inside its outline and shows the result. Trigger events set flags in
 * the item's ListOfTriggerBooleans, matched by index to its ListOfColliders. Each frame Update
 * asks LapTimeManager whether every flag is true. It then sets the item's IsInside and switches
 * the outline between a green sprite drawn in front and the original sprite drawn behind.
 */
using UnityEngine;

[System.Serializable]
public class BaseOutlineScript : MonoBehaviour {

	public LapTimeManagerScript LapTimeManager;
	public BaseItemScript CorrespondingItemScript;
	private SpriteRenderer SpriteRendererForItem;
	public Sprite SpriteGreen;
	public Sprite SpriteOriginal;

	public virtual void Awake () {
		// The scene needs an object named "LapTimeManager" that carries LapTimeManagerScript, or
		// this lookup throws.
		LapTimeManager = (LapTimeManagerScript)GameObject.Find ("LapTimeManager").GetComponent (typeof(LapTimeManagerScript));
		SpriteRendererForItem = (SpriteRenderer)GetComponent (typeof(SpriteRenderer));
	}

	public virtual void Start () {
	
	}

	/// <summary>
	/// The two item lists are parallel, so a collider's flag sits at that collider's index. If one
	/// object is listed twice, IndexOf sends both matches to the first slot.
	/// </summary>
	public virtual void OnTriggerStay2D (Collider2D other) {
		foreach (GameObject g in CorrespondingItemScript.ListOfColliders) {
			if (other.gameObject == g) {
				CorrespondingItemScript.ListOfTriggerBooleans[CorrespondingItemScript.ListOfColliders.IndexOf(g)] = true;
			}
		}
	}

	/// <summary>
	/// Leaving clears only that collider's flag, but one cleared flag is enough to make the
	/// all-true check in Update fail.
	/// </summary>
	public virtual void OnTriggerExit2D (Collider2D other) {
		foreach (GameObject g in CorrespondingItemScript.ListOfColliders) {
			if (other.gameObject == g) {
				CorrespondingItemScript.ListOfTriggerBooleans[CorrespondingItemScript.ListOfColliders.IndexOf(g)] = false;
			}
		}
	}

	public virtual void Update () {
		// Example: with four listed colliders and three flags true, the item counts as outside and
		// keeps the original sprite at sorting order -10. Both branches set alpha to 0.5.
		if (LapTimeManager.CheckIfAllBooleanVariablesAreTrueInAList (CorrespondingItemScript.ListOfTriggerBooleans)) {
			CorrespondingItemScript.IsInside = true;
			SpriteRendererForItem.sprite = SpriteGreen;
			SpriteRendererForItem.color = new Color (SpriteRendererForItem.color.r, SpriteRendererForItem.color.g, SpriteRendererForItem.color.b, 0.50f);
			SpriteRendererForItem.sortingOrder = 1;
		} else {
			CorrespondingItemScript.IsInside = false;
			SpriteRendererForItem.sprite = SpriteOriginal;
			SpriteRendererForItem.color = new Color (SpriteRendererForItem.color.r, SpriteRendererForItem.color.g, SpriteRendererForItem.color.b, 0.50f);
			SpriteRendererForItem.sortingOrder = -10;
		}
	}

}
