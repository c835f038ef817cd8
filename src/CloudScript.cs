/*
 * Drifts the object left by 0.01 world units each physics step.
 */
using System;
using UnityEngine;

[Serializable]
public class CloudScript : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void FixedUpdate()
	{
		Vector3 position = transform.position;
		position.x = transform.position.x - 0.01f;
		transform.position = position;
	}
}
