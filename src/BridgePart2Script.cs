/*
 * Bridge piece 2 item, holding the two four-entry lists that the outline scripts index by collider
 * position to mark which colliders lie inside outline 1 or outline 2.
 */
using UnityEngine;
using System.Collections.Generic;

public class BridgePart2Script : BaseItemScript {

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
		// Built after base.Awake from the fields' current values. Afterwards the outline scripts
		// change list entries by index, so every collider index they use must be 0 to 3.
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
