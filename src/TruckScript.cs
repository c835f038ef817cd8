/*
 * Controls a truck with a handbrake. Each physics step it reads the left, right and handbrake
 * touch buttons, toggles the handbrake once for each new touch, and applies capped wheel torque or
 * SlowDown; Start overrides torque and brake values per level. Its trigger callbacks pass
 * colliders to LapTimeManager, stay events with this car's Id. Each frame it moves the rims onto
 * the wheels. For a list of world and level pairs, it shows a one-time dialog once LapTimeManager
 * reports all items inside this car's checking collider.
 */
using UnityEngine;

[System.Serializable]
public class TruckScript : BaseCarScript {
    public GameObject RimFrontWheel;
    public GameObject RimRearWheel;
    public bool Left;
    public bool Right;
    public bool Handbrake;
    /// <summary>
    /// Holds the TouchManager.TouchIdHandbrake value of the touch that last toggled the handbrake,
    /// so a held touch toggles it only once.
    /// </summary>
    public int TouchIdCheckHandbrake;
    public TruckScript() {}
    public override void Awake() {
        base.Awake();
        Id = 11;
        TopSpeed = 7.5f;
        Torque = 70;
        BrakeForce = 0.875f;
        CameraTarget = Car;
    }
    public override void Start() {
        Car.rigidbody2D.centerOfMass = CenterOfMass.transform.localPosition;
        // Start runs after Awake and replaces Torque 70 for one level per world: world 1 level 2
        // uses 60, world 3 level 12 uses 100, world 5 level 6 uses 50, and world 7 level 1 uses
        // 75.
        if (LapTimeManager.WorldNumber == 1) {
            switch (LapTimeManager.LevelNumber) {
            case 2:
                Torque = 60;
                break;
            default:
                break;
            }
        } else if (LapTimeManager.WorldNumber == 3) {
            switch (LapTimeManager.LevelNumber) {
            case 12:
                Torque = 100;
                break;
            default:
                break;
            }
        } else if (LapTimeManager.WorldNumber == 5) {
            switch (LapTimeManager.LevelNumber) {
            case 6:
                Torque = 50;
                break;
            default:
                break;
            }
        } else if (LapTimeManager.WorldNumber == 7) {
            switch (LapTimeManager.LevelNumber) {
            case 1:
                Torque = 75;
                break;
            default:
                break;
            }
        } else if (LapTimeManager.WorldNumber == 9) {
            // World 9 level 5 also raises BrakeForce from 0.875 to 0.9 along with Torque 50; level
            // 6 changes only Torque, to 100.
            switch (LapTimeManager.LevelNumber) {
            case 5:
                Torque = 50;
                BrakeForce = 0.9f;
                break;
            case 6:
                Torque = 100;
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
            Handbrake = LapTimeManager.TouchManager.BtnHandbrakeTouched;
            // Trace: the button is pressed with touch id 4 while TouchIdCheckHandbrake holds
            // another value, so the handbrake locks and 4 is stored. Later steps with the same
            // touch see 4 again and change nothing. A new press with id 5 unlocks it. A new touch
            // that gets the stored id again does not toggle.
            if (Handbrake) {
                if (false == HandbrakeIsOn) {
                    if (TouchIdCheckHandbrake != LapTimeManager.TouchManager.TouchIdHandbrake) {
                        HandbrakeIsOn = true;
                        LockWheels(true);
                        LapTimeManager.TouchManager.BtnHandbrakeSourceImage.sprite = LapTimeManager.TouchManager.TextureHandbrakeOn;
                        TouchIdCheckHandbrake = LapTimeManager.TouchManager.TouchIdHandbrake;
                    }
                } else if (HandbrakeIsOn && TouchIdCheckHandbrake != LapTimeManager.TouchManager.TouchIdHandbrake) {
                    HandbrakeIsOn = false;
                    LockWheels(false);
                    // After unlocking, a torque of 1 is applied to the wheels in the same step; a
                    // release through Left or Right below adds none.
                    AddTorqueToWheels(1);
                    LapTimeManager.TouchManager.BtnHandbrakeSourceImage.sprite = LapTimeManager.TouchManager.TextureHandbrakeOff;
                    TouchIdCheckHandbrake = LapTimeManager.TouchManager.TouchIdHandbrake;
                }
            }
            // The handbrake is handled before Left and Right. So pressing the handbrake and a
            // direction in the same step locks the wheels, and then the direction unlocks them
            // right away.
            if (Left) {
                // Driving while the handbrake is on releases it and unlocks the wheels this step;
                // no torque is added until the next step.
                if (false == HandbrakeIsOn) {
                    if (!(rb.velocity.x <= -TopSpeed)) {
                        AddTorqueToWheels(Torque);
                    }
                } else if (HandbrakeIsOn) {
                    // Releasing here does not update TouchIdCheckHandbrake, so the touch that
                    // locked the handbrake cannot lock it again while still held; a new touch id
                    // is needed.
                    HandbrakeIsOn = false;
                    LockWheels(false);
                    LapTimeManager.TouchManager.BtnHandbrakeSourceImage.sprite = LapTimeManager.TouchManager.TextureHandbrakeOff;
                }
            }
            if (Right) {
                if (false == HandbrakeIsOn) {
                    if (!(rb.velocity.x >= TopSpeed)) {
                        AddTorqueToWheels(-Torque);
                    }
                } else if (HandbrakeIsOn) {
                    HandbrakeIsOn = false;
                    LockWheels(false);
                    LapTimeManager.TouchManager.BtnHandbrakeSourceImage.sprite = LapTimeManager.TouchManager.TextureHandbrakeOff;
                }
            }
            // Braking applies whenever no direction is held, whether the handbrake is locked or
            // not.
            if (!Left && !Right) {
                SlowDown(BrakeForce);
            }
        } else {
            if (!InputEnabled) {
                DisableAllMovements();
            }
        }
    }
    public override void DisableAllMovements() {
        base.DisableAllMovements();
    }
    public override void OnTriggerStay2D(Collider2D other) {
        // Stay events pass this car's Id; exit events below pass only the collider.
        LapTimeManager.CheckIfCornerColliderSTAYsInsideCheckingCollider(other, Id);
    }
    public override void OnTriggerExit2D(Collider2D other) {
        LapTimeManager.CheckIfCornerColliderEXITsCheckingCollider(other);
    }
    public override void Update() {
        // Wheels needs at least two entries: index 0 places the front rim and index 1 the rear.
        RimFrontWheel.transform.position = Wheels[0].transform.position;
        RimRearWheel.transform.position = Wheels[1].transform.position;
        // Dialog levels are world 1 levels 1, 2, 7 and 9; world 2 levels 3 and 11; world 3 levels
        // 8 and 12; world 4 levels 1, 5, 9 and 11; world 5 levels 6 and 10; world 6 levels 2 and
        // 12; and world 7 levels 1 and 8. Worlds 8 and 9 have none.
        if (LapTimeManager.WorldNumber == 1) {
            switch (LapTimeManager.LevelNumber) {
            case 1:
            case 2:
            case 7:
            case 9:
                // Phase1 sits on the shared TouchManager, and nothing here clears it, so the
                // dialog shows at most once until it is reset. The flipped truck also lists world
                // 1 level 2. If both trucks ran there, whichever set the flag first would block
                // the other's dialog.
                if (LapTimeManager.CheckIfAllItemsAreInsideThisCarsCheckingCollider(Id) && !LapTimeManager.TouchManager.Phase1) {
                    LapTimeManager.TouchManager.Phase1 = true;
                    LapTimeManager.TouchManager.LoadProperDlgWithText("Drive the truck to the goal.");
                }
                break;
            default:
                break;
            }
        } else if (LapTimeManager.WorldNumber == 2) {
            switch (LapTimeManager.LevelNumber) {
            case 3:
            case 11:
                if (LapTimeManager.CheckIfAllItemsAreInsideThisCarsCheckingCollider(Id) && !LapTimeManager.TouchManager.Phase1) {
                    LapTimeManager.TouchManager.Phase1 = true;
                    LapTimeManager.TouchManager.LoadProperDlgWithText("Drive the truck to the goal.");
                }
                break;
            default:
                break;
            }
        } else if (LapTimeManager.WorldNumber == 3) {
            switch (LapTimeManager.LevelNumber) {
            case 8:
            case 12:
                // World 3 level 12 runs with Torque 100 from Start.
                if (LapTimeManager.CheckIfAllItemsAreInsideThisCarsCheckingCollider(Id) && !LapTimeManager.TouchManager.Phase1) {
                    LapTimeManager.TouchManager.Phase1 = true;
                    LapTimeManager.TouchManager.LoadProperDlgWithText("Drive the truck to the goal.");
                }
                break;
            default:
                break;
            }
        } else if (LapTimeManager.WorldNumber == 4) {
            switch (LapTimeManager.LevelNumber) {
            case 1:
            case 5:
            case 9:
            case 11:
                if (LapTimeManager.CheckIfAllItemsAreInsideThisCarsCheckingCollider(Id) && !LapTimeManager.TouchManager.Phase1) {
                    LapTimeManager.TouchManager.Phase1 = true;
                    LapTimeManager.TouchManager.LoadProperDlgWithText("Drive the truck to the goal.");
                }
                break;
            default:
                break;
            }
        } else if (LapTimeManager.WorldNumber == 5) {
            switch (LapTimeManager.LevelNumber) {
            case 6:
                // World 5 level 6 is also where Start lowers Torque to 50.
                if (LapTimeManager.CheckIfAllItemsAreInsideThisCarsCheckingCollider(Id) && !LapTimeManager.TouchManager.Phase1) {
                    LapTimeManager.TouchManager.Phase1 = true;
                    LapTimeManager.TouchManager.LoadProperDlgWithText("Drive the truck to the goal.");
                }
                break;
            case 10:
                if (LapTimeManager.CheckIfAllItemsAreInsideThisCarsCheckingCollider(Id) && !LapTimeManager.TouchManager.Phase1) {
                    LapTimeManager.TouchManager.Phase1 = true;
                    LapTimeManager.TouchManager.LoadProperDlgWithText("Drive the truck to the goal.");
                }
                break;
            default:
                break;
            }
        } else if (LapTimeManager.WorldNumber == 6) {
            switch (LapTimeManager.LevelNumber) {
            case 2:
                if (LapTimeManager.CheckIfAllItemsAreInsideThisCarsCheckingCollider(Id) && !LapTimeManager.TouchManager.Phase1) {
                    LapTimeManager.TouchManager.Phase1 = true;
                    LapTimeManager.TouchManager.LoadProperDlgWithText("Drive the truck to the goal.");
                }
                break;
            case 12:
                if (LapTimeManager.CheckIfAllItemsAreInsideThisCarsCheckingCollider(Id) && !LapTimeManager.TouchManager.Phase1) {
                    LapTimeManager.TouchManager.Phase1 = true;
                    LapTimeManager.TouchManager.LoadProperDlgWithText("Drive the truck to the goal.");
                }
                break;
            default:
                break;
            }
        } else if (LapTimeManager.WorldNumber == 7) {
            switch (LapTimeManager.LevelNumber) {
            case 1:
                // World 7 level 1 is the level where Start sets Torque to 75; level 8 keeps the
                // default 70.
                if (LapTimeManager.CheckIfAllItemsAreInsideThisCarsCheckingCollider(Id) && !LapTimeManager.TouchManager.Phase1) {
                    LapTimeManager.TouchManager.Phase1 = true;
                    LapTimeManager.TouchManager.LoadProperDlgWithText("Drive the truck to the goal.");
                }
                break;
            case 8:
                if (LapTimeManager.CheckIfAllItemsAreInsideThisCarsCheckingCollider(Id) && !LapTimeManager.TouchManager.Phase1) {
                    LapTimeManager.TouchManager.Phase1 = true;
                    LapTimeManager.TouchManager.LoadProperDlgWithText("Drive the truck to the goal.");
                }
                break;
            default:
                break;
            }
        }
    }
}
