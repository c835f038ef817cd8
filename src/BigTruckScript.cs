/*
 * Drives the loader truck with Id 0 from the shared touch buttons, the same way as
 * BigTruckFlippedScript. Here the loader speed is a field that Start can lower per level, and up
 * drives the hinge motor negative. FixedUpdate handles the handbrake toggle, capped wheel torque,
 * slowing when idle and the loader. Update moves the rims and, on a longer list of levels, loads
 * the goal dialog once every item is inside this truck's checking collider.
 */
using UnityEngine;

[System.Serializable]
public class BigTruckScript : BaseCarScript {

	public GameObject Loader;
	public GameObject RimFrontWheel;
	public GameObject RimRearWheel;
	public bool LoaderUp;
	public bool LoaderDown;
	public bool Left;
	public bool Right;
	public bool Handbrake;
	/// <summary>
	/// Holds the id of the touch that last toggled the handbrake; one continuous touch can flip it
	/// only once.
	/// </summary>
	public int TouchIdCheckHandbrake;
	private HingeJoint2D hingeLoader;
	/// <summary>
	/// Defaults to 25 in Awake; Start lowers it to 10 on world 9, level 12.
	/// </summary>
	private float LoaderSpeed;

	public override void Awake () {
		// Runs base setup first so the tuning below overrides any base values for these fields.
		base.Awake ();
		// Id 0 is the key this truck passes to LapTimeManager's item and collider checks.
		Id = 0;
		TopSpeed = 6.5f;
		Torque = 200;
		BrakeForce = 0.75f;
		CameraTarget = Car;
		LoaderSpeed = 25;
		hingeLoader = (HingeJoint2D)Loader.GetComponent (typeof(HingeJoint2D));
	}
	
	// Use this for initialization
	public override void Start () {
		// Sets the body's centre of mass to the local position of CenterOfMass, which also affects
		// how easily the truck tips.
		Car.rigidbody2D.centerOfMass = CenterOfMass.transform.localPosition;
		// Per-level overrides: world 4, level 3 uses torque 225, world 6, level 4 uses 300, and
		// world 9, level 12 slows the loader.
		if (LapTimeManager.WorldNumber == 4) {
			if (LapTimeManager.LevelNumber == 3) {
				Torque = 225;
			}
		} else if (LapTimeManager.WorldNumber == 6) {
			if (LapTimeManager.LevelNumber == 4) {
				Torque = 300;
			}
		} else if (LapTimeManager.WorldNumber == 9) {
			if (LapTimeManager.LevelNumber == 12) {
				LoaderSpeed = 10;
			}
		}
	}
	
