/*
 * A BaseItemScript subclass whose constructor, Start and Update are all empty.
 */
using System;

[System.Serializable]
public class BarrelBlueFlippedScript : BaseItemScript {

	public BarrelBlueFlippedScript() {
	}
	public virtual void Start() {
	}

	public virtual void Update() {
	}

}
