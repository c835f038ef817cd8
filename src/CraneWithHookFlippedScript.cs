/*
 * Drives a crane whose hook hangs from a DistanceJoint2D. FixedUpdate moves the arm sideways
 * through the SliderJoint2D motor and shortens or lengthens the wire distance from the touch
 * buttons. Update redraws the wire line between two transforms. CraneWithHookGrabFlippedScript on
 * the grab sets GrabIsCollidingPreventDistanceMovement, which stops the wire from lengthening
 * while the grab touches something.
 */
using System;
using UnityEngine;

[Serializable]
public class CraneWithHookFlippedScript : BaseCarScript
{
	public	bool			Down;
	public	bool			Up;
	public	bool			Left;
	public	bool			Right;
	public	bool			Drop;
	public	GameObject		Arm3;
	public	GameObject		Grab;
	public	GameObject		Item;
	public	LineRenderer	LRWire;
	public	Transform		WireStartPosition;
	public	Transform		WireEndPosition;
	public	DistanceJoint2D	DJ2D;
	public	int				WireDistance;
	public	float			HookMovementSpeed;
	public	bool			GrabIsCollidingPreventDistanceMovement;
	public	float			HorizontalSpeed;
	private	SliderJoint2D	sliderArm3;

	public virtual void Awake()
	{
		base.Awake();
		Id = 16;
		HorizontalSpeed = 160;
		HookMovementSpeed = 0.06f;
		CameraTarget = Grab;
		sliderArm3 = (SliderJoint2D)Arm3.GetComponent(typeof(SliderJoint2D));
	}

	public virtual void Start()
	{
		// Upper limit for the wire distance that Down may reach.
		WireDistance = 21;
		if (LapTimeManager.WorldNumber == 6)
		{
			if (LapTimeManager.LevelNumber == 12)
			{
				HorizontalSpeed = 130;
				HookMovementSpeed = 0.05f;
			}
		}
	}

	public virtual void FixedUpdate()
	{
		if (InputEnabled)
		{
			Left = LapTimeManager.TouchManager.BtnLeftTouched;
			Right = LapTimeManager.TouchManager.BtnRightTouched;
			Down = LapTimeManager.TouchManager.BtnRightPanelDownTouched;
			Up = LapTimeManager.TouchManager.BtnRightPanelUpTouched;
			Drop = LapTimeManager.TouchManager.BtnGrabItemTouched;
			if (Left)
			{
				JointMotor2D motor = sliderArm3.motor;
				motor.motorSpeed = HorizontalSpeed;
				sliderArm3.motor = motor;
			}
			// Checked after Left, so with both held, the arm moves at -HorizontalSpeed.
			if (Right)
			{
				JointMotor2D motor = sliderArm3.motor;
				motor.motorSpeed = -HorizontalSpeed;
				sliderArm3.motor = motor;
			}
			if (!Left && !Right)
			{
				JointMotor2D motor = sliderArm3.motor;
				motor.motorSpeed = 0;
				sliderArm3.motor = motor;
			}
			if (Up)
			{
				// The bound is checked before the step, so the distance can pass it by up to one
				// HookMovementSpeed; for example, 0.52 becomes 0.46.
				if (!(DJ2D.distance <= 0.5f))
				{
					DJ2D.distance = DJ2D.distance - HookMovementSpeed;
				}
			}
			if (Down)
			{
				// Growing from 0.5 to 21 at the default 0.06 takes about 342 physics steps.
				if (!GrabIsCollidingPreventDistanceMovement && !(DJ2D.distance >= WireDistance))
				{
					DJ2D.distance = DJ2D.distance + HookMovementSpeed;
				}
			}
		}
		else if (!InputEnabled)
		{
			DisableAllMovements();
		}
	}

	public override void DisableAllMovements()
	{
		// Stops the slider motor; the wire distance keeps its current value.
		JointMotor2D motor = sliderArm3.motor;
		motor.motorSpeed = 0;
		sliderArm3.motor = motor;
	}

	public virtual void Update()
	{
		Vector2 wireStart = WireStartPosition.position;
		Vector2 wireEnd = WireEndPosition.position;
		LRWire.SetPosition(0, wireStart);
		LRWire.SetPosition(1, wireEnd);
	}
}
