/*
 * Drives the van with Id 25 from the left and right buttons, in the same way
 * ExcavatorWithTelescopeScript does. It keeps its two rim objects on the wheel bodies. In world 1
 * level 1 and world 2 levels 4 and 7, it shows a hint once every item sits inside this van's
 * checking trigger.
 */
using System;
using UnityEngine;

[Serializable]
public class VanFlippedScript : BaseCarScript
{
    public GameObject RimFrontWheel;
    public GameObject RimRearWheel;
    public bool Left;
    public bool Right;

    public VanFlippedScript()
    {
    }

    public override void Awake()
    {
        base.Awake();
        base.Id = 25;
        base.TopSpeed = 7;
        base.Torque = 75;
        base.BrakeForce = 0.85f;
        base.CameraTarget = Car;
    }

    public override void DisableAllMovements()
    {
        base.DisableAllMovements();
    }

    /// <summary>
    /// Left adds positive torque only while velocity.x is above -TopSpeed, and right adds negative
    /// torque only while it is below TopSpeed; with TopSpeed 7 and velocity.x at -7, left adds no
    /// more. Holding both applies opposite torques and skips braking, while holding neither damps
    /// by BrakeForce.
    /// </summary>
    public override void FixedUpdate()
    {
        if (base.InputEnabled)
        {
            Left = LapTimeManager.TouchManager.BtnLeftTouched;
            Right = LapTimeManager.TouchManager.BtnRightTouched;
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
        // Wheels must hold at least two entries: index 0 is taken as the front wheel and index 1
        // as the rear.
        this.RimFrontWheel.transform.position = base.Wheels[0].transform.position;
        this.RimRearWheel.transform.position = base.Wheels[1].transform.position;
        if (base.LapTimeManager.WorldNumber == 1)
        {
            switch (base.LapTimeManager.LevelNumber)
            {
                case 1:
                    // Phase1 lives on the shared TouchManager and stays true after the first
                    // success, so the dialog opens only once, even if items later leave and enter
                    // again.
                    if (base.LapTimeManager.CheckIfAllItemsAreInsideThisCarsCheckingCollider(base.Id) && !base.LapTimeManager.TouchManager.Phase1)
                    {
                        base.LapTimeManager.TouchManager.Phase1 = true;
                        base.LapTimeManager.TouchManager.LoadProperDlgWithText("Drive the van to the goal.");
                    }
                    break;
            }
        }
        else if (base.LapTimeManager.WorldNumber == 2)
        {
            switch (base.LapTimeManager.LevelNumber)
            {
                case 4:
                    if (base.LapTimeManager.CheckIfAllItemsAreInsideThisCarsCheckingCollider(base.Id) && !base.LapTimeManager.TouchManager.Phase1)
                    {
                        base.LapTimeManager.TouchManager.Phase1 = true;
                        base.LapTimeManager.TouchManager.LoadProperDlgWithText("Drive the van to the goal.");
                    }
                    return;

                case 7:
                    if (base.LapTimeManager.CheckIfAllItemsAreInsideThisCarsCheckingCollider(base.Id) && !base.LapTimeManager.TouchManager.Phase1)
                    {
                        base.LapTimeManager.TouchManager.Phase1 = true;
                        base.LapTimeManager.TouchManager.LoadProperDlgWithText("Drive the van to the goal.");
                    }
                    return;
            }
        }
    }
}
