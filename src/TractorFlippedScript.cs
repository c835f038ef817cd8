/*
 * Controls a tractor with a motorised arm and grab. Each physics step it reads the touch buttons
 * from LapTimeManager.TouchManager. It then pushes the wheels with torque up to a speed cap, or
 * brakes when no direction is held, and sets the motor speeds of two hinge joints. When input is
 * off, each step stops movement through the base class and sets both hinge motors to zero. Each
 * frame the rim objects are moved onto the first two wheels.
 */
using UnityEngine;

[System.Serializable]
public class TractorFlippedScript : BaseCarScript {
    public GameObject Arm;
    public GameObject Grab;
    public GameObject RimFrontWheel;
    public GameObject RimRearWheel;
    public bool Left;
    public bool Right;
    public bool ArmUp;
    public bool ArmDown;
    public bool GrabUp;
    public bool GrabDown;
    private HingeJoint2D hingeArm;
    private HingeJoint2D hingeGrab;
    public TractorFlippedScript() {}
    public override void Awake() {
        base.Awake();
        Id = 23;
        TopSpeed = 6;
        Torque = 110;
        BrakeForce = 0.8f;
        CameraTarget = Car;
        // The hinge joints are cached once here, so Arm and Grab must each carry a HingeJoint2D;
        // FixedUpdate and DisableAllMovements read them every step.
        hingeArm = (HingeJoint2D)Arm.GetComponent(typeof(HingeJoint2D));
        hingeGrab = (HingeJoint2D)Grab.GetComponent(typeof(HingeJoint2D));
    }
    public override void Start() {
        Car.rigidbody2D.centerOfMass = CenterOfMass.transform.localPosition;
    }
    public override void FixedUpdate() {
        if (InputEnabled) {
            Left = LapTimeManager.TouchManager.BtnLeftTouched;
            Right = LapTimeManager.TouchManager.BtnRightTouched;
            ArmUp = LapTimeManager.TouchManager.BtnRightPanelUpTouched;
            ArmDown = LapTimeManager.TouchManager.BtnRightPanelDownTouched;
            GrabUp = LapTimeManager.TouchManager.BtnRightPanelUp2Touched;
            GrabDown = LapTimeManager.TouchManager.BtnRightPanelDown2Touched;
            if (Left) {
                // Left adds positive torque only while x velocity is above -TopSpeed, so at -6 or
                // lower it adds nothing; Right mirrors this at +6. If both are held, both torque
                // calls run in the same step and SlowDown is skipped.
                if (!(rb.velocity.x <= -TopSpeed)) {
                    AddTorqueToWheels(Torque);
                }
            }
            if (Right) {
                if (!(rb.velocity.x >= TopSpeed)) {
                    AddTorqueToWheels(-Torque);
                }
            }
            if (!Left && !Right) {
                SlowDown(BrakeForce);
            }
            // JointMotor2D is a struct, so the motor is copied out, changed and assigned back;
            // changing only the copy would leave the joint as it was. With both arm buttons held,
            // ArmDown runs last and its -20 wins.
            if (ArmUp) {
                var armSpeed = 20;
                var motorArm = hingeArm.motor;
                motorArm.motorSpeed = armSpeed;
                hingeArm.motor = motorArm;
            }
            if (ArmDown) {
                var armSpeed = -20;
                var motorArm = hingeArm.motor;
                motorArm.motorSpeed = armSpeed;
                hingeArm.motor = motorArm;
            }
            if (!ArmUp && !ArmDown) {
                var armSpeed = 0;
                var motorArm = hingeArm.motor;
                motorArm.motorSpeed = armSpeed;
                hingeArm.motor = motorArm;
            }
            // Grab speeds are uneven: 35 upward against -25 downward. With both buttons held, the
            // -25 is kept.
            if (GrabUp) {
                var grabSpeed = 35;
                var motorGrab = hingeGrab.motor;
                motorGrab.motorSpeed = grabSpeed;
                hingeGrab.motor = motorGrab;
            }
            if (GrabDown) {
                var grabSpeed = -25;
                var motorGrab = hingeGrab.motor;
                motorGrab.motorSpeed = grabSpeed;
                hingeGrab.motor = motorGrab;
            }
            if (!GrabUp && !GrabDown) {
                var grabSpeed = 0;
                var motorGrab = hingeGrab.motor;
                motorGrab.motorSpeed = grabSpeed;
                hingeGrab.motor = motorGrab;
            }
        } else {
            if (!InputEnabled) {
                DisableAllMovements();
            }
        }
    }
    public override void DisableAllMovements() {
        base.DisableAllMovements();
        var armSpeed = 0;
        var motorArm = hingeArm.motor;
        motorArm.motorSpeed = armSpeed;
        hingeArm.motor = motorArm;
        var grabSpeed = 0;
        var motorGrab = hingeGrab.motor;
        motorGrab.motorSpeed = grabSpeed;
        hingeGrab.motor = motorGrab;
    }
    public override void Update() {
        RimFrontWheel.transform.position = Wheels[0].transform.position;
        RimRearWheel.transform.position = Wheels[1].transform.position;
    }
}
