/*
 * A BaseItemScript subclass whose constructor, Start and Update are all empty.
 */
using System;

[System.Serializable]
public class BarrelBlueScript : BaseItemScript {

	public BarrelBlueScript() {
	}
	public virtual void Start() {
	}

	public virtual void Update() {
	}

}
