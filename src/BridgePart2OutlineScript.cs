/*
 * Does the same tracking and sealing as the outline 1 script, but uses the outline 2 lists and
 * tests only for level number 6, with no world check. Trigger callbacks record per-collider
 * overlap in each piece's ListOfInsideBridgeOutline2Booleans and ListOfTriggerBooleans. Update
 * turns the sprite green while one piece fully covers the outline and seals that piece once it is
 * released. The bridge manager reads the sealed flags here together with those of the other
 * outline.
 */
using UnityEngine;

public class BridgePart2OutlineScript : MonoBehaviour {

	public LapTimeManagerScript LapTimeManager;
	public BridgePart1Script ScriptForBridgePart1;
	public BridgePart2Script ScriptForBridgePart2;
	public Sprite SpriteGreen;
	public Sprite SpriteOriginal;
	public SpriteRenderer SpriteRendererForOutlineItem;
	public bool BridgePart1IsInPlace = false;
	public bool BridgePart2IsInPlace = false;
	public bool BridgePart1IsSealed = false;
	public bool BridgePart2IsSealed = false;

	public void Awake() {
		LapTimeManager = (LapTimeManagerScript)GameObject.Find("LapTimeManager").GetComponent(typeof(LapTimeManagerScript));
	}

	/// <summary>
	/// Called each physics step while colliders overlap; the matched collider's index in
	/// ListOfColliders selects the entry, so the first collider sets entry 0 of both lists.
	/// </summary>
	public void OnTriggerStay2D(Collider2D other) {
		// Only the level number is tested, so this also runs on level 6 of any world.
		if(LapTimeManager.LevelNumber == 6) {
			foreach(GameObject ObjectCollider1 in ScriptForBridgePart1.ListOfColliders) {
				if(other.gameObject == ObjectCollider1) {
					ScriptForBridgePart1.ListOfTriggerBooleans[ScriptForBridgePart1.ListOfColliders.IndexOf(ObjectCollider1)] = true;
					ScriptForBridgePart1.ListOfInsideBridgeOutline2Booleans[ScriptForBridgePart1.ListOfColliders.IndexOf(ObjectCollider1)] = true;
				}
			}//foreach(GameObject ObjectCollider1 in ScriptForBridgePart1.ListOfColliders)
			foreach(GameObject ObjectCollider2 in ScriptForBridgePart2.ListOfColliders) {
				if(other.gameObject == ObjectCollider2) {
					ScriptForBridgePart2.ListOfTriggerBooleans[ScriptForBridgePart2.ListOfColliders.IndexOf(ObjectCollider2)] = true;
					ScriptForBridgePart2.ListOfInsideBridgeOutline2Booleans[ScriptForBridgePart2.ListOfColliders.IndexOf(ObjectCollider2)] = true;
				}
			}//foreach(GameObject ObjectCollider2 in ScriptForBridgePart2.ListOfColliders)
		}
	}

	/// <summary>
	/// Clears the same entries when a collider leaves, so the all-inside check fails as soon as any
	/// one collider of the piece exits.
	/// </summary>
	public void OnTriggerExit2D(Collider2D other) {
		if(LapTimeManager.LevelNumber == 6) {
			foreach(GameObject ObjectCollider1 in ScriptForBridgePart1.ListOfColliders) {
				if(other.gameObject == ObjectCollider1) {
					ScriptForBridgePart1.ListOfTriggerBooleans[ScriptForBridgePart1.ListOfColliders.IndexOf(ObjectCollider1)] = false;
					ScriptForBridgePart1.ListOfInsideBridgeOutline2Booleans[ScriptForBridgePart1.ListOfColliders.IndexOf(ObjectCollider1)] = false;
				}
			}//foreach(GameObject ObjectCollider1 in ScriptForBridgePart1.ListOfColliders)
			foreach(GameObject ObjectCollider2 in ScriptForBridgePart2.ListOfColliders) {
				if(other.gameObject == ObjectCollider2) {
					ScriptForBridgePart2.ListOfTriggerBooleans[ScriptForBridgePart2.ListOfColliders.IndexOf(ObjectCollider2)] = false;
					ScriptForBridgePart2.ListOfInsideBridgeOutline2Booleans[ScriptForBridgePart2.ListOfColliders.IndexOf(ObjectCollider2)] = false;
				}
			}//foreach(GameObject ObjectCollider2 in ScriptForBridgePart2.ListOfColliders)
		}
	}

