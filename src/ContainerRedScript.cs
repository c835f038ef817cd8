/*
 * Container item with empty Start and Update, relying on BaseItemScript alone.
 */
using System;
using UnityEngine;

[Serializable]
public class ContainerRedScript : BaseItemScript
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}
}
