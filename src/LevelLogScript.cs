/*
 * A BaseItemScript subclass that adds only an empty public constructor.
 */
using System;

[System.Serializable]
public class LevelLogScript : BaseItemScript {

	public LevelLogScript() {
	}

}
