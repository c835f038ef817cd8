/*
 * Adds no behavior to BaseItemScript; its Start and Update are empty.
 */
using System;
using UnityEngine;

[Serializable]
public class Crate1LightScript : BaseItemScript
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}
}
