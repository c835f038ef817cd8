/*
 * Container item that adds nothing to BaseItemScript; its Start and Update are empty.
 */
using System;
using UnityEngine;

[Serializable]
public class ContainerBlueScript : BaseItemScript
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}
}
