/*
 * Attaches an item to the drone's grab with a hinge joint when the grab keeps touching an
 * item-layer object while the grab button is held, and drops the item on a later press. It shares
 * GrabIsCollidingPreventDistanceMovement and ItemIsGrabbed with the parent DroneScript. The touch
 * id stored at grab time tells a new press apart from the held one. A half-second coroutine blocks
 * regrabbing right after a drop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class DroneWithHookScript : MonoBehaviour
{
	public LapTimeManagerScript LapTimeManager;
	public DroneScript ParentScript;
	public bool DropIsGoingOnForAMoment;
	public GameObject Item;
	public int TouchIdCheck;

	public virtual void Awake()
	{
		this.LapTimeManager = (LapTimeManagerScript) GameObject.Find("LapTimeManager").GetComponent(typeof(LapTimeManagerScript));
		// The parent object must carry DroneScript; this script reads and writes its state in
		// every callback.
		this.ParentScript = ((DroneScript) this.transform.parent.GetComponent(typeof(DroneScript)));
	}

	public virtual void OnCollisionEnter2D(Collision2D other)
	{
		// While true, DroneScript stops lowering the grab.
		this.ParentScript.GrabIsCollidingPreventDistanceMovement = true;
	}

	public virtual void OnCollisionExit2D(Collision2D other)
	{
		this.ParentScript.GrabIsCollidingPreventDistanceMovement = false;
	}

	public virtual void OnCollisionStay2D(Collision2D collision)
	{
		// Still touching: sets the flag again after another collider's exit cleared it.
		this.ParentScript.GrabIsCollidingPreventDistanceMovement = true;
		if (this.ParentScript.InputEnabled)
		{
			// The joint is placed at the first contact point only.
			ContactPoint2D contactPoint2D = collision.contacts[0];
			Vector2 point = contactPoint2D.point;
			Vector3 localPoint = contactPoint2D.collider.transform.InverseTransformPoint(point);
			// Grabs only an item-layer object, only when no drop is cooling down, only while the
			// button is held, and only when nothing is already held.
			if (collision.gameObject.layer == this.LapTimeManager.layerItem && !this.DropIsGoingOnForAMoment && this.LapTimeManager.TouchManager.BtnGrabItemTouched && !this.ParentScript.ItemIsGrabbed)
			{
				this.ParentScript.ItemIsGrabbed = true;
				HingeJoint2D hingeJoint2D = (HingeJoint2D) this.ParentScript.Grab.gameObject.AddComponent("HingeJoint2D");
				hingeJoint2D.connectedBody = contactPoint2D.collider.gameObject.GetComponent<Rigidbody2D>();
				hingeJoint2D.connectedAnchor = localPoint;
				// The anchor offset here is smaller than the crane grab's, which is -1.35.
				hingeJoint2D.anchor = new Vector2(0, -0.7f);
				this.Item = contactPoint2D.collider.gameObject;
				((BaseItemScript) this.Item.GetComponent(typeof(BaseItemScript))).IsGrabbed = true;
				this.LapTimeManager.TouchManager.BtnGrabItemSourceImage.sprite = this.LapTimeManager.TouchManager.TextureGrabClosed;
				// This touch id is compared in Update; a different id is what triggers the
				// release.
				this.TouchIdCheck = this.LapTimeManager.TouchManager.TouchIdGrabItem;
			}
		}
	}

	public virtual void Update()
	{
		if (this.ParentScript.InputEnabled && this.ParentScript.ItemIsGrabbed && this.LapTimeManager.TouchManager.BtnGrabItemTouched && this.TouchIdCheck != this.LapTimeManager.TouchManager.TouchIdGrabItem)
		{
			this.ParentScript.ItemIsGrabbed = false;
			this.DropIsGoingOnForAMoment = true;
			UnityEngine.Object.Destroy(this.ParentScript.Grab.gameObject.GetComponent(typeof(HingeJoint2D)));
			// The released item takes the grab's horizontal velocity and keeps its own vertical
			// velocity.
			float x = this.GetComponent<Rigidbody2D>().velocity.x;
			Vector2 velocity = this.Item.GetComponent<Rigidbody2D>().velocity;
			velocity.x = x;
			this.Item.GetComponent<Rigidbody2D>().velocity = velocity;
			((BaseItemScript) this.Item.GetComponent(typeof(BaseItemScript))).IsGrabbed = false;
			StartCoroutine_Auto(LetTheItemDropForAMoment());
			this.LapTimeManager.TouchManager.BtnGrabItemSourceImage.sprite = this.LapTimeManager.TouchManager.TextureGrabOpen;
			// Resetting the button flag keeps the same press from grabbing again at once.
			this.LapTimeManager.TouchManager.BtnGrabItemTouched = false;
		}
	}

	public virtual IEnumerator LetTheItemDropForAMoment()
	{
		// The item is ignored for grabbing during this half second after release.
		yield return new WaitForSeconds(0.5f);
		this.DropIsGoingOnForAMoment = false;
	}
}