	public override void FixedUpdate () {
		if (InputEnabled) {
			// All five button states are sampled once per physics step from the shared
			// TouchManager.
			Left = LapTimeManager.TouchManager.BtnLeftTouched;
			Right = LapTimeManager.TouchManager.BtnRightTouched;
			LoaderUp = LapTimeManager.TouchManager.BtnRightPanelUpTouched;
			LoaderDown = LapTimeManager.TouchManager.BtnRightPanelDownTouched;
			Handbrake = LapTimeManager.TouchManager.BtnHandbrakeTouched;
			
			
			// The handbrake turns on or off only when the current handbrake touch id differs from
			// the stored one. Example: stored 3 and current 3 means no change; current 4 toggles
			// it and stores 4.
			if (Handbrake == true) {
				if (HandbrakeIsOn == false) {
					if (TouchIdCheckHandbrake != LapTimeManager.TouchManager.TouchIdHandbrake) {
						HandbrakeIsOn = true;
						LockWheels (true);
						LapTimeManager.TouchManager.BtnHandbrakeSourceImage.sprite = LapTimeManager.TouchManager.TextureHandbrakeOn;
						TouchIdCheckHandbrake = LapTimeManager.TouchManager.TouchIdHandbrake;
					}
				} else if (HandbrakeIsOn == true && TouchIdCheckHandbrake != LapTimeManager.TouchManager.TouchIdHandbrake) {
					HandbrakeIsOn = false;
					LockWheels (false);
					// Turning the handbrake off through its button also applies a torque of 1 to
					// the wheels before normal driving resumes.
					AddTorqueToWheels (1);
					LapTimeManager.TouchManager.BtnHandbrakeSourceImage.sprite = LapTimeManager.TouchManager.TextureHandbrakeOff;
					TouchIdCheckHandbrake = LapTimeManager.TouchManager.TouchIdHandbrake;
				}
			}
			
			
			// Positive torque drives left until velocity.x reaches -TopSpeed. Example: at -5
			// torque is added, at -7 it is withheld until the truck slows.
			if (Left == true) {
				if (HandbrakeIsOn == false) {
					if (Car.rigidbody2D.velocity.x > -TopSpeed) {
						AddTorqueToWheels (Torque);
					}
				} else if (HandbrakeIsOn == true) {
					// Pressing a drive button while the handbrake is on clears the flag, resets
					// the icon and unlocks the wheels, and drives no torque this step.
					HandbrakeIsOn = false;
					LockWheels (false);
					LapTimeManager.TouchManager.BtnHandbrakeSourceImage.sprite = LapTimeManager.TouchManager.TextureHandbrakeOff;
				}
			}
			
			// Negative torque drives right while velocity.x stays below TopSpeed.
			if (Right == true) {
				if (HandbrakeIsOn == false) {
					if (Car.rigidbody2D.velocity.x < TopSpeed) {
						AddTorqueToWheels (-Torque);
					}
				} else if (HandbrakeIsOn == true) {
					HandbrakeIsOn = false;
					LockWheels (false);
					LapTimeManager.TouchManager.BtnHandbrakeSourceImage.sprite = LapTimeManager.TouchManager.TextureHandbrakeOff;
				}
			}
			
			
			// SlowDown runs only when neither drive button is held, so pressing both gives no
			// braking that step.
			if (Left == false && Right == false) {
				SlowDown (BrakeForce);
			}
			// Up drives the hinge at -LoaderSpeed, e.g. -25 by default or -10 on world 9, level
			// 12.
			if (LoaderUp == true) {
				float motorSpeed = -LoaderSpeed;
				// The motor struct is copied, changed and written back, because a change to the
				// copy alone would not reach the joint.
				JointMotor2D motor = hingeLoader.motor;
				motor.motorSpeed = motorSpeed;
				hingeLoader.motor = motor;
			}
			// If both loader buttons are held, this later write wins and the loader moves down.
			if (LoaderDown == true) {
				float motorSpeed = LoaderSpeed;
				JointMotor2D motor = hingeLoader.motor;
				motor.motorSpeed = motorSpeed;
				hingeLoader.motor = motor;
			}
			// With neither loader button held, the motor speed is set to 0.
			if (LoaderUp == false && LoaderDown == false) {
				float motorSpeed = 0;
				JointMotor2D motor = hingeLoader.motor;
				motor.motorSpeed = motorSpeed;
				hingeLoader.motor = motor;
			}
		} else if (InputEnabled == false) {
			// While input is disabled, this runs every physics step.
			DisableAllMovements();
		}
	}

	public override void DisableAllMovements () {
		// After the base stops driving, the loader motor speed is also zeroed.
		base.DisableAllMovements ();
		float motorSpeed = 0;
		JointMotor2D motor = hingeLoader.motor;
		motor.motorSpeed = motorSpeed;
		hingeLoader.motor = motor;
	}

	public override void OnTriggerStay2D (Collider2D other) {
		// Forwards the stay event with this truck's Id so LapTimeManager can match the corner
		// collider to this truck.
		LapTimeManager.CheckIfCornerColliderSTAYsInsideCheckingCollider (other, Id);
	}

	public override void OnTriggerExit2D (Collider2D other) {
		// Exit events carry no Id; LapTimeManager works them out from the collider alone.
		LapTimeManager.CheckIfCornerColliderEXITsCheckingCollider (other);
	}

