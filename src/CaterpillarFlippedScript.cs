/*
 * Drives a tracked vehicle with an arm and a grab from touch buttons on each physics step. The
 * left and right buttons push wheel torque up to a speed cap, or brake when neither is held. The
 * left-panel pair turns the arm's hinge motor and the right-panel pair turns the grab's, and each
 * stops when its buttons are released. Awake sets default tuning and caches the hinges, and Start
 * then lowers torque and motor speeds on a few levels chosen from LapTimeManager's world and level
 * numbers. While input is disabled, DisableAllMovements runs every step and also stops both hinge
 * motors.
 */
using System;
using UnityEngine;

[Serializable]
public class CaterpillarFlippedScript : BaseCarScript
{
    public GameObject Arm;

    public GameObject Grab;

    public bool Left = false;

    public bool Right = false;

    public bool ArmUp = false;

    public bool ArmDown = false;

    public bool GrabUp = false;

    public bool GrabDown = false;

    public bool Flip = false;

    public GameObject GearFront;

    public GameObject GearRear;

    public GameObject GearUp;

    public float CurrentGrabAngle = 0.0f;

    public bool ComeHereOnlyOnce = false;

    public float HookRotDir = 0.0f;

    public float GrabRotDir = 0.0f;

    public float GearRotDir = 0.0f;

    /// <summary>
    /// Hinge motor speed for the arm; FixedUpdate applies +ArmSpeed for up and -ArmSpeed for down.
    /// </summary>
    public float ArmSpeed = 0.0f;

    public float GrabSpeed = 0.0f;

    private HingeJoint2D hingeArm;

    private HingeJoint2D hingeGrab;

    public override void Awake()
    {
        base.Awake();
        Id = 15;
        TopSpeed = 5f;
        Torque = 70;
        BrakeForce = 0.05f;
        // These are the defaults for every level; Start runs after Awake and may replace them.
        ArmSpeed = 15;
        GrabSpeed = 25;
        CameraTarget = Car;
        hingeArm = (HingeJoint2D)Arm.GetComponent(typeof(HingeJoint2D));
        hingeGrab = (HingeJoint2D)Grab.GetComponent(typeof(HingeJoint2D));
    }

    public override void Start()
    {
        Car.rigidbody2D.centerOfMass = CenterOfMass.transform.localPosition;
        // Only world 6 levels 8 and 11 and world 9 levels 5 and 9 are tuned down. For example,
        // world 9 level 9 gives Torque 20, ArmSpeed 13 and GrabSpeed 20, while every other level
        // keeps the Awake values.
        if (LapTimeManager.WorldNumber == 6)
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
        }
        else if (LapTimeManager.WorldNumber == 9)
        {
            int levelNumber = LapTimeManager.LevelNumber;
            if (levelNumber == 5)
            {
                Torque = 20;
                BrakeForce = 0.07f;
                ArmSpeed = 12;
                GrabSpeed = 18;
            }
            else if (levelNumber == 9)
            {
                Torque = 20;
                BrakeForce = 0.07f;
                ArmSpeed = 13;
                GrabSpeed = 20;
            }
        }
    }

    public override void FixedUpdate()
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
                // Torque is added only while velocity.x is above -TopSpeed, so with TopSpeed 5 a
                // velocity of -5 or below gets no further push from Left.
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

            // Holding both drive buttons applies both torques and skips SlowDown.
            if (!Left && !Right)
            {
                SlowDown(BrakeForce);
            }

            if (ArmUp)
            {
                float armSpeed = ArmSpeed;
                // JointMotor2D is a struct, so the copy is changed and then written back to the
                // hinge.
                JointMotor2D armMotor = hingeArm.motor;
                armMotor.motorSpeed = armSpeed;
                hingeArm.motor = armMotor;
            }

            // If both arm buttons are held, this later assignment wins and the arm moves down.
            if (ArmDown)
            {
                float armSpeed = -ArmSpeed;
                JointMotor2D armMotor = hingeArm.motor;
                armMotor.motorSpeed = armSpeed;
                hingeArm.motor = armMotor;
            }

            if (!ArmUp && !ArmDown)
            {
                int armSpeed = 0;
                JointMotor2D armMotor = hingeArm.motor;
                armMotor.motorSpeed = armSpeed;
                hingeArm.motor = armMotor;
            }

            if (GrabUp)
            {
                float grabSpeed = GrabSpeed;
                JointMotor2D grabMotor = hingeGrab.motor;
                grabMotor.motorSpeed = grabSpeed;
                hingeGrab.motor = grabMotor;
            }

            if (GrabDown)
            {
                float grabSpeed = -GrabSpeed;
                JointMotor2D grabMotor = hingeGrab.motor;
                grabMotor.motorSpeed = grabSpeed;
                hingeGrab.motor = grabMotor;
            }

            // Releasing both grab buttons sets the grab motor speed to 0 each step; the hinge
            // limits are never changed in this class.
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

        // Gears turn by -velocity.x degrees about z each step, with no direction multiplier, even
        // while input is disabled.
        Vector3 gearRotation = Vector3.forward * -Car.rigidbody2D.velocity.x;
        GearUp.transform.Rotate(gearRotation);
        GearFront.transform.Rotate(gearRotation);
        GearRear.transform.Rotate(gearRotation);
    }

    /// <summary>
    /// This is called every step while input is disabled; after the base call it zeroes both hinge
    /// motors so the arm and grab do not keep their last speed.
    /// </summary>
    public override void DisableAllMovements()
    {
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
