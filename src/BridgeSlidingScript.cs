/*
 * Slides a SliderJoint2D back and forth, flipping its motor near either limit at a speed chosen
 * per level.
 */
using UnityEngine;

public class BridgeSlidingScript : MonoBehaviour {

	public LapTimeManagerScript LapTimeManager;
	SliderJoint2D slider;
	float Speed;

	public void Awake() {
		LapTimeManager = (LapTimeManagerScript)GameObject.Find("LapTimeManager").GetComponent(typeof(LapTimeManagerScript));
		slider = GetComponent<SliderJoint2D>();
	}

	public void Start() {
		Speed = 90;
		if(LapTimeManager.WorldNumber == 5) {
			if(LapTimeManager.LevelNumber == 11) {
				Speed = 75;
			}
		} else  if(LapTimeManager.WorldNumber == 7) {
			if(LapTimeManager.LevelNumber == 8) {
				Speed = 60;
			}
		}
	}

	public void FixedUpdate() {
		float currentPosition = slider.jointTranslation;
		// With limits 0 to 3, a translation of 2.95 passes 2.9, so the speed becomes -Speed;
		// between the margins the motor keeps its direction. JointMotor2D is a struct, so it is
		// copied, changed and reassigned.
		if(currentPosition > slider.limits.max - 0.1f){
			JointMotor2D motor = slider.motor;
			motor.motorSpeed = -Speed;
			slider.motor = motor;
		} else if(currentPosition < slider.limits.min + 0.1f){
			JointMotor2D motor = slider.motor;
			motor.motorSpeed = Speed;
			slider.motor = motor;
		}
	}

}
