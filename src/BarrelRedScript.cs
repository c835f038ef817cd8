/*
 * A BaseItemScript subclass whose constructor, Start and Update are all empty.
 */
using System;

[System.Serializable]
public class BarrelRedScript : BaseItemScript {

	public BarrelRedScript() {
	}
	public virtual void Start() {
	}

	public virtual void Update() {
	}

}
