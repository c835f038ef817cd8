/*
 * Makes this object follow the lift's vertical movement, keeping the y gap both had at Start; for
 * example, a lift moving from 2 to 3.5 moves this object from 0 to 1.5.
 */
using System;
using UnityEngine;

[Serializable]
public class ColliderForCheckingForkliftScript : MonoBehaviour
{
	public	float		InitialYPosForLift;
	public	float		InitialYPosForThis;
	public	GameObject	Lift;

	public virtual void Start()
	{
		InitialYPosForLift = Lift.transform.position.y;
		InitialYPosForThis = transform.position.y;
	}

	public virtual void Update()
	{
		float liftRise = Lift.transform.position.y - InitialYPosForLift;
		Vector3 position = transform.position;
		position.y = InitialYPosForThis + liftRise;
		transform.position = position;
	}
}
