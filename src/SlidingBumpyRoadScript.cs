/*
 * Drives a slider joint back and forth by reversing its motor near each limit. Speed is 175,
 * except world 9 levels 4 (130) and 8 (110).
 */
using UnityEngine;

public class SlidingBumpyRoadScript : MonoBehaviour {
	

	[HideInInspector]public LapTimeManagerScript LapTimeManager;

	
	private float Speed;

	
	SliderJoint2D slider;
	
	
	
	void Awake() {

		LapTimeManager = (LapTimeManagerScript)GameObject.Find ("LapTimeManager").GetComponent(typeof(LapTimeManagerScript));
		
	}
	
	
	void Start() {

		Speed = 175;

		slider = (SliderJoint2D)GetComponent(typeof(SliderJoint2D));

		
		if (LapTimeManager.WorldNumber== 9){

			switch (LapTimeManager.LevelNumber){

				case 4:
				Speed = 130;
				break;

				case 8:
				Speed = 110;
				break;
				
 			}//switch
			
	   }//if
		
		

		// JointMotor2D is a struct, so it is copied, changed and assigned back.
		JointMotor2D motor = slider.motor;
		motor.motorSpeed = Speed;
		slider.motor = motor;
		
		
	}//start
		
	
	
	void FixedUpdate() {
	

		// The else-if sets one direction per step; between the margins the motor keeps its last
		// direction.
		if (slider.jointTranslation > slider.limits.max-0.1f){   //0.1 so that we have an error margin,else it will trigger just before max limit
			JointMotor2D motor = slider.motor;
			motor.motorSpeed = -Speed;
			slider.motor = motor;
		}

	
	
		else if (slider.jointTranslation < slider.limits.min+0.1f){
			JointMotor2D motor = slider.motor;
			motor.motorSpeed = Speed;
			slider.motor = motor;
		}
	
	
	
	
	
	}//fixedupdate
}
