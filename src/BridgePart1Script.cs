/*
 * Bridge piece 1 extends the base item with two four-entry boolean lists, one per outline. The
 * outline scripts index these lists by collider position to record which of the piece's colliders
 * lie inside that outline.
 */
using UnityEngine;
using System.Collections.Generic;

public class BridgePart1Script : BaseItemScript {

	public bool Collider1IsInsideBridgeOutline1 = false;
	public bool Collider2IsInsideBridgeOutline1 = false;
	public bool Collider3IsInsideBridgeOutline1 = false;
	public bool Collider4IsInsideBridgeOutline1 = false;
	public bool Collider1IsInsideBridgeOutline2 = false;
	public bool Collider2IsInsideBridgeOutline2 = false;
	public bool Collider3IsInsideBridgeOutline2 = false;
	public bool Collider4IsInsideBridgeOutline2 = false;
	public List<bool> ListOfInsideBridgeOutline1Booleans;
	public List<bool> ListOfInsideBridgeOutline2Booleans;

	public override void Awake() {
		base.Awake();
		// The lists are rebuilt in Awake after the base setup, each holding four bools taken from
		// the fields' values at that moment. From then on the outline scripts write to the list
		// entries by index, so every collider index they use must be 0 to 3.
		ListOfInsideBridgeOutline1Booleans = new List<bool>();
		ListOfInsideBridgeOutline1Booleans.Add(Collider1IsInsideBridgeOutline1);
		ListOfInsideBridgeOutline1Booleans.Add(Collider2IsInsideBridgeOutline1);
		ListOfInsideBridgeOutline1Booleans.Add(Collider3IsInsideBridgeOutline1);
		ListOfInsideBridgeOutline1Booleans.Add(Collider4IsInsideBridgeOutline1);
		ListOfInsideBridgeOutline2Booleans = new List<bool>();
		ListOfInsideBridgeOutline2Booleans.Add(Collider1IsInsideBridgeOutline2);
		ListOfInsideBridgeOutline2Booleans.Add(Collider2IsInsideBridgeOutline2);
		ListOfInsideBridgeOutline2Booleans.Add(Collider3IsInsideBridgeOutline2);
		ListOfInsideBridgeOutline2Booleans.Add(Collider4IsInsideBridgeOutline2);
	}
}