	public override void Update () {
		// The rim objects copy the world positions of Wheels[0] and Wheels[1] each frame.
		RimFrontWheel.transform.position = Wheels [0].transform.position;
		RimRearWheel.transform.position = Wheels [1].transform.position;
		// Every listed world and level loads the same goal text once all items are inside. The
		// shared TouchManager.Phase1 keeps it to a single showing.
		if (LapTimeManager.WorldNumber == 1) {
			if (LapTimeManager.LevelNumber == 3) {
				if (LapTimeManager.CheckIfAllItemsAreInsideThisCarsCheckingCollider (Id) == true) {
					if (LapTimeManager.TouchManager.Phase1 == false) {
						LapTimeManager.TouchManager.Phase1 = true;
						LapTimeManager.TouchManager.LoadProperDlgWithText ("Drive the truck to the goal.");
					}
				}
			}
		} else if (LapTimeManager.WorldNumber == 2) {
			if (LapTimeManager.LevelNumber == 1) {
				if (LapTimeManager.CheckIfAllItemsAreInsideThisCarsCheckingCollider (Id) == true) {
					if (LapTimeManager.TouchManager.Phase1 == false) {
						LapTimeManager.TouchManager.Phase1 = true;
						LapTimeManager.TouchManager.LoadProperDlgWithText ("Drive the truck to the goal.");
					}
				}
			} else if (LapTimeManager.LevelNumber == 3) {
				if (LapTimeManager.CheckIfAllItemsAreInsideThisCarsCheckingCollider (Id) == true) {
					if (LapTimeManager.TouchManager.Phase1 == false) {
						LapTimeManager.TouchManager.Phase1 = true;
						LapTimeManager.TouchManager.LoadProperDlgWithText ("Drive the truck to the goal.");
					}
				}
			}
		} else if (LapTimeManager.WorldNumber == 3) {
			if (LapTimeManager.LevelNumber == 9) {
				if (LapTimeManager.CheckIfAllItemsAreInsideThisCarsCheckingCollider (Id) == true) {
					if (LapTimeManager.TouchManager.Phase1 == false) {
						LapTimeManager.TouchManager.Phase1 = true;
						LapTimeManager.TouchManager.LoadProperDlgWithText ("Drive the truck to the goal.");
					}
				}
			}
		} else if (LapTimeManager.WorldNumber == 4) {
			if (LapTimeManager.LevelNumber == 3) {
				if (LapTimeManager.CheckIfAllItemsAreInsideThisCarsCheckingCollider (Id) == true) {
					if (LapTimeManager.TouchManager.Phase1 == false) {
						LapTimeManager.TouchManager.Phase1 = true;
						LapTimeManager.TouchManager.LoadProperDlgWithText ("Drive the truck to the goal.");
					}
				}
			} else if (LapTimeManager.LevelNumber == 8) {
				if (LapTimeManager.CheckIfAllItemsAreInsideThisCarsCheckingCollider (Id) == true) {
					if (LapTimeManager.TouchManager.Phase1 == false) {
						LapTimeManager.TouchManager.Phase1 = true;
						LapTimeManager.TouchManager.LoadProperDlgWithText ("Drive the truck to the goal.");
					}
				}
			}
		} else if (LapTimeManager.WorldNumber == 5) {
			if (LapTimeManager.LevelNumber == 1) {
				if (LapTimeManager.CheckIfAllItemsAreInsideThisCarsCheckingCollider (Id) == true) {
					if (LapTimeManager.TouchManager.Phase1 == false) {
						LapTimeManager.TouchManager.Phase1 = true;
						LapTimeManager.TouchManager.LoadProperDlgWithText ("Drive the truck to the goal.");
					}
				}
			}
		} else if (LapTimeManager.WorldNumber == 6) {
			if (LapTimeManager.LevelNumber == 1) {
				if (LapTimeManager.CheckIfAllItemsAreInsideThisCarsCheckingCollider (Id) == true) {
					if (LapTimeManager.TouchManager.Phase1 == false) {
						LapTimeManager.TouchManager.Phase1 = true;
						LapTimeManager.TouchManager.LoadProperDlgWithText ("Drive the truck to the goal.");
					}
				}
			} else if (LapTimeManager.LevelNumber == 4) {
				if (LapTimeManager.CheckIfAllItemsAreInsideThisCarsCheckingCollider (Id) == true) {
					if (LapTimeManager.TouchManager.Phase1 == false) {
						LapTimeManager.TouchManager.Phase1 = true;
						LapTimeManager.TouchManager.LoadProperDlgWithText ("Drive the truck to the goal.");
					}
				}
			}
		} else if (LapTimeManager.WorldNumber == 7) {
			if (LapTimeManager.LevelNumber == 3) {
				if (LapTimeManager.CheckIfAllItemsAreInsideThisCarsCheckingCollider (Id) == true) {
					if (LapTimeManager.TouchManager.Phase1 == false) {
						LapTimeManager.TouchManager.Phase1 = true;
						LapTimeManager.TouchManager.LoadProperDlgWithText ("Drive the truck to the goal.");
					}
				}
			}
		}
	}
}
