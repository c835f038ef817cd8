/*
 * Tracks which bridge piece covers outline 1 and locks it there. Trigger callbacks record, for
 * each collider of each piece, whether it overlaps this outline by writing into the piece's
 * boolean lists. Update reads those lists through the lap time manager, turns the sprite green
 * while a piece is fully inside, and seals that piece once it is released. Only one piece can
 * claim the outline, and the bridge manager reads the sealed flags.
 */
using UnityEngine;

public class BridgePart1OutlineScript : MonoBehaviour {

	public LapTimeManagerScript LapTimeManager;
	public BridgePart1Script ScriptForBridgePart1;
	public BridgePart2Script ScriptForBridgePart2;
	public Sprite SpriteGreen;
	public Sprite SpriteOriginal;
	public SpriteRenderer SpriteRendererForOutlineItem;
	/// <summary>
	/// An InPlace flag means that piece had every collider inside at the last check; the level 6
	/// logic in Update never leaves both true.
	/// </summary>
	public bool BridgePart1IsInPlace = false;
	public bool BridgePart2IsInPlace = false;
	public bool BridgePart1IsSealed = false;
	public bool BridgePart2IsSealed = false;

	public void Awake() {
		LapTimeManager = (LapTimeManagerScript)GameObject.Find("LapTimeManager").GetComponent(typeof(LapTimeManagerScript));
	}

	/// <summary>
	/// Runs every physics step while another collider overlaps this trigger. The object is matched
	/// against each piece's ListOfColliders, and its position there picks the entry: a collider at
	/// index 2 sets entry 2 of ListOfTriggerBooleans and of ListOfInsideBridgeOutline1Booleans.
	/// IndexOf gives the first match, and the index must be below the list's four entries.
	/// </summary>
	public void OnTriggerStay2D(Collider2D other) {
		if(LapTimeManager.WorldNumber == 1) {
			if(LapTimeManager.LevelNumber == 6) {
				foreach(GameObject ObjectCollider1 in ScriptForBridgePart1.ListOfColliders) {
					if(other.gameObject == ObjectCollider1) {
						ScriptForBridgePart1.ListOfTriggerBooleans[ScriptForBridgePart1.ListOfColliders.IndexOf(ObjectCollider1)] = true;
						ScriptForBridgePart1.ListOfInsideBridgeOutline1Booleans[ScriptForBridgePart1.ListOfColliders.IndexOf(ObjectCollider1)] = true;
					}
				}//foreach(GameObject ObjectCollider1 in ScriptForBridgePart1.ListOfColliders)
				foreach(GameObject ObjectCollider2 in ScriptForBridgePart2.ListOfColliders) {
					if(other.gameObject == ObjectCollider2) {
						ScriptForBridgePart2.ListOfTriggerBooleans[ScriptForBridgePart2.ListOfColliders.IndexOf(ObjectCollider2)] = true;
						ScriptForBridgePart2.ListOfInsideBridgeOutline1Booleans[ScriptForBridgePart2.ListOfColliders.IndexOf(ObjectCollider2)] = true;
					}
				}//foreach(GameObject ObjectCollider2 in ScriptForBridgePart2.ListOfColliders)
			}
		} else  if(LapTimeManager.WorldNumber == 3) {
			// World 3 level 7 pairs only piece 1 with this outline.
			if(LapTimeManager.LevelNumber == 7) {
				foreach(GameObject ObjectCollider1 in ScriptForBridgePart1.ListOfColliders) {
					if(other.gameObject == ObjectCollider1) {
						ScriptForBridgePart1.ListOfTriggerBooleans[ScriptForBridgePart1.ListOfColliders.IndexOf(ObjectCollider1)] = true;
						ScriptForBridgePart1.ListOfInsideBridgeOutline1Booleans[ScriptForBridgePart1.ListOfColliders.IndexOf(ObjectCollider1)] = true;
					}
				}//foreach(GameObject ObjectCollider1 in ScriptForBridgePart1.ListOfColliders)
			}
		} 


	}

	/// <summary>
	/// Mirrors OnTriggerStay2D by clearing the same entries when a collider leaves, so one collider
	/// sliding out fails the all-inside check on the next Update.
	/// </summary>
	public void OnTriggerExit2D(Collider2D other) {
		if(LapTimeManager.WorldNumber == 1) {
			if(LapTimeManager.LevelNumber == 6) {
				foreach(GameObject ObjectCollider1 in ScriptForBridgePart1.ListOfColliders) {
					if(other.gameObject == ObjectCollider1) {
						ScriptForBridgePart1.ListOfTriggerBooleans[ScriptForBridgePart1.ListOfColliders.IndexOf(ObjectCollider1)] = false;
						ScriptForBridgePart1.ListOfInsideBridgeOutline1Booleans[ScriptForBridgePart1.ListOfColliders.IndexOf(ObjectCollider1)] = false;
					}
				}//foreach(GameObject ObjectCollider1 in ScriptForBridgePart1.ListOfColliders)
				foreach(GameObject ObjectCollider2 in ScriptForBridgePart2.ListOfColliders) {
					if(other.gameObject == ObjectCollider2) {
						ScriptForBridgePart2.ListOfTriggerBooleans[ScriptForBridgePart2.ListOfColliders.IndexOf(ObjectCollider2)] = false;
						ScriptForBridgePart2.ListOfInsideBridgeOutline1Booleans[ScriptForBridgePart2.ListOfColliders.IndexOf(ObjectCollider2)] = false;
					}
				}//foreach(GameObject ObjectCollider2 in ScriptForBridgePart2.ListOfColliders)				
			}
		} else  if(LapTimeManager.WorldNumber == 3) {
			if(LapTimeManager.LevelNumber == 7) {
				foreach(GameObject ObjectCollider1 in ScriptForBridgePart1.ListOfColliders) {
					if(other.gameObject == ObjectCollider1) {
						ScriptForBridgePart1.ListOfTriggerBooleans[ScriptForBridgePart1.ListOfColliders.IndexOf(ObjectCollider1)] = false;
						ScriptForBridgePart1.ListOfInsideBridgeOutline1Booleans[ScriptForBridgePart1.ListOfColliders.IndexOf(ObjectCollider1)] = false;
					}
				}//foreach(GameObject ObjectCollider1 in ScriptForBridgePart1.ListOfColliders)
			}
		}
	}

