/*
 * Drives a tracked vehicle from touch buttons on each physics step. The left and right buttons
 * push wheel torque up to a speed cap, or brake when neither is held. The right-panel pair spins
 * the hook's hinge motor, and the left-panel pair swings the grab's hinge motor, which is locked
 * at its angle once those buttons are let go. Awake caches both hinges and sets the tuning that
 * FixedUpdate reads, and Start places the body's centre of mass. The three gear sprites turn with
 * horizontal speed on every step, whether or not input is enabled.
 */
using System;
using UnityEngine;

[Serializable]
public class BulldozerFlippedScript : BaseCarScript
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
    /// This latch is false while a grab button is held, and is set true on the first step with both
    /// released, so the lock is applied once rather than on every step.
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
        Id = 14;
        TopSpeed = 5;
        Torque = 40;
        BrakeForce = 0.3f;
        CameraTarget = Car;
        // Awake overwrites any inspector value of these sign multipliers with 1, so the directions
        // come only from the literal signs in FixedUpdate.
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
            HookUp = LapTimeManager.TouchManager.BtnRightPanelUpTouched;
            HookDown = LapTimeManager.TouchManager.BtnRightPanelDownTouched;
            GrabUp = LapTimeManager.TouchManager.BtnLeftPanelUpTouched;
            GrabDown = LapTimeManager.TouchManager.BtnLeftPanelDownTouched;
            if (Left)
            {
                // Left pushes toward negative x, and torque is added only while velocity.x is
                // above -TopSpeed; with TopSpeed 5, a velocity.x of -5 or less gets no more drive.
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

            // Braking happens only with neither drive button held; holding both calls
            // AddTorqueToWheels twice with opposite torques and skips SlowDown.
            if (!Left && !Right)
            {
                SlowDown(BrakeForce);
            }

            if (HookUp)
            {
                float hookSpeed = -40 * HookRotDir;
                // JointMotor2D is a struct, so the motor is copied, edited and assigned back;
                // editing the copy alone would not reach the joint.
                JointMotor2D hookMotor = hingeHook.motor;
                hookMotor.motorSpeed = hookSpeed;
                hingeHook.motor = hookMotor;
            }

            // If both hook buttons are held, this block runs after the up block and its speed
            // wins.
            if (HookDown)
            {
                float hookSpeed = 40 * HookRotDir;
                JointMotor2D hookMotor = hingeHook.motor;
                hookMotor.motorSpeed = hookSpeed;
                hingeHook.motor = hookMotor;
            }

            if (!HookUp && !HookDown)
            {
                int hookSpeed = 0;
                JointMotor2D hookMotor = hingeHook.motor;
                hookMotor.motorSpeed = hookSpeed;
                hingeHook.motor = hookMotor;
            }

            if (GrabUp)
            {
                // Clearing the latch lets the release block below lock the grab again after this
                // press ends.
                ComeHereOnlyOnce = false;
                // While a grab button is held, the limits are reopened to -25..25 degrees so the
                // motor can swing the grab away from the angle it was locked at.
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
                float grabSpeed = -60 * GrabRotDir;
                JointMotor2D grabMotor = hingeGrab.motor;
                grabMotor.motorSpeed = grabSpeed;
                hingeGrab.motor = grabMotor;
            }

            // This runs once per release: both limits collapse to the current joint angle and the
            // motor stops. For example, a release at 12.3 degrees gives min 12.3 and max 12.3.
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

        // Each step turns every gear about z by -velocity.x * GearRotDir degrees; for example, a
        // velocity.x of 3 gives -3 degrees per step.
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
