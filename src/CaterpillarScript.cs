using System;
using Boo.Lang;
using UnityScript.Lang;
using UnityEngine;

/// <summary>
/// Tracked digger. Touch buttons drive the wheels by torque, and the arm and grab by the motor
/// speed of their hinge joints, all set again every physics step.
/// </summary>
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

	/// <summary>
	/// Runs base.Awake first, then sets this vehicle's defaults. Start may override them for
	/// particular levels. Arm and Grab must each carry a HingeJoint2D.
	/// </summary>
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
		hingeArm = (HingeJoint2D)Arm.GetComponent(typeof(HingeJoint2D));
		hingeGrab = (HingeJoint2D)Grab.GetComponent(typeof(HingeJoint2D));
	}

	public virtual void Start()
	{
		// The centre of mass comes from the marker's local position. Levels not listed below keep
		// the values set in Awake.
		Car.rigidbody2D.centerOfMass = CenterOfMass.transform.localPosition;
		if (LapTimeManager.WorldNumber == 4)
		{
			int num = LapTimeManager.LevelNumber;
			if (num == 10)
			{
				Torque = 50;
				BrakeForce = 0.05f;
			}
		}
		else if (LapTimeManager.WorldNumber == 6)
		{
			int num2 = LapTimeManager.LevelNumber;
			if (num2 == 8)
			{
				Torque = 30;
				BrakeForce = 0.07f;
				ArmSpeed = 12;
				GrabSpeed = 18;
			}
			else if (num2 == 11)
			{
				Torque = 30;
				BrakeForce = 0.07f;
				ArmSpeed = 12;
				GrabSpeed = 18;
			}
			else if (num2 == 12)
			{
				Torque = 40;
				BrakeForce = 0.06f;
				ArmSpeed = 12;
				GrabSpeed = 18;
			}
		}
		else if (LapTimeManager.WorldNumber == 7)
		{
			int num3 = LapTimeManager.LevelNumber;
			if (num3 == 1)
			{
				Torque = 40;
				BrakeForce = 0.07f;
				ArmSpeed = 13;
				GrabSpeed = 19;
			}
			else if (num3 == 10)
			{
				Torque = 35;
				BrakeForce = 0.07f;
				ArmSpeed = 12;
				GrabSpeed = 18;
			}
		}
		else if (LapTimeManager.WorldNumber == 9)
		{
			int num4 = LapTimeManager.LevelNumber;
			if (num4 == 9)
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
				// Positive torque drives toward negative x, so Left is capped at -TopSpeed and
				// Right at +TopSpeed.
				if (!(Car.rigidbody2D.velocity.x <= (0f - TopSpeed)))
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
			// With neither drive button held, the brake is applied.
			if (!Left && !Right)
			{
				SlowDown(BrakeForce);
			}
			if (ArmUp)
			{
				float num = -ArmSpeed;
				JointMotor2D motor = hingeArm.motor;
				motor.motorSpeed = num;
				hingeArm.motor = motor;
			}
			// If Up and Down are both held, Down wins because it is assigned last. The grab block
			// below works the same way.
			if (ArmDown)
			{
				float num2 = ArmSpeed;
				JointMotor2D motor2 = hingeArm.motor;
				motor2.motorSpeed = num2;
				hingeArm.motor = motor2;
			}
			// When neither button is held, the motor speed is set to zero.
			if (!ArmUp && !ArmDown)
			{
				int num3 = 0;
				JointMotor2D motor3 = hingeArm.motor;
				motor3.motorSpeed = num3;
				hingeArm.motor = motor3;
			}
			if (GrabUp)
			{
				float num4 = -GrabSpeed;
				JointMotor2D motor4 = hingeGrab.motor;
				motor4.motorSpeed = num4;
				hingeGrab.motor = motor4;
			}
			if (GrabDown)
			{
				float num5 = GrabSpeed;
				JointMotor2D motor5 = hingeGrab.motor;
				motor5.motorSpeed = num5;
				hingeGrab.motor = motor5;
			}
			if (!GrabUp && !GrabDown)
			{
				int num6 = 0;
				JointMotor2D motor6 = hingeGrab.motor;
				motor6.motorSpeed = num6;
				hingeGrab.motor = motor6;
			}
		}
		else if (!InputEnabled)
		{
			DisableAllMovements();
		}
		// Gears turn -velocity.x degrees per physics step and are visual only. For example,
		// velocity.x = 5 turns each gear -5 degrees.
		Vector3 axis = Vector3.forward * (0f - Car.rigidbody2D.velocity.x);
		GearUp.transform.Rotate(axis);
		GearFront.transform.Rotate(axis);
		GearRear.transform.Rotate(axis);
	}

	/// <summary>
	/// Zeroes both hinge motors after the base stop, so the arm and grab stop being driven while
	/// input is off.
	/// </summary>
	public override void DisableAllMovements()
	{
		base.DisableAllMovements();
		int num = 0;
		JointMotor2D motor = hingeArm.motor;
		motor.motorSpeed = num;
		hingeArm.motor = motor;
		int num2 = 0;
		JointMotor2D motor2 = hingeGrab.motor;
		motor2.motorSpeed = num2;
		hingeGrab.motor = motor2;
	}
}
