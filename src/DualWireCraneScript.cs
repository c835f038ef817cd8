/*
 * Runs a two-wire crane as a standalone MonoBehaviour. Awake finds the LapTimeManager and
 * TouchManager objects by name and sizes WheelRadius to Wheels. Start fills WheelRadius from each
 * wheel's CircleCollider2D. FixedUpdate shortens or lengthens the first wire from the touch
 * buttons, and Update redraws both wires as lines.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class DualWireCraneScript : MonoBehaviour
{
	public	LapTimeManagerScript	LapTimeManager;
	public	TouchManagerScript		TouchManager;
	public	GameObject				CarBody;
	public	GameObject				GearLeft;
	public	GameObject				GearRight;
	public	GameObject				Wire;
	public	GameObject				Hook;
	public	GameObject				SensorMagnet;
	public	bool					InputEnabled;
	public	bool					Down;
	public	bool					Up;
	public	bool					Left;
	public	bool					Right;
	public	bool					Drop;
	public	GameObject[]			Wheels;
	public	float[]					WheelRadius;
	public	int						MaxSpeed;
	public	float					BrakeForce;
	public	float					TopSpeed;
	private	float					CurrentVelocity;
	public	float					Acceleration;
	public	float					Velocity;
	public	float					DefaultDragForCar;
	public	GameObject				Item;
	public	bool					ItemIsGrabbed;
	public	bool					DropIsGoingOnForAMoment;
	public	LineRenderer			LRWire1;
	public	LineRenderer			LRWire2;
	public	Transform				WireStartPosition1;
	public	Transform				WireEndPosition1;
	public	Transform				WireStartPosition2;
	public	Transform				WireEndPosition2;
	public	DistanceJoint2D			DJ2D1;
	public	DistanceJoint2D			DJ2D2;
	public	GameObject				CameraTarget;

	public DualWireCraneScript()
	{
		// Starting values; serialized Inspector values replace them when the component is loaded.
		MaxSpeed = 10;
		BrakeForce = 10f;
		TopSpeed = 7.5f;
		Acceleration = 15f;
		DefaultDragForCar = 0.1f;
	}

	public virtual void Awake()
	{
		LapTimeManager = (LapTimeManagerScript)GameObject.Find("LapTimeManager").GetComponent(typeof(LapTimeManagerScript));
		TouchManager = (TouchManagerScript)GameObject.Find("TouchManager").GetComponent(typeof(TouchManagerScript));
		// Sized here so Start can fill one radius per wheel; every entry of Wheels needs a
		// CircleCollider2D.
		WheelRadius = new float[Wheels.Length];
	}

	public virtual void Start()
	{
		for (int i = 0; i <= Wheels.Length - 1; i++)
		{
			WheelRadius[i] = ((CircleCollider2D)Wheels[i].GetComponent(typeof(CircleCollider2D))).radius;
		}
	}

	public virtual void FixedUpdate()
	{
		if (InputEnabled)
		{
			Left = TouchManager.BtnLeftTouched;
			Right = TouchManager.BtnRightTouched;
			Down = TouchManager.BtnRightPanelDownTouched;
			Up = TouchManager.BtnRightPanelUpTouched;
			Drop = TouchManager.BtnGrabItemTouched;
			if (Up)
			{
				print("up: " + DJ2D1.distance);
				// Only DJ2D1 changes here. Its distance moves 0.06 per step between about 0.5 and
				// 12, and can pass a bound by one step because the check comes first.
				if (!(DJ2D1.distance <= 0.5f))
				{
					DJ2D1.distance = DJ2D1.distance - 0.06f;
				}
			}
			if (Down)
			{
				print("down: " + DJ2D1.distance);
				if (!(DJ2D1.distance >= 12))
				{
					DJ2D1.distance = DJ2D1.distance + 0.06f;
				}
			}
		}
	}

	public virtual void Update()
	{
		// Both LineRenderers get their start and end transforms' positions every frame, so the
		// drawn wires follow those transforms.
		Vector2 wireStart = WireStartPosition1.position;
		Vector2 wireEnd = WireEndPosition1.position;
		LRWire1.SetPosition(0, wireStart);
		LRWire1.SetPosition(1, wireEnd);
		wireStart = WireStartPosition2.position;
		wireEnd = WireEndPosition2.position;
		LRWire2.SetPosition(0, wireStart);
		LRWire2.SetPosition(1, wireEnd);
	}

	public virtual IEnumerator LetTheItemDropForAMoment()
	{
		// After one second, clears DropIsGoingOnForAMoment.
		yield return new WaitForSeconds(1f);
		DropIsGoingOnForAMoment = false;
	}
}