	public void Update() {
		// Each piece's block is skipped while the other piece is in place, so at most one piece
		// can seal into this outline; this guard therefore keeps Update evaluating every frame.
		if(BridgePart1IsSealed == false || BridgePart2IsSealed == false) {
			if(LapTimeManager.LevelNumber == 6) {
				if(BridgePart2IsInPlace == false) {
					if(LapTimeManager.CheckIfAllBooleanVariablesAreTrueInAList(ScriptForBridgePart1.ListOfInsideBridgeOutline2Booleans) == true) {
						BridgePart1IsInPlace = true;
						SpriteRendererForOutlineItem.sprite = SpriteGreen;
						Color OutlineColor = SpriteRendererForOutlineItem.color;
						OutlineColor.a = 0.5f;
						// The renderer color is a struct copy, so alpha 0.5 is set on the copy and
						// written back.
						SpriteRendererForOutlineItem.color = OutlineColor;
						// A held piece turns the outline green but is sealed only once released;
						// destroying its Rigidbody2D takes it out of physics at its current pose.
						if(ScriptForBridgePart1.IsGrabbed == false) {
							BridgePart1IsSealed = true;
							Destroy(ScriptForBridgePart1.gameObject.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D);
							ScriptForBridgePart1.gameObject.tag = "Untagged";
						}//if(ScriptForBridgePart1.IsGrabbed == false) {
					} else {
						// A piece moved away before it was sealed no longer claims this outline.
						BridgePart1IsInPlace = BridgePart1IsSealed;
						SpriteRendererForOutlineItem.sprite = SpriteOriginal;
						Color OutlineColor = SpriteRendererForOutlineItem.color;
						OutlineColor.a = 0.5f;
						SpriteRendererForOutlineItem.color = OutlineColor;
					}//if(LapTimeManager.CheckIfAllBooleanVariablesAreTrueInAList(ScriptForBridgePart1.ListOfInsideBridgeOutline2Booleans) == true) {
				}//if(BridgePart2IsInPlace == false) {
				// Runs after the piece 1 block has already updated BridgePart1IsInPlace this
				// frame, so piece 1 is preferred when both pieces fully cover the outline.
				if(BridgePart1IsInPlace == false) {
					if(LapTimeManager.CheckIfAllBooleanVariablesAreTrueInAList(ScriptForBridgePart2.ListOfInsideBridgeOutline2Booleans) == true) {
						BridgePart2IsInPlace = true;
						SpriteRendererForOutlineItem.sprite = SpriteGreen;
						Color OutlineColor = SpriteRendererForOutlineItem.color;
						OutlineColor.a = 0.5f;
						SpriteRendererForOutlineItem.color = OutlineColor;
						if(ScriptForBridgePart2.IsGrabbed == false) {
							BridgePart2IsSealed = true;
							Destroy(ScriptForBridgePart2.gameObject.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D);
							ScriptForBridgePart2.gameObject.tag = "Untagged";
						}//if(ScriptForBridgePart2.IsGrabbed == false) {
					} else {
						// A piece moved away before it was sealed no longer claims this outline.
						BridgePart2IsInPlace = BridgePart2IsSealed;
						SpriteRendererForOutlineItem.sprite = SpriteOriginal;
						Color OutlineColor = SpriteRendererForOutlineItem.color;
						OutlineColor.a = 0.5f;
						SpriteRendererForOutlineItem.color = OutlineColor;
					}//if(LapTimeManager.CheckIfAllBooleanVariablesAreTrueInAList(ScriptForBridgePart2.ListOfInsideBridgeOutline2Booleans) == true) {
				}//if(BridgePart1IsInPlace == false) {
			}//if(LapTimeManager.LevelNumber == 6) {
		}//if(BridgePart1IsSealed == false || BridgePart2IsSealed == false) {
	}

}
