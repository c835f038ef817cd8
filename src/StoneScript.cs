/*
 * Item whose empty Start and Update overrides keep the base ones from running.
 */
using UnityEngine;

public class StoneScript : BaseItemScript {





	public override void Start() {
	}
	
	
	public override void Update() {

	}








}
