/*
 * Attaches and releases items for the crane's grab, working with the CraneWithHookFlippedScript
 * found on its parent. While touching an item-layer object with the grab button down,
 * OnCollisionStay2D pins it with a new HingeJoint2D. Update releases it on a later grab press with
 * a different touch id, then LetTheItemDropForAMoment blocks regrabbing for half a second.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class CraneWithHookGrabFlippedScript : MonoBehaviour
{
	public	LapTimeManagerScript		LapTimeManager;
	public	CraneWithHookFlippedScript	ParentScript;
	public	bool						DropIsGoingOnForAMoment;
	public	GameObject					Item;
	public	int							TouchIdCheck;

	public virtual void Awake()
	{
		LapTimeManager = (LapTimeManagerScript)GameObject.Find("LapTimeManager").GetComponent(typeof(LapTimeManagerScript));
		// The parent must carry CraneWithHookFlippedScript; the collision callbacks write its
		// flags.
		ParentScript = (CraneWithHookFlippedScript)transform.parent.GetComponent(typeof(CraneWithHookFlippedScript));
	}

	public virtual void OnCollisionEnter2D(Collision2D other)
	{
		ParentScript.GrabIsCollidingPreventDistanceMovement = true;
	}

	public virtual void OnCollisionExit2D(Collision2D other)
	{
		ParentScript.GrabIsCollidingPreventDistanceMovement = false;
	}

	public virtual void OnCollisionStay2D(Collision2D collision)
	{
		// Still touching: sets the flag again after another collider's exit cleared it.
		ParentScript.GrabIsCollidingPreventDistanceMovement = true;
		if (ParentScript.InputEnabled)
		{
			// Only the first contact point is used as the attach point.
			ContactPoint2D contact = collision.contacts[0];
			Vector2 point = contact.point;
			Vector3 localPoint = contact.collider.transform.InverseTransformPoint(point);
			int layer = collision.gameObject.layer;
			// DropIsGoingOnForAMoment keeps an item that still touches the grab right after a
			// release from being hooked again at once.
			if (layer == LapTimeManager.layerItem && !DropIsGoingOnForAMoment && LapTimeManager.TouchManager.BtnGrabItemTouched && !ParentScript.ItemIsGrabbed)
			{
				ParentScript.ItemIsGrabbed = true;
				HingeJoint2D hingeJoint2D = (HingeJoint2D)ParentScript.Grab.gameObject.AddComponent("HingeJoint2D");
				hingeJoint2D.connectedBody = contact.collider.gameObject.rigidbody2D;
				// The contact point in the item's local space, so the item hangs from where it was
				// touched.
				hingeJoint2D.connectedAnchor = localPoint;
				hingeJoint2D.anchor = new Vector2(0f, -1.35f);
				Item = contact.collider.gameObject;
				((BaseItemScript)Item.GetComponent(typeof(BaseItemScript))).IsGrabbed = true;
				LapTimeManager.TouchManager.BtnGrabItemSourceImage.sprite = LapTimeManager.TouchManager.TextureGrabClosed;
				// Records the press that made the grab; while that touch id is unchanged, holding
				// the button does not release.
				TouchIdCheck = LapTimeManager.TouchManager.TouchIdGrabItem;
			}
		}
	}

	public virtual void Update()
	{
		if (ParentScript.InputEnabled && ParentScript.ItemIsGrabbed && LapTimeManager.TouchManager.BtnGrabItemTouched && TouchIdCheck != LapTimeManager.TouchManager.TouchIdGrabItem)
		{
			ParentScript.ItemIsGrabbed = false;
			DropIsGoingOnForAMoment = true;
			UnityEngine.Object.Destroy(ParentScript.Grab.gameObject.GetComponent(typeof(HingeJoint2D)));
			// The freed item takes the grab's horizontal velocity.
			float x = rigidbody2D.velocity.x;
			Vector2 velocity = Item.rigidbody2D.velocity;
			velocity.x = x;
			Item.rigidbody2D.velocity = velocity;
			((BaseItemScript)Item.GetComponent(typeof(BaseItemScript))).IsGrabbed = false;
			StartCoroutine_Auto(LetTheItemDropForAMoment());
			LapTimeManager.TouchManager.BtnGrabItemSourceImage.sprite = LapTimeManager.TouchManager.TextureGrabOpen;
			// OnCollisionStay2D then sees no grab press until the button is reported again.
			LapTimeManager.TouchManager.BtnGrabItemTouched = false;
		}
	}

	public virtual IEnumerator LetTheItemDropForAMoment()
	{
		yield return new WaitForSeconds(0.5f);
		DropIsGoingOnForAMoment = false;
	}
}
