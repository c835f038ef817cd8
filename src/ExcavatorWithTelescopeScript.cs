using UnityEngine;

/// <summary>
/// Excavator with a telescope arm whose hook picks items up. The hook's collider belongs to this
/// vehicle's body, so its contacts come here; SensorTelescopeHookScript drops the item.
/// </summary>
[System.Serializable]
public class ExcavatorWithTelescopeScript : BaseCarScript
{
	public GameObject Grab;
	public SensorTelescopeHookScript ScriptForHook;
	public bool Left;
	public bool Right;

	public override void Awake()
	{
		base.Awake();
		Id = 5;
		TopSpeed = 6.0f;
		Torque = 100.0f;
		BrakeForce = 0.75f;
		CameraTarget = Car;
	}

	public override void Start()
	{
		Car.rigidbody2D.centerOfMass = CenterOfMass.transform.localPosition;
	}

	public override void FixedUpdate()
	{
		if (InputEnabled)
		{
			Left = LapTimeManager.TouchManager.BtnLeftTouched;
			Right = LapTimeManager.TouchManager.BtnRightTouched;
			if (Left && rb.velocity.x > -TopSpeed)
			{
				AddTorqueToWheels(Torque);
			}
			if (Right && rb.velocity.x < TopSpeed)
			{
				AddTorqueToWheels(-Torque);
			}
			if (!Left && !Right)
			{
				SlowDown(BrakeForce);
			}
		}
		else
		{
			DisableAllMovements();
		}
	}

	/// <summary>
	/// With the grab button held, no drop going on and nothing held, an item touching the hook is
	/// joined to Grab at the contact point.
	/// </summary>
	public virtual void OnCollisionStay2D(Collision2D collision)
	{
		ContactPoint2D contactPoint2D = collision.contacts[0];
		if (InputEnabled && contactPoint2D.otherCollider.gameObject == ScriptForHook.gameObject && collision.gameObject.layer == LapTimeManager.layerItem && !ScriptForHook.DropIsGoingOnForAMoment && LapTimeManager.TouchManager.BtnGrabItemTouched && !ScriptForHook.ItemIsGrabbed)
		{
			ScriptForHook.ItemIsGrabbed = true;
			HingeJoint2D hingeJoint2D = (HingeJoint2D)Grab.AddComponent("HingeJoint2D");
			hingeJoint2D.connectedBody = contactPoint2D.collider.gameObject.GetComponent<Rigidbody2D>();
			hingeJoint2D.connectedAnchor = contactPoint2D.collider.transform.InverseTransformPoint(contactPoint2D.point);
			hingeJoint2D.anchor = Grab.transform.InverseTransformPoint(contactPoint2D.point);
			ScriptForHook.Item = contactPoint2D.collider.gameObject;
			((BaseItemScript)ScriptForHook.Item.GetComponent(typeof(BaseItemScript))).IsGrabbed = true;
			LapTimeManager.TouchManager.BtnGrabItemSourceImage.sprite = LapTimeManager.TouchManager.TextureGrabClosed;
			// The hook drops only on a press with another id.
			ScriptForHook.TouchIdCheck = LapTimeManager.TouchManager.TouchIdGrabItem;
		}
	}
}
