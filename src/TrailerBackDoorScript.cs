/*
 * Latches a trailer's hinged back door once it swings nearly shut. Until closed is set, Update
 * checks the hinge angle against the limit that the door type closes toward. It then narrows the
 * limits to a 5-degree band at that end and turns the joint motor on.
 */
using System;
using UnityEngine;

[Serializable]
public enum BackDoorType
{
    Normal,
    Flipped
}

[Serializable]
public class TrailerBackDoorScript : MonoBehaviour
{
    public BackDoorType backDoorType;
    public HingeJoint2D HJBackDoor;
    public bool closed;

    public TrailerBackDoorScript()
    {
    }

    public virtual void Main()
    {
    }

    public virtual void Start()
    {
        // The joint is fetched in Start, which runs before the first Update that reads it.
        HJBackDoor = this.transform.GetComponent<HingeJoint2D>();
    }

    public virtual void Update()
    {
        if (!closed)
        {
            if (backDoorType == BackDoorType.Normal)
            {
                if (HJBackDoor.jointAngle > (HJBackDoor.limits.max - 3f))
                {
                    closed = true;
                    // With limits 0 to 90, an angle of 88 exceeds 87, so min becomes 85 and the
                    // door can only move between 85 and 90; the limits are a struct, so a copy is
                    // edited and assigned back.
                    JointAngleLimits2D limits = HJBackDoor.limits;
                    limits.min = HJBackDoor.limits.max - 5f;
                    HJBackDoor.limits = limits;
                    HJBackDoor.useMotor = true;
                }
            }
            // The flipped door swings the other way: it latches within 3 degrees of the min limit,
            // and the upper limit is lowered to min + 5.
            else if ((backDoorType == BackDoorType.Flipped) && (HJBackDoor.jointAngle < (HJBackDoor.limits.min + 3f)))
            {
                closed = true;
                JointAngleLimits2D limits = HJBackDoor.limits;
                limits.max = HJBackDoor.limits.min + 5f;
                HJBackDoor.limits = limits;
                HJBackDoor.useMotor = true;
            }
        }
    }
}
