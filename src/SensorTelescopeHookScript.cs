using UnityEngine;
using System.Collections;

public class SensorTelescopeHookScript : MonoBehaviour {




	[HideInInspector]public TouchManagerScript TouchManager;

	[HideInInspector]public ExcavatorWithTelescopeScript ScriptForVehicle;

	[HideInInspector]public bool DropIsGoingOnForAMoment=false;		//so that when we release the button we avoid the very brief item picking process. because of collision detection the item is

	[HideInInspector]public bool ItemIsGrabbed=false;							//is true when we hold down the button and there is an item collided with the sensortorelescopehook
	
	[HideInInspector]public GameObject Item;  //the item we hold. [HideInInspector]public  otherwise we cant see it in inspector


	[HideInInspector]public bool JustPickedItem=false;		//so that we dont drop an item that we just picked up because we still hold the press button


	[HideInInspector]public int TouchIdCheck;




	// Use this for initialization
	void Awake() {
	
		TouchManager = (TouchManagerScript)GameObject.Find ("TouchManager").GetComponent(typeof(TouchManagerScript));
		
		ScriptForVehicle = (ExcavatorWithTelescopeScript)GameObject.Find ("excavatorWithTelescope").GetComponent(typeof(ExcavatorWithTelescopeScript));
		
	
	}
	



	
	void Update() {

		//------- droppin an item:
		if  (ItemIsGrabbed==true && TouchManager.BtnGrabItemTouched==true && TouchIdCheck != TouchManager.TouchIdGrabItem) 			 //drop intem. idcheck is for multitouch. we do a check with another touch that is not the one that is on grab btn
		{

			
			ItemIsGrabbed = false;
			// Stays true for one second so item picking does not run again while the item is still
			// touching the hook.
			DropIsGoingOnForAMoment = true;
			
			// Removing the hinge joint is what lets the item fall free.
			Destroy (ScriptForVehicle.Grab.gameObject.GetComponent(typeof(HingeJoint2D)));  //remove the connection joint (between the 
			
			StartCoroutine(LetTheItemDropForAMoment());
			((BaseItemScript)Item.GetComponent(typeof(BaseItemScript))).IsGrabbed = false;
			
			TouchManager.BtnGrabItemSourceImage.sprite = TouchManager.TextureGrabOpen;
			

			
			
		}//drop item
		//------- droppin an item end.
		
		
	}//update
	
	
	//excavator is also listening for this. but in the meantime it has to wait else it will interfere
	public IEnumerator LetTheItemDropForAMoment() {
	
		// Length of the window in which picking is held off after a drop.
		yield return new WaitForSeconds (1f);
		
		DropIsGoingOnForAMoment = false;
		
		
	
	}
}
