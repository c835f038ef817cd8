/*
 * Adds no behavior to BaseItemScript; both Unity callbacks are empty.
 */
using System;
using UnityEngine;

[Serializable]
public class Crate2LightScript : BaseItemScript
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}
}
