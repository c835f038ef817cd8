/*
 * Drives an excavator with two arm joints and a grab joint from either the keyboard or on-screen
 * touch buttons. Awake sets default speed, torque and motor speeds and caches the three
 * HingeJoint2D components. Start, run by Unity after Awake, places the centre of mass and
 * overrides TopSpeed, Torque and the motor speeds for particular world and level numbers. Each
 * FixedUpdate with input enabled reads the controls into the public flags, toggles the handbrake,
 * applies wheel torque or SlowDown, and sets each joint motor from its up/down pair. With input
 * disabled it calls DisableAllMovements, which zeroes all three motors after the base version
 * runs.
 */
using UnityEngine;

[System.Serializable]
public class ExcavatorWithGrabScript : BaseCarScript 
{
	public GameObject Arm1;
	public GameObject Arm2;
	public GameObject Grab;
	public GameObject RimFrontWheel;
	public GameObject RimRearWheel;
	public bool Left;
	public bool Right;
	public bool Arm1Up;
	public bool Arm1Down;
	public bool Arm2Up;
	public bool Arm2Down;
	public bool GrabUp;
	public bool GrabDown;
	public bool Handbrake;
	/// <summary>
	/// Holds the handbrake touch id seen at the last toggle, so a touch that stays held with the
	/// same id cannot flip the brake again on later steps.
	/// </summary>
	public int TouchIdCheckHandbrake;
 	public float SpeedArm1;
  public float SpeedArm2 ;
  public float SpeedGrab ;

	/// <summary>
	/// Filled in Awake from Arm1, Arm2 and Grab; each of those objects must carry a HingeJoint2D,
	/// because the motor writes in FixedUpdate and DisableAllMovements use these fields directly.
	/// </summary>
	private HingeJoint2D             hingeArm1;
	private HingeJoint2D             hingeArm2;
	private HingeJoint2D             hingeGrab;

  public ExcavatorWithGrabScript() {}

	public override void  Awake ()
		{
        base.Awake();
        Id = 4;
        TopSpeed = 6.0f;
        Torque = 100.0f;
        BrakeForce = 0.75f;
        SpeedArm1 = 15f;
        SpeedArm2 = 20f;
        SpeedGrab = 40f;
        CameraTarget = Car;
				hingeArm1 = Arm1.GetComponent(typeof(HingeJoint2D)) as HingeJoint2D;
				hingeArm2 = Arm2.GetComponent(typeof(HingeJoint2D)) as HingeJoint2D;
				hingeGrab = Grab.GetComponent(typeof(HingeJoint2D)) as HingeJoint2D;
		}

	public override void  Start ()
		{
		// The marker's localPosition is used as the body's local-space centre of mass, which
		// matches only when CenterOfMass is a direct child of Car.
		Car.rigidbody2D.centerOfMass = CenterOfMass.transform.localPosition;
				
				
		// Worlds and levels not listed keep the Awake values. For example, World 6 Level 10 lowers
		// TopSpeed from 6 to 3.5 and Torque from 100 to 55, with arm speeds 12 and grab 30.
		if (LapTimeManager.WorldNumber == 3) {
			switch (LapTimeManager.LevelNumber) {
			//World 3
			//World 3 Level 12
			case 12:
				TopSpeed = 5.0f;
				Torque = 85.0f;
				SpeedArm1 = 12;
				SpeedArm2 = 12;
				SpeedGrab = 30;
				break;
			}
		} else if (LapTimeManager.WorldNumber == 4) {
			switch (LapTimeManager.LevelNumber) {
			//World 4
			//World 4 Level 3
			case 3 :
				TopSpeed = 5.0f;
				Torque = 85.0f;
				SpeedArm1 = 12;
				SpeedArm2 = 12;
				SpeedGrab = 30;
				break;
			//World 4 Level 7
			case 7 :
				TopSpeed = 5.0f;
				Torque = 65.0f;
				SpeedArm1 = 12;
				SpeedArm2 = 12;
				SpeedGrab = 30;
				break;
			//World 4 Level 8
			case 8 :
				TopSpeed = 5.0f;
				Torque = 90.0f;
				SpeedArm1 = 12;
				SpeedArm2 = 12;
				SpeedGrab = 30;
				break;
			//World 4 Level 12
			case 12 :
				TopSpeed = 5.0f;
				Torque = 80.0f;
				SpeedArm1 = 12;
				SpeedArm2 = 12;
				SpeedGrab = 30;
				break;
			}
		} else if (LapTimeManager.WorldNumber == 5) {
			switch (LapTimeManager.LevelNumber) {
			//World 5
			//World 5 Level 10
			case 10:
				TopSpeed = 5.0f;
				Torque = 85.0f;
				SpeedArm1 = 12;
				SpeedArm2 = 12;
				SpeedGrab = 30;
				break;
			}
		} else if (LapTimeManager.WorldNumber == 6) {
			switch (LapTimeManager.LevelNumber) {
			//World 6
			//World 6 Level 10
			case 10 :
				TopSpeed = 3.5f;
				Torque = 55.0f;
				SpeedArm1 = 12;
				SpeedArm2 = 12;
				SpeedGrab = 30;
				break;
			}
		} else if (LapTimeManager.WorldNumber == 7) {
			switch (LapTimeManager.LevelNumber) {
			//World 7
			//World 7 Level 3
			case 3:
				TopSpeed = 4.0f;
				Torque = 80.0f;
				SpeedArm1 = 11;
				SpeedArm2 = 11;
				SpeedGrab = 28;
				break;
			}
		} 
	}

