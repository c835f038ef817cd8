/*
 * Van car with fixed driving values set after the shared Awake. Each physics step turns the left
 * and right touch buttons into wheel torque up to a top speed, or slows the van when neither is
 * held, while disabled input stops all movement. Its trigger events go to the lap time manager,
 * and the rims follow the wheels every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class VanScript : BaseCarScript
{
    public GameObject RimFrontWheel;
    public GameObject RimRearWheel;
    public bool Left;
    public bool Right;

    public VanScript()
    {
    }

    public override void Awake()
    {
        base.Awake();
        base.Id = 12;
        // Assigned after base.Awake, so these are the values in force once Awake returns.
        base.TopSpeed = 7;
        base.Torque = 75;
        base.BrakeForce = 0.85f;
        base.CameraTarget = Car;
    }

    public override void DisableAllMovements()
    {
        base.DisableAllMovements();
    }

    public override void FixedUpdate()
    {
        if (base.InputEnabled)
        {
            Left = LapTimeManager.TouchManager.BtnLeftTouched;
            Right = LapTimeManager.TouchManager.BtnRightTouched;
            // Left pushes toward negative x: torque is added unless velocity.x is already at or
            // below -7. Holding both buttons adds +75 and -75, which cancel, and no braking is
            // applied.
            if (Left && !(base.rb.velocity.x <= -base.TopSpeed))
            {
                base.AddTorqueToWheels(base.Torque);
            }
            if (Right && !(base.rb.velocity.x >= base.TopSpeed))
            {
                base.AddTorqueToWheels(-base.Torque);
            }
            if (!Left && !Right)
            {
                base.SlowDown(base.BrakeForce);
            }
        }
        else if (!base.InputEnabled)
        {
            this.DisableAllMovements();
        }
    }

    public override void OnTriggerExit2D(Collider2D other)
    {
        base.LapTimeManager.CheckIfCornerColliderEXITsCheckingCollider(other);
    }

    public override void OnTriggerStay2D(Collider2D other)
    {
        base.LapTimeManager.CheckIfCornerColliderSTAYsInsideCheckingCollider(other, base.Id);
    }

    public override void Start()
    {
        base.Car.rigidbody2D.centerOfMass = base.CenterOfMass.transform.localPosition;
    }

    public override void Update()
    {
        this.RimFrontWheel.transform.position = base.Wheels[0].transform.position;
        this.RimRearWheel.transform.position = base.Wheels[1].transform.position;
    }
}
