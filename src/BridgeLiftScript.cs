/*
 * Moves a slider joint back and forth at speed 30 by reversing its motor within 0.1 of either
 * limit.
 */
using UnityEngine;

[System.Serializable]
public class BridgeLiftScript : MonoBehaviour {

	private float Speed;
	private SliderJoint2D slider;

	public void Awake () {
		slider = (SliderJoint2D)GetComponent (typeof(SliderJoint2D));
	}

	public void Start () {
		Speed = 30;
	}

	public void FixedUpdate () {
		// Between the limits the motor is left untouched, so the joint keeps its configured speed
		// until it first reaches a limit.
		if (slider.jointTranslation >= slider.limits.max - 0.1f) {
			float motorSpeed = -Speed;
			JointMotor2D motor = slider.motor;
			motor.motorSpeed = motorSpeed;
			slider.motor = motor;
		} else if (slider.jointTranslation <= slider.limits.min + 0.1f) {
			float motorSpeed = Speed;
			JointMotor2D motor = slider.motor;
			motor.motorSpeed = motorSpeed;
			slider.motor = motor;
		}
	}

}
