/*
 * Controls a truck that only drives and brakes. Each physics step it reads the left and right
 * touch buttons and applies capped wheel torque or SlowDown; Start picks per-level torque
 * overrides. Its trigger callbacks pass colliders that stay in or leave its trigger to
 * LapTimeManager. Each frame it moves the rims onto the wheels. For a fixed list of world and
 * level pairs, it also shows a one-time dialog once LapTimeManager reports every item inside this
 * car's checking collider.
 */
using UnityEngine;

[System.Serializable]
public class TruckFlippedScript : BaseCarScript {
    public GameObject RimFrontWheel;
    public GameObject RimRearWheel;
    public bool Left;
    public bool Right;
    public TruckFlippedScript() {}
    public override void Awake() {
        base.Awake();
        // Id is passed to LapTimeManager both when reporting staying colliders and when asking
        // whether all items are inside.
        Id = 24;
        TopSpeed = 7.5f;
        Torque = 60;
        BrakeForce = 0.85f;
        CameraTarget = Car;
    }
    public override void Start() {
        Car.rigidbody2D.centerOfMass = CenterOfMass.transform.localPosition;
        // Start runs after Awake, so world 4 level 12 drives with Torque 50 and world 9 level 8
        // with 150. Every other level keeps 60.
        if (LapTimeManager.WorldNumber == 4) {
            switch (LapTimeManager.LevelNumber) {
            case 12:
                Torque = 50;
                break;
            default:
                break;
            }
        } else if (LapTimeManager.WorldNumber == 9) {
            switch (LapTimeManager.LevelNumber) {
            case 8:
                Torque = 150;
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
            if (Left) {
                // With TopSpeed 7.5, Left stops adding torque once x velocity is -7.5 or lower,
                // and Right once it is 7.5 or higher. These checks only stop the push; they do not
                // slow the truck.
                if (!(rb.velocity.x <= -TopSpeed)) {
                    AddTorqueToWheels(Torque);
                }
            }
            if (Right) {
                if (!(rb.velocity.x >= TopSpeed)) {
                    AddTorqueToWheels(-Torque);
                }
            }
            // SlowDown runs only when neither direction is held; holding both sends both torque
            // calls and skips braking.
            if (!Left && !Right) {
                SlowDown(BrakeForce);
            }
        } else {
            // While input is off, every physics step calls DisableAllMovements, which here only
            // calls the base class.
            if (!InputEnabled) {
                DisableAllMovements();
            }
        }
    }
    public override void DisableAllMovements() {
        base.DisableAllMovements();
    }
    public override void OnTriggerStay2D(Collider2D other) {
        // Forwards each stay event together with this car's Id, whereas the exit handler below
        // passes only the collider.
        LapTimeManager.CheckIfCornerColliderSTAYsInsideCheckingCollider(other, Id);
    }
    public override void OnTriggerExit2D(Collider2D other) {
        LapTimeManager.CheckIfCornerColliderEXITsCheckingCollider(other);
    }
    public override void Update() {
        // Rims are moved each frame onto Wheels[0] and Wheels[1], so Wheels needs at least two
        // entries with the front wheel first.
        RimFrontWheel.transform.position = Wheels[0].transform.position;
        RimRearWheel.transform.position = Wheels[1].transform.position;
        // Dialog levels are world 1 levels 2 and 7, world 2 level 9, world 3 levels 1, 3 and 6,
        // world 4 levels 7, 10 and 12, world 5 level 2, world 6 levels 7, 8 and 10, world 7 levels
        // 2 and 5, and world 8 levels 7 and 8. World 9 and any other world show none.
        if (LapTimeManager.WorldNumber == 1) {
            switch (LapTimeManager.LevelNumber) {
            case 2:
                // The items check runs first on every frame, even after Phase1 is set. Once
                // TouchManager.Phase1 is true the branch is skipped, and nothing here clears it,
                // so the dialog appears at most once until Phase1 is reset. Because Phase1 lives
                // on the shared TouchManager, any other script that sets it first also stops this
                // dialog.
                if (LapTimeManager.CheckIfAllItemsAreInsideThisCarsCheckingCollider(Id) && !LapTimeManager.TouchManager.Phase1) {
                    LapTimeManager.TouchManager.Phase1 = true;
                    LapTimeManager.TouchManager.LoadProperDlgWithText("Drive the truck to the goal.");
                }
                break;
            case 7:
                // Level 7 repeats the level 2 check unchanged.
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
            case 9:
                // Only level 9 of world 2 has the check; every other world-2 level falls to
                // default and does nothing.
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
            case 1:
                // Levels 1, 3 and 6 each run the same check with identical case bodies.
                if (LapTimeManager.CheckIfAllItemsAreInsideThisCarsCheckingCollider(Id) && !LapTimeManager.TouchManager.Phase1) {
                    LapTimeManager.TouchManager.Phase1 = true;
                    LapTimeManager.TouchManager.LoadProperDlgWithText("Drive the truck to the goal.");
                }
                break;
            case 3:
                if (LapTimeManager.CheckIfAllItemsAreInsideThisCarsCheckingCollider(Id) && !LapTimeManager.TouchManager.Phase1) {
                    LapTimeManager.TouchManager.Phase1 = true;
                    LapTimeManager.TouchManager.LoadProperDlgWithText("Drive the truck to the goal.");
                }
                break;
            case 6:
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
            case 7:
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
            // World 4 level 12 is also where Start lowers Torque to 50, so this dialog comes up
            // while the truck runs on that lower torque.
            case 12:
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
            case 2:
                // World 5 has a single dialog level, level 2.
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
            case 7:
                // World 6 levels 7, 8 and 10 share the same body.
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
            case 10:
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
            case 2:
                // World 7 levels 2 and 5 use the same check.
                if (LapTimeManager.CheckIfAllItemsAreInsideThisCarsCheckingCollider(Id) && !LapTimeManager.TouchManager.Phase1) {
                    LapTimeManager.TouchManager.Phase1 = true;
                    LapTimeManager.TouchManager.LoadProperDlgWithText("Drive the truck to the goal.");
                }
                break;
            case 5:
                if (LapTimeManager.CheckIfAllItemsAreInsideThisCarsCheckingCollider(Id) && !LapTimeManager.TouchManager.Phase1) {
                    LapTimeManager.TouchManager.Phase1 = true;
                    LapTimeManager.TouchManager.LoadProperDlgWithText("Drive the truck to the goal.");
                }
                break;
            default:
                break;
            }
        } else if (LapTimeManager.WorldNumber == 8) {
            // World 8 is the last world checked; world 9, which has a torque override in Start,
            // never reaches a dialog branch.
            switch (LapTimeManager.LevelNumber) {
            case 7:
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
