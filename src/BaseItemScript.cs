using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What every item shares: its corner colliders, and per corner whether it is inside its outline
/// and which car's checking trigger holds it; whether the item is inside, and whether a hook holds
/// it.
/// </summary>
[Serializable]
public class BaseItemScript : MonoBehaviour
{
	public List<GameObject> ListOfColliders;
	[HideInInspector]
	public List<bool> ListOfTriggerBooleans;
	/// <summary>
	/// A car's Id per corner, or -1 for a corner in no car (0 is BigTruckScript's Id).
	/// </summary>
	[HideInInspector]
	public List<int> ListOfCarIdsWhereCornersAreInside;
	public bool IsInside;
	public bool IsGrabbed;

	/// <summary>
	/// One entry per collider, in ListOfColliders' order.
	/// </summary>
	public virtual void Awake()
	{
		ListOfTriggerBooleans = new List<bool>();
		ListOfCarIdsWhereCornersAreInside = new List<int>();
		foreach (GameObject go in ListOfColliders)
		{
			ListOfTriggerBooleans.Add(false);
			ListOfCarIdsWhereCornersAreInside.Add(-1);
		}
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}
}
