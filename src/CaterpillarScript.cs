/*
 * Drives a tracked vehicle with a two-joint arm. Awake sets default tuning and caches the hinge
 * joints of Arm and Grab. Start then overrides that tuning for particular world and level numbers.
 * FixedUpdate turns the touch buttons read from LapTimeManager.TouchManager into wheel torque,
 * braking and hinge motor speeds. When input is disabled, DisableAllMovements zeroes both hinge
 * motors after the base class handling, and the three gears keep spinning from the body's
 * horizontal velocity every physics step either way.
 */
using System;
using UnityEngine;

[Serializable]
public class CaterpillarScript : BaseCarScript
{
	public	bool		Left;
	public	bool		Right;
	public	bool		ArmUp;
	public	bool		ArmDown;
	public	bool		GrabUp;
	public	bool		GrabDown;
	public	bool		Flip;
	public	GameObject	Arm;
	public	GameObject	Grab;
	public	GameObject	GearFront;
	public	GameObject	GearRear;
	public	GameObject	GearUp;
	public	float		CurrentGrabAngle;
	public	bool		ComeHereOnlyOnce;
	public	float		HookRotDir;
	public	float		GrabRotDir;
	public	float		GearRotDir;
	public	float		ArmSpeed;
	public	float		GrabSpeed;
	private	HingeJoint2D	hingeArm;
	private	HingeJoint2D	hingeGrab;

	public virtual void Awake()
	{
		base.Awake();
		Id = 2;
		TopSpeed = 5f;
		Torque = 40;
		BrakeForce = 0.05f;
		ArmSpeed = 15;
		GrabSpeed = 25;
		CameraTarget = Car;
		// Cached once so FixedUpdate can set motor speeds without a component lookup each step;
		// Arm and Grab must each carry a HingeJoint2D.
		hingeArm = (HingeJoint2D)Arm.GetComponent(typeof(HingeJoint2D));
		hingeGrab = (HingeJoint2D)Grab.GetComponent(typeof(HingeJoint2D));
	}

	public virtual void Start()
	{
		Car.rigidbody2D.centerOfMass = CenterOfMass.transform.localPosition;
		// Start runs after Awake, so these per-level values replace the Awake defaults. Any field
		// a branch leaves out keeps its default; for example, world 4 level 10 keeps ArmSpeed 15
		// and GrabSpeed 25.
		if (LapTimeManager.WorldNumber == 4)
		{
			if (LapTimeManager.LevelNumber == 10)
			{
				Torque = 50;
				BrakeForce = 0.05f;
			}
		}
		else if (LapTimeManager.WorldNumber == 6)
		{
			int levelNumber = LapTimeManager.LevelNumber;
			if (levelNumber == 8)
			{
				Torque = 30;
				BrakeForce = 0.07f;
				ArmSpeed = 12;
				GrabSpeed = 18;
			}
			else if (levelNumber == 11)
			{
				Torque = 30;
				BrakeForce = 0.07f;
				ArmSpeed = 12;
				GrabSpeed = 18;
			}
			else if (levelNumber == 12)
			{
				Torque = 40;
				BrakeForce = 0.06f;
				ArmSpeed = 12;
				GrabSpeed = 18;
			}
		}
		else if (LapTimeManager.WorldNumber == 7)
		{
			int levelNumber = LapTimeManager.LevelNumber;
			if (levelNumber == 1)
			{
				Torque = 40;
				BrakeForce = 0.07f;
				ArmSpeed = 13;
				GrabSpeed = 19;
			}
			else if (levelNumber == 10)
			{
				Torque = 35;
				BrakeForce = 0.07f;
				ArmSpeed = 12;
				GrabSpeed = 18;
			}
		}
		else if (LapTimeManager.WorldNumber == 9)
		{
			if (LapTimeManager.LevelNumber == 9)
			{
				Torque = 20;
				BrakeForce = 0.07f;
				ArmSpeed = 13;
				GrabSpeed = 20;
			}
		}
	}

