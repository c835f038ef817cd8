/*
 * Controls a tractor with a motorised arm and grab. Each physics step it maps touch buttons to
 * wheel torque, braking and the motor speeds of two hinge joints. Tuning values come from Awake,
 * and Start lowers them for one level. When input is off, it stops movement through the base class
 * and sets both motors to zero. Each frame the rim objects follow the first two wheels.
 */
using UnityEngine;

[System.Serializable]
public class TractorScript : BaseCarScript {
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
    public float ArmSpeed;
    public float GrabSpeed;
    private HingeJoint2D hingeArm;
    private HingeJoint2D hingeGrab;
    public TractorScript() {}
    /// <summary>
    /// Defaults for every level; Start may lower them for specific levels.
    /// </summary>
    public override void Awake() {
        base.Awake();
        Id = 10;
        TopSpeed = 6;
        Torque = 110;
        BrakeForce = 0.8f;
        ArmSpeed = 20;
        GrabSpeed = 30;
        CameraTarget = Car;
        // Cached once; Arm and Grab must each hold a HingeJoint2D, since both motors are read and
        // written every physics step.
        hingeArm = (HingeJoint2D)Arm.GetComponent(typeof(HingeJoint2D));
        hingeGrab = (HingeJoint2D)Grab.GetComponent(typeof(HingeJoint2D));
    }
    public override void Start() {
        Car.rigidbody2D.centerOfMass = CenterOfMass.transform.localPosition;
        // Start runs after Awake, so these values replace the defaults. In world 6 level 9 an arm
        // press drives the motor at -16 or 16 instead of -20 or 20, and the grab at -24 or 24
        // instead of -30 or 30.
        if (LapTimeManager.WorldNumber == 6) {
            switch (LapTimeManager.LevelNumber) {
            case 9:
                TopSpeed = 5;
                Torque = 100;
                BrakeForce = 0.75f;
                ArmSpeed = 16;
                GrabSpeed = 24;
                break;
            default:
                break;
            }
        }
    }
    public override void FixedUpdate() {
        if (InputEnabled) {
            Left = LapTimeManager.TouchManager.BtnLeftTouched;
            Right = LapTimeManager.TouchManager.BtnRightTouched;
            // The arm reads the second pair of right-panel buttons and the grab the first pair,
            // the opposite of the flipped tractor's mapping.
            ArmUp = LapTimeManager.TouchManager.BtnRightPanelUp2Touched;
            ArmDown = LapTimeManager.TouchManager.BtnRightPanelDown2Touched;
            GrabUp = LapTimeManager.TouchManager.BtnRightPanelUpTouched;
            GrabDown = LapTimeManager.TouchManager.BtnRightPanelDownTouched;
            if (Left) {
                // Left torque is skipped once x velocity reaches -TopSpeed (-6 by default), and
                // Right torque once it reaches +TopSpeed.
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
            if (ArmUp) {
                // Up uses the negated speed and down the positive one. The motor struct is copied,
                // changed and assigned back, because changing only the copy would not reach the
                // joint. If both buttons are held, ArmDown is applied last and wins.
                var armSpeed = -ArmSpeed;
                var motorArm = hingeArm.motor;
                motorArm.motorSpeed = armSpeed;
                hingeArm.motor = motorArm;
            }
            if (ArmDown) {
                var armSpeed = ArmSpeed;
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
            if (GrabUp) {
                var grabSpeed = -GrabSpeed;
                var motorGrab = hingeGrab.motor;
                motorGrab.motorSpeed = grabSpeed;
                hingeGrab.motor = motorGrab;
            }
            // With both grab buttons held, this positive speed overwrites the negative one set
            // just above.
            if (GrabDown) {
                var grabSpeed = GrabSpeed;
                var motorGrab = hingeGrab.motor;
                motorGrab.motorSpeed = grabSpeed;
                hingeGrab.motor = motorGrab;
            }
            // Releasing both buttons sets the speed to 0 instead of leaving the last speed
            // running.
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
