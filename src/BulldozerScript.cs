/*
 * Drives a tracked vehicle from touch buttons on each physics step. The left and right buttons
 * push wheel torque up to a speed cap, or brake when neither is held. The left-panel pair drives
 * the hook's hinge motor, and the right-panel pair swings the grab's hinge motor, which is frozen
 * at its angle once released. Awake caches the two hinges and sets the tuning values, Start places
 * the centre of mass, and the gear sprites turn with horizontal speed on every step.
 */
using System;
using UnityEngine;

[Serializable]
public class BulldozerScript : BaseCarScript
{
	public GameObject Grab;

	public GameObject Hook;

	public bool Left = false;

	public bool Right = false;

	public bool GrabUp = false;

	public bool GrabDown = false;

	public bool HookUp = false;

	public bool HookDown = false;

	public GameObject GearFront;

	public GameObject GearRear;

	public GameObject GearUp;

	public float CurrentGrabAngle = 0.0f;

	/// <summary>
	/// Set true on the first step after both grab buttons are released so the freeze runs once; any
	/// grab press sets it false again.
	/// </summary>
	public bool ComeHereOnlyOnce = false;

	public float HookRotDir = 0.0f;

	public float GrabRotDir = 0.0f;

	public float GearRotDir = 0.0f;

	private HingeJoint2D hingeHook;

	private HingeJoint2D hingeGrab;

	public override void Awake()
	{
		base.Awake();
		Id = 1;
		TopSpeed = 7;
		Torque = 50;
		BrakeForce = 0.4f;
		CameraTarget = Car;
		HookRotDir = 1f;
		GrabRotDir = 1f;
		GearRotDir = 1f;
		hingeHook = (HingeJoint2D)Hook.GetComponent(typeof(HingeJoint2D));
		hingeGrab = (HingeJoint2D)Grab.GetComponent(typeof(HingeJoint2D));
	}

	public override void Start()
	{
		Car.rigidbody2D.centerOfMass = CenterOfMass.transform.localPosition;
	}

	public override void FixedUpdate()
	{
		if (InputEnabled)
		{
			Left = LapTimeManager.TouchManager.BtnLeftTouched;
			Right = LapTimeManager.TouchManager.BtnRightTouched;
			HookUp = LapTimeManager.TouchManager.BtnLeftPanelUpTouched;
			HookDown = LapTimeManager.TouchManager.BtnLeftPanelDownTouched;
			GrabUp = LapTimeManager.TouchManager.BtnRightPanelUpTouched;
			GrabDown = LapTimeManager.TouchManager.BtnRightPanelDownTouched;
			
			if (Left)
			{
				// Torque is added only while velocity.x is above -TopSpeed; with TopSpeed 7, a
				// velocity of -7 or below gets no more drive from Left.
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
				SlowDown(BrakeForce);
			}

			if (HookUp)
			{
				float hookSpeed = 40 * HookRotDir;
				// The motor is a struct copy, so it must be written back to the hinge for the new
				// speed to take effect.
				JointMotor2D hookMotor = hingeHook.motor;
				hookMotor.motorSpeed = hookSpeed;
				hingeHook.motor = hookMotor;
			}

			// If both hook buttons are held, this later assignment wins.
			if (HookDown)
			{
				float hookSpeed = -40 * HookRotDir;
				JointMotor2D hookMotor = hingeHook.motor;
				hookMotor.motorSpeed = hookSpeed;
				hingeHook.motor = hookMotor;
			}

			// With neither hook button held, the motor speed is set to 0 on every step.
			if (!HookUp && !HookDown)
			{
				int hookSpeed = 0;
				JointMotor2D hookMotor = hingeHook.motor;
				hookMotor.motorSpeed = hookSpeed;
				hingeHook.motor = hookMotor;
			}

			if (GrabUp)
			{
				ComeHereOnlyOnce = false;
				// Reopening the limits to -25..25 degrees undoes the freeze below so the motor can
				// move the grab.
				int minAngle = -25;
				JointAngleLimits2D minLimits = hingeGrab.limits;
				minLimits.min = minAngle;
				hingeGrab.limits = minLimits;
				
				int maxAngle = 25;
				JointAngleLimits2D maxLimits = hingeGrab.limits;
				maxLimits.max = maxAngle;
				hingeGrab.limits = maxLimits;
				
				float grabSpeed = -60 * GrabRotDir;
				JointMotor2D grabMotor = hingeGrab.motor;
				grabMotor.motorSpeed = grabSpeed;
				hingeGrab.motor = grabMotor;
			}

			if (GrabDown)
			{
				ComeHereOnlyOnce = false;
				int minAngle = -25;
				JointAngleLimits2D minLimits = hingeGrab.limits;
				minLimits.min = minAngle;
				hingeGrab.limits = minLimits;
				
				int maxAngle = 25;
				JointAngleLimits2D maxLimits = hingeGrab.limits;
				maxLimits.max = maxAngle;
				hingeGrab.limits = maxLimits;
				
				float grabSpeed = 60 * GrabRotDir;
				JointMotor2D grabMotor = hingeGrab.motor;
				grabMotor.motorSpeed = grabSpeed;
				hingeGrab.motor = grabMotor;
			}

			// Freezes the grab once per release by setting both limits to the current joint angle
			// and stopping the motor; for example, 8 degrees becomes min 8 and max 8.
			if (!GrabUp && !GrabDown && !ComeHereOnlyOnce)
			{
				ComeHereOnlyOnce = true;
				CurrentGrabAngle = hingeGrab.jointAngle;
				float minAngle = CurrentGrabAngle;
				JointAngleLimits2D minLimits = hingeGrab.limits;
				minLimits.min = minAngle;
				hingeGrab.limits = minLimits;
				
				float maxAngle = CurrentGrabAngle;
				JointAngleLimits2D maxLimits = hingeGrab.limits;
				maxLimits.max = maxAngle;
				hingeGrab.limits = maxLimits;
				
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

		// Gears turn by -velocity.x * GearRotDir degrees about z each step, even while input is
		// disabled.
		Vector3 gearRotation = Vector3.forward * -Car.rigidbody2D.velocity.x * GearRotDir;
		GearUp.transform.Rotate(gearRotation);
		GearFront.transform.Rotate(gearRotation);
		GearRear.transform.Rotate(gearRotation);
	}

	public override void DisableAllMovements()
	{
		base.DisableAllMovements();
	}
}