	public override void  FixedUpdate ()
		{
        if (InputEnabled) {
            //Get Touch/User Input
            if (Application.platform != RuntimePlatform.Android) {
                Left = Input.GetKey("a");
                Right = Input.GetKey("d");
                
                Arm1Up = Input.GetKey("w");
                Arm1Down = Input.GetKey("s");
                
                Arm2Up = Input.GetKey("up");
                Arm2Down = Input.GetKey("down");
                
                GrabUp = Input.GetKey("left");
                GrabDown = Input.GetKey("right");
            } else if (Application.platform == RuntimePlatform.Android) {
                Left = LapTimeManager.TouchManager.BtnLeftTouched;
                Right = LapTimeManager.TouchManager.BtnRightTouched;
                
                Arm1Up = LapTimeManager.TouchManager.BtnLeftPanelUpTouched;
                Arm1Down = LapTimeManager.TouchManager.BtnLeftPanelDownTouched;
                
                Arm2Up = LapTimeManager.TouchManager.BtnCircleUpTouched;
                Arm2Down = LapTimeManager.TouchManager.BtnCircleDownTouched;
                
                GrabUp = LapTimeManager.TouchManager.BtnCircleRightTouched;
                GrabDown = LapTimeManager.TouchManager.BtnCircleLeftTouched;
                
                Handbrake = LapTimeManager.TouchManager.BtnHandbrakeTouched;
            }

            // A toggle happens only when the touch manager's handbrake id differs from
            // TouchIdCheckHandbrake. The first such touch turns the brake on and locks the wheels;
            // the next new id turns it off, unlocks the wheels and applies a torque of 1. Either
            // way the id is stored so a held touch is ignored.
            if (Handbrake) {
                if (HandbrakeIsOn == false) {
                    //1st switch, 1st button pressed
                    if (TouchIdCheckHandbrake != LapTimeManager.TouchManager.TouchIdHandbrake) {
                        HandbrakeIsOn = true;
                        LockWheels(true);
                        LapTimeManager.TouchManager.BtnHandbrakeSourceImage.sprite = LapTimeManager.TouchManager.TextureHandbrakeOn;
                        TouchIdCheckHandbrake = LapTimeManager.TouchManager.TouchIdHandbrake;
                    }
                } else if (HandbrakeIsOn == true) {
                    if (TouchIdCheckHandbrake != LapTimeManager.TouchManager.TouchIdHandbrake) {
                        //Back to 1st position
                        HandbrakeIsOn = false;
                        LockWheels(false);
                        AddTorqueToWheels(1);
                        LapTimeManager.TouchManager.BtnHandbrakeSourceImage.sprite = LapTimeManager.TouchManager.TextureHandbrakeOff;
                        TouchIdCheckHandbrake = LapTimeManager.TouchManager.TouchIdHandbrake;
                    }
                }
            }
            
            //Drive Equipment
            if (Left) {
                if (HandbrakeIsOn == false) {
                    // Torque is added only while horizontal velocity is above -TopSpeed. With the
                    // default 6, a body at -5.5 still gets Torque and one at -6.2 gets none; on
                    // World 6 Level 10 the cap becomes -3.5.
                    if (rb.velocity.x > -TopSpeed) {
                        AddTorqueToWheels(Torque);         
                    }
                } else if (HandbrakeIsOn == true) {
                    // Pressing a drive button while braked clears the flag and sprite and unlocks
                    // the wheels.
                    HandbrakeIsOn = false;
                    LockWheels(false);
                    LapTimeManager.TouchManager.BtnHandbrakeSourceImage.sprite = LapTimeManager.TouchManager.TextureHandbrakeOff;
                }
            }
            
            // Right mirrors Left: negative torque is added while velocity stays below +TopSpeed,
            // and a held brake is released instead of driving on this step.
            if (Right) {
                if (HandbrakeIsOn == false) {
                    if (rb.velocity.x < TopSpeed) {
                        AddTorqueToWheels(-Torque);       
                    }
                } else if (HandbrakeIsOn == true) {
                    HandbrakeIsOn = false;
                    LockWheels(false);
                    LapTimeManager.TouchManager.BtnHandbrakeSourceImage.sprite = LapTimeManager.TouchManager.TextureHandbrakeOff;
                }
            }
            
            // Holding Left and Right together runs both torque calls with opposite signs in one
            // step and skips SlowDown.
            if (Left == false && Right == false) {
                //Slow down when no buttons are pressed
                SlowDown(BrakeForce);
            }

						// JointMotor2D is a struct, so the motor is read, edited and written back
						// to the joint. Here Arm1Up gives -SpeedArm1 and Arm1Down +SpeedArm1, the
						// reverse of ExcavatorWithGrabFlippedScript. If both are held, the Down
						// block runs last and wins, e.g. SpeedArm1 12 leaves +12.
						if (Arm1Up) {
								float motorSpeed = -SpeedArm1;
								JointMotor2D motor = hingeArm1.motor;
								motor.motorSpeed = motorSpeed;
								hingeArm1.motor = motor;
						}
            
						if (Arm1Down) {
								float motorSpeed = SpeedArm1;
								JointMotor2D motor = hingeArm1.motor;
								motor.motorSpeed = motorSpeed;
								hingeArm1.motor = motor;
						}
            
						// With neither button held the speed is reset to 0 every step, so the
						// joint stops driving rather than keeping its last speed.
						if (Arm1Up == false && Arm1Down == false) {
								int motorSpeed = 0;
								JointMotor2D motor = hingeArm1.motor;
								motor.motorSpeed = motorSpeed;
								hingeArm1.motor = motor;
						}
            
						// Arm2 follows the same sign rule as Arm1: Up negative, Down positive,
						// Down winning if both are held.
						if (Arm2Up) {
								float motorSpeed = -SpeedArm2;
								JointMotor2D motor = hingeArm2.motor;
								motor.motorSpeed = motorSpeed;
								hingeArm2.motor = motor;
						}
            
						if (Arm2Down) {
								float motorSpeed = SpeedArm2;
								JointMotor2D motor = hingeArm2.motor;
								motor.motorSpeed = motorSpeed;
								hingeArm2.motor = motor;
						}
            
						if (Arm2Up == false && Arm2Down == false) {
								int motorSpeed = 0;
								JointMotor2D motor = hingeArm2.motor;
								motor.motorSpeed = motorSpeed;
								hingeArm2.motor = motor;
						}
            
						// The grab uses the same signs as the arms: GrabUp maps to -SpeedGrab and
						// GrabDown to +SpeedGrab, with Down winning if both are held.
						if (GrabUp) {
								float motorSpeed = -SpeedGrab;
								JointMotor2D motor = hingeGrab.motor;
								motor.motorSpeed = motorSpeed;
								hingeGrab.motor = motor;
						}
            
						if (GrabDown) {
								float motorSpeed = SpeedGrab;
								JointMotor2D motor = hingeGrab.motor;
								motor.motorSpeed = motorSpeed;
								hingeGrab.motor = motor;
						}
            
						if (GrabUp == false && GrabDown == false) {
								int motorSpeed = 0;
								JointMotor2D motor = hingeGrab.motor;
								motor.motorSpeed = motorSpeed;
								hingeGrab.motor = motor;
						}
        } else if (InputEnabled == false) {
            DisableAllMovements();
        }
  }
    
    /// <summary>
    /// Runs the base version first, then zeroes all three joint motor speeds, the same values
    /// FixedUpdate writes when no arm or grab button is held.
    /// </summary>
    public override void DisableAllMovements() 
    {
        base.DisableAllMovements();
        int motorSpeed = 0;
        JointMotor2D motor = hingeArm1.motor;
        motor.motorSpeed = motorSpeed;
        hingeArm1.motor = motor;

        motorSpeed = 0;
        motor = hingeArm2.motor;
        motor.motorSpeed = motorSpeed;
        hingeArm2.motor = motor;

        motorSpeed = 0;
        motor = hingeGrab.motor;
        motor.motorSpeed = motorSpeed;
        hingeGrab.motor = motor;
    }
}
