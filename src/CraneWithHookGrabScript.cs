/*
 * Joins an item to the crane's grab with a hinge joint when the grab keeps touching an item-layer
 * collider while the grab button is held, and removes the joint when the button is pressed again.
 * State is shared with the parent CraneWithHookScript: the collision flag that stops the hook from
 * lowering, and ItemIsGrabbed. TouchIdCheck stores the touch id seen at grab time, so the touch
 * that made the grab cannot also release it. After a release, DropIsGoingOnForAMoment blocks a new
 * grab for half a second.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class CraneWithHookGrabScript : MonoBehaviour
{
	public LapTimeManagerScript LapTimeManager;
	public CraneWithHookScript ParentScript;
	public bool DropIsGoingOnForAMoment;
	public GameObject Item;
	public int TouchIdCheck;

	public virtual void Awake()
	{
		this.LapTimeManager = (LapTimeManagerScript) GameObject.Find("LapTimeManager").GetComponent(typeof(LapTimeManagerScript));
		// The grab must be a direct child of the object that carries CraneWithHookScript, or every
		// callback below fails on ParentScript.
		this.ParentScript = ((CraneWithHookScript) this.transform.parent.GetComponent(typeof(CraneWithHookScript)));
	}

	public virtual void OnCollisionEnter2D(Collision2D other)
	{
		// The crane's FixedUpdate checks this flag and skips lowering the hook while it is true.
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
			// Only the first contact point is used to place the joint.
			ContactPoint2D contactPoint2D = collision.contacts[0];
			Vector2 point = contactPoint2D.point;
			// Converted into the item's local space, because connectedAnchor is measured on the
			// connected body.
			Vector3 localPoint = contactPoint2D.collider.transform.InverseTransformPoint(point);
			int layer = collision.gameObject.layer;
			// A grab needs all of these: an item-layer object, no release still cooling down, the
			// button held, and nothing held yet.
			if (layer == this.LapTimeManager.layerItem && !this.DropIsGoingOnForAMoment && this.LapTimeManager.TouchManager.BtnGrabItemTouched && !this.ParentScript.ItemIsGrabbed)
			{
				this.ParentScript.ItemIsGrabbed = true;
				HingeJoint2D hingeJoint2D = (HingeJoint2D) this.ParentScript.Grab.gameObject.AddComponent("HingeJoint2D");
				hingeJoint2D.connectedBody = contactPoint2D.collider.gameObject.GetComponent<Rigidbody2D>();
				hingeJoint2D.connectedAnchor = localPoint;
				hingeJoint2D.anchor = new Vector2(0, -1.35f);
				this.Item = contactPoint2D.collider.gameObject;
				((BaseItemScript) this.Item.GetComponent(typeof(BaseItemScript))).IsGrabbed = true;
				this.LapTimeManager.TouchManager.BtnGrabItemSourceImage.sprite = this.LapTimeManager.TouchManager.TextureGrabClosed;
				this.TouchIdCheck = this.LapTimeManager.TouchManager.TouchIdGrabItem;
			}
		}
	}

	public virtual void Update()
	{
		// A differing touch id means the button was pressed again, not held from the grab, so the
		// item is released.
		if (this.ParentScript.InputEnabled && this.ParentScript.ItemIsGrabbed && this.LapTimeManager.TouchManager.BtnGrabItemTouched && this.TouchIdCheck != this.LapTimeManager.TouchManager.TouchIdGrabItem)
		{
			this.ParentScript.ItemIsGrabbed = false;
			this.DropIsGoingOnForAMoment = true;
			UnityEngine.Object.Destroy(this.ParentScript.Grab.gameObject.GetComponent(typeof(HingeJoint2D)));
			// Gives the item the grab's horizontal velocity and keeps its own vertical velocity,
			// so it carries the swing on release.
			float x = this.GetComponent<Rigidbody2D>().velocity.x;
			Vector2 velocity = this.Item.GetComponent<Rigidbody2D>().velocity;
			velocity.x = x;
			this.Item.GetComponent<Rigidbody2D>().velocity = velocity;
			((BaseItemScript) this.Item.GetComponent(typeof(BaseItemScript))).IsGrabbed = false;
			StartCoroutine_Auto(LetTheItemDropForAMoment());
			this.LapTimeManager.TouchManager.BtnGrabItemSourceImage.sprite = this.LapTimeManager.TouchManager.TextureGrabOpen;
			// Clearing the button flag stops this same press from grabbing again in
			// OnCollisionStay2D.
			this.LapTimeManager.TouchManager.BtnGrabItemTouched = false;
		}
	}

	public virtual IEnumerator LetTheItemDropForAMoment()
	{
		yield return new WaitForSeconds(0.5f);
		this.DropIsGoingOnForAMoment = false;
	}
}