	public virtual void FixedUpdate()
	{
		if (InputEnabled)
		{
			Left = LapTimeManager.TouchManager.BtnLeftTouched;
			Right = LapTimeManager.TouchManager.BtnRightTouched;
			ArmUp = LapTimeManager.TouchManager.BtnLeftPanelUpTouched;
			ArmDown = LapTimeManager.TouchManager.BtnLeftPanelDownTouched;
			GrabUp = LapTimeManager.TouchManager.BtnRightPanelUpTouched;
			GrabDown = LapTimeManager.TouchManager.BtnRightPanelDownTouched;
			if (Left)
			{
				// Left torque stops once velocity.x reaches -TopSpeed; with the default 5, a
				// velocity.x of -5.2 skips it. If Left and Right are both held, both torques are
				// applied and no braking happens.
				if (!(Car.rigidbody2D.velocity.x <= -TopSpeed))
				{
					AddTorqueToWheels(Torque);
				}
			}
			if (Right)
			{
				if (!(Car.rigidbody2D.velocity.x >= TopSpeed))
				{
					AddTorqueToWheels(-Torque);
				}
			}
			if (!Left && !Right)
			{
				// Brakes only when neither drive button is held.
				SlowDown(BrakeForce);
			}
			if (ArmUp)
			{
				float armSpeed = -ArmSpeed;
				// JointMotor2D is a struct, so it is copied, changed and written back for the new
				// speed to reach the joint.
				JointMotor2D armMotor = hingeArm.motor;
				armMotor.motorSpeed = armSpeed;
				hingeArm.motor = armMotor;
			}
			// Checked after ArmUp, so if both are held, ArmDown's positive speed wins. The same
			// order holds for GrabUp and GrabDown below.
			if (ArmDown)
			{
				float armSpeed = ArmSpeed;
				JointMotor2D armMotor = hingeArm.motor;
				armMotor.motorSpeed = armSpeed;
				hingeArm.motor = armMotor;
			}
			// With no arm button held, the motor is set to zero speed rather than left at its last
			// value.
			if (!ArmUp && !ArmDown)
			{
				int armSpeed = 0;
				JointMotor2D armMotor = hingeArm.motor;
				armMotor.motorSpeed = armSpeed;
				hingeArm.motor = armMotor;
			}
			if (GrabUp)
			{
				float grabSpeed = -GrabSpeed;
				JointMotor2D grabMotor = hingeGrab.motor;
				grabMotor.motorSpeed = grabSpeed;
				hingeGrab.motor = grabMotor;
			}
			if (GrabDown)
			{
				float grabSpeed = GrabSpeed;
				JointMotor2D grabMotor = hingeGrab.motor;
				grabMotor.motorSpeed = grabSpeed;
				hingeGrab.motor = grabMotor;
			}
			if (!GrabUp && !GrabDown)
			{
				int grabSpeed = 0;
				JointMotor2D grabMotor = hingeGrab.motor;
				grabMotor.motorSpeed = grabSpeed;
				hingeGrab.motor = grabMotor;
			}
		}
		else if (!InputEnabled)
		{
			DisableAllMovements();
		}
		// Rotates each gear about z by -velocity.x degrees per physics step; for example,
		// velocity.x = 3 turns each gear by -3 degrees.
		Vector3 gearRotation = Vector3.forward * -Car.rigidbody2D.velocity.x;
		GearUp.transform.Rotate(gearRotation);
		GearFront.transform.Rotate(gearRotation);
		GearRear.transform.Rotate(gearRotation);
	}

	public override void DisableAllMovements()
	{
		// Zeroes both hinge motor speeds after the base class's own handling. FixedUpdate calls
		// this every step while input is disabled.
		base.DisableAllMovements();
		int armSpeed = 0;
		JointMotor2D armMotor = hingeArm.motor;
		armMotor.motorSpeed = armSpeed;
		hingeArm.motor = armMotor;
		int grabSpeed = 0;
		JointMotor2D grabMotor = hingeGrab.motor;
		grabMotor.motorSpeed = grabSpeed;
		hingeGrab.motor = grabMotor;
	}
}