	public void Update() {
		// At most one piece seals into this outline, so this guard stays true and Update keeps
		// evaluating every frame; the inner checks decide what changes.
		if(BridgePart1IsSealed == false || BridgePart2IsSealed == false) {
			if(LapTimeManager.WorldNumber == 1) {
				if(LapTimeManager.LevelNumber == 6) {
					// Piece 1 is considered only while piece 2 is not in place: if piece 2 fully
					// covers the outline, BridgePart2IsInPlace is set and this block is skipped
					// from the next frame on.
					if(BridgePart2IsInPlace == false) {
						if(LapTimeManager.CheckIfAllBooleanVariablesAreTrueInAList(ScriptForBridgePart1.ListOfInsideBridgeOutline1Booleans) == true) {
							BridgePart1IsInPlace = true;
							SpriteRendererForOutlineItem.sprite = SpriteGreen;
							// Color is a struct, so the renderer's color is copied, given alpha
							// 0.5 and written back; both sprites use this half alpha.
							Color OutlineColor = SpriteRendererForOutlineItem.color;
							OutlineColor.a = 0.5f;
							SpriteRendererForOutlineItem.color = OutlineColor;
							// A held piece only turns the outline green; sealing waits until it is
							// released.
							if(ScriptForBridgePart1.IsGrabbed == false) {
								BridgePart1IsSealed = true;
								// Destroying the Rigidbody2D takes the piece out of physics
								// simulation where it lies.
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
						}//if(LapTimeManager.CheckIfAllBooleanVariablesAreTrueInAList(ScriptForBridgePart1.ListOfInsideBridgeOutline1Booleans) == true) {
					}//if(BridgePart2IsInPlace == false) {
					// This check reads BridgePart1IsInPlace after the block above has updated it
					// in the same frame, so piece 1 wins when both pieces fully cover the outline
					// at once.
					if(BridgePart1IsInPlace == false) {
						if(LapTimeManager.CheckIfAllBooleanVariablesAreTrueInAList(ScriptForBridgePart2.ListOfInsideBridgeOutline1Booleans) == true) {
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
						}//if(LapTimeManager.CheckIfAllBooleanVariablesAreTrueInAList(ScriptForBridgePart2.ListOfInsideBridgeOutline1Booleans) == true) {
					}//if(BridgePart1IsInPlace == false) {
				}//if(LapTimeManager.LevelNumber == 6) {
			} else  if(LapTimeManager.WorldNumber == 3) {
				if(LapTimeManager.LevelNumber == 7) {
					// World 3 level 7 gates on the sealed flag instead, so once piece 1 is sealed
					// the whole block is skipped and the sprite stays green.
					if(BridgePart1IsSealed == false) {
						if(LapTimeManager.CheckIfAllBooleanVariablesAreTrueInAList(ScriptForBridgePart1.ListOfInsideBridgeOutline1Booleans) == true) {
							BridgePart1IsInPlace = true;
							SpriteRendererForOutlineItem.sprite = SpriteGreen;
							Color OutlineColor = SpriteRendererForOutlineItem.color;
							OutlineColor.a = 0.5f;
							SpriteRendererForOutlineItem.color = OutlineColor;
							if(ScriptForBridgePart1.IsGrabbed == false) {
								BridgePart1IsSealed = true;
								Destroy(ScriptForBridgePart1.gameObject.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D);
								ScriptForBridgePart1.gameObject.tag = "Untagged";
							}//if(ScriptForBridgePart1.IsGrabbed == false) {
						} else {
							SpriteRendererForOutlineItem.sprite = SpriteOriginal;
							Color OutlineColor = SpriteRendererForOutlineItem.color;
							OutlineColor.a = 0.5f;
							SpriteRendererForOutlineItem.color = OutlineColor;
						}//if(LapTimeManager.CheckIfAllBooleanVariablesAreTrueInAList(ScriptForBridgePart1.ListOfInsideBridgeOutline1Booleans) == true) {
					}//if(BridgePart1IsSealed == false) {
				}//if(LapTimeManager.LevelNumber == 7) {
			}

		}//if(BridgePart1IsSealed == false || BridgePart2IsSealed == false) {
	}

}
